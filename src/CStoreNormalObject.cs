/// <summary>
/// One placed normal object.
/// </summary>
public class CStoreNormalObject
{
	public int m_UKey;
	public BaseTileInfo m_BaseTileInfo = new BaseTileInfo();
	public byte m_byScale;
}
