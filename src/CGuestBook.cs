/// <summary>
/// One guestbook entry.
/// </summary>
public class CGuestBook
{
	public int iGuestBook_Key;
	public int iSendUserKey;
	public string szID = string.Empty;		// 13 characters on the wire
	public byte byPictureFlag;
	public string szMessage = string.Empty;	// 40 characters on the wire
	public byte byIsSecret;
	public byte byShow_Picture_Flag;
	public long i64SendTime;
	public byte byLevel;
}
