/// <summary>
/// Deletes one guestbook entry; byConfirmFlag 1 deletes at once.
/// </summary>
public class PK_CM_DELETE_GUESTBOOK :PACKET
{
	public CUserIndex m_cUserIdx;
	public int iGuestBox_Key;
	public byte byConfirmFlag;

	public PK_CM_DELETE_GUESTBOOK()
	{
		ptcl = (int)PROTOCOL.CM_DELETE_GUESTBOOK;

		m_cUserIdx = new CUserIndex();
		// The sender's key is read when the packet is built, not when Send runs.
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	/// <summary>
	/// The order on the wire follows the SetData calls: user index, entry key, then the confirm
	/// flag.
	/// </summary>
	public override void Send()
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		SetData (ref iGuestBox_Key);
		SetData (ref byConfirmFlag);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
