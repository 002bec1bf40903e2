/// <summary>
/// One page (10 slots) of the cooperation objects of the shop being loaded (own or visited).
/// </summary>
public class PK_CM_LOAD_STORE_COOP :PACKET
{
	public CUserIndex m_cUserIdx;
	public int iMove_UserKey;
	public byte byPageNum;

	public PK_CM_LOAD_STORE_COOP()
	{
		ptcl = (int)PROTOCOL.CM_LOAD_STORE_COOP_OBJECT;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
		iMove_UserKey = Global.Get_VisitedUserKey();
	}

	public void Send(byte _Page)
	{
		byPageNum = _Page;

		Send ();
	}

	public override void Send()
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		SetData (ref iMove_UserKey);
		SetData (ref byPageNum);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
