/// <summary>
/// Writes in a user's guestbook. bySendType 0: normal.
/// </summary>
public class PK_CM_SEND_GUESTBOOK :PACKET
{
	public CUserIndex m_cUserIdx;
	/// <summary>
	/// Key of the user whose guestbook gets the message.
	/// </summary>
	public int iFriend_UserKey;
	public byte bySendType;
	public string szMessage;

	public PK_CM_SEND_GUESTBOOK()
	{
		ptcl = (int)PROTOCOL.CM_SEND_GUESTBOOK;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		SetData (ref iFriend_UserKey);
		SetData (ref bySendType);
		// The message goes out with size 40, much shorter than the 121 used for notices and
		// purchase messages.
		SetData (ref szMessage, 40);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
