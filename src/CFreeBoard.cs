/// <summary>
/// One comment of the free board.
/// </summary>
public class CFreeBoard
{
	public int iCommentKey;
	public int iUser_Key;
	public string szID = string.Empty;		// 13 characters on the wire
	public byte byPictureFlag;
	public string szMessage = string.Empty;	// 50 characters on the wire
	public long i64CommentTime;
	public byte byShow_Picture_Flag;
	public byte byLevel;
}
