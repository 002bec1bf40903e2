/// <summary>
/// Ends an accepted cooperation at a friend's shop and takes its harvest.
/// </summary>
public class PK_CM_FINISH_COOP_HARVEST :PACKET
{
	public CUserIndex m_cUserIdx;
	public int Friend_UserKey;
	public int iCoopObjectKey;
	public int iItemID;

	public PK_CM_FINISH_COOP_HARVEST()
	{
		ptcl = (int)PROTOCOL.CM_FINISH_COOP_HARVEST;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		SetData (ref Friend_UserKey);
		SetData (ref iCoopObjectKey);
		SetData (ref iItemID);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
