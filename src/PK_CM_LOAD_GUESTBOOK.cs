/// <summary>
/// One page of a user's guestbook. byRoseFlag 0: guestbook, 1: rose board.
/// </summary>
public class PK_CM_LOAD_GUESTBOOK :PACKET
{
	public CUserIndex m_cUserIdx;
	public byte byPage;
	public byte byRoseFlag;
	public int iView_UserKey;

	public PK_CM_LOAD_GUESTBOOK()
	{
		ptcl = (int)PROTOCOL.CM_LOAD_GUESTBOOK;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		SetData (ref byPage);
		SetData (ref byRoseFlag);
		SetData (ref iView_UserKey);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
