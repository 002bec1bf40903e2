/// <summary>
/// One row of the all-user ranking.
/// </summary>
public class CRoseRanking
{
	public int m_iRankNumber;
	public int m_iUserKey;
	public string m_szID = string.Empty;	// 13 characters on the wire
	public byte m_byPictureFlag;
	public byte m_byShow_Picture_Flag;
	public int m_iRoseCount;
}
