/// <summary>
/// One placed wall object.
/// </summary>
public class CStoreWallObject
{
	public int m_UKey;
	public BaseTileInfo m_BaseTileInfo = new BaseTileInfo();
	public byte m_byScale;
}
