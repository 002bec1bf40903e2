/// <summary>
/// Sent once an accepted cooperation passed its second deadline: the server harvests it.
/// </summary>
public class PK_CM_SECOND_AUTO_HARVEST :PACKET
{
	public CUserIndex m_cUserIdx;
	public int Friend_UserKey;
	public int CoopObjectKey;
	public int iItemID;

	public PK_CM_SECOND_AUTO_HARVEST()
	{
		ptcl = (int)PROTOCOL.CM_SECOND_AUTO_HARVEST;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		SetData (ref Friend_UserKey);
		SetData (ref CoopObjectKey);
		SetData (ref iItemID);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
