/// <summary>
/// One placed floor tile.
/// </summary>
public class CStoreFloorTile
{
	public int m_UKey;
	public BaseTileInfo m_BaseTileInfo = new BaseTileInfo();
}
