/// <summary>
/// Counters of a shop. m_byFriendFlag 0: the shop being loaded (end of the load chain); 1: a
/// friend-list probe of iMove_UserKey.
/// </summary>
public class PK_CM_LOAD_STORE_BASE :PACKET
{
	public CUserIndex m_cUserIdx;
	public int iMove_UserKey;
	public byte m_byFriendFlag;

	public PK_CM_LOAD_STORE_BASE()
	{
		ptcl = (int)PROTOCOL.CM_LOAD_STORE_BASE;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
		iMove_UserKey = Global.Get_VisitedUserKey();
	}

	public override void Send()
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		SetData (ref iMove_UserKey);
		SetData (ref m_byFriendFlag);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
