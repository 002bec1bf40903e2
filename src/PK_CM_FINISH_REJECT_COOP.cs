/// <summary>
/// Ends a cooperation the friend never approved; the object leaves the friend's shop.
/// </summary>
public class PK_CM_FINISH_REJECT_COOP :PACKET
{
	public CUserIndex m_cUserIdx;
	public int Friend_UserKey;
	public int iCoopObjectKey;
	public int iItemID;

	public PK_CM_FINISH_REJECT_COOP()
	{
		ptcl = (int)PROTOCOL.CM_FINISH_REJECT_COOP;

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
