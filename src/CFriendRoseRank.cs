/// <summary>
/// One row of the friend ranking.
/// </summary>
public class CFriendRoseRank
{
	public int m_iFriend_UserKey;
	public string m_szFriendID = string.Empty;	// 13 characters on the wire
	public byte m_byFriendState;
	public byte m_byLevel;
	public int m_iRoseCount;
	public byte m_byPictureFlag;
	public byte byShow_Picture_Flag;
}
