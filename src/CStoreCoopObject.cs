/// <summary>
/// One placed cooperation object and the friend working on it.
/// </summary>
public class CStoreCoopObject
{
	public int m_UKey;
	public BaseTileInfo m_BaseTileInfo = new BaseTileInfo();
	public byte m_byScale;
	public int m_iCoop_UserKey;
	public byte m_byCoop_Level;
	public byte m_byCoop_State;		// eCoopState
	public byte m_byBuildState;		// eBS_ByServer
	public long m_timeHarvestTime;
	public byte m_byPictureFlag;
}
