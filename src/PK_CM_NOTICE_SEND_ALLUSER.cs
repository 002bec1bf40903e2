/// <summary>
/// Admin tool: a notice to every connected user.
/// </summary>
public class PK_CM_NOTICE_SEND_ALLUSER :PACKET
{
	public CUserIndex m_cUserIdx;
	public string strNick;
	public string szNoticeMessage;

	public PK_CM_NOTICE_SEND_ALLUSER()
	{
		ptcl = (int)PROTOCOL.CM_NOTICE_SEND_ALLUSER;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		// Both strings are written with fixed sizes: 13 for the nickname, as in the other requests
		// here, and 121 for the notice text.
		SetData (ref strNick, 13);
		SetData (ref szNoticeMessage, 121);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
