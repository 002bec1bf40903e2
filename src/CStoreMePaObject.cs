/// <summary>
/// One placed shared-menu object: the menu cooking on it (0 none) and the friend who asked.
/// </summary>
public class CStoreMePaObject
{
	public int m_UKey;
	public BaseTileInfo m_BaseTileInfo = new BaseTileInfo();
	public byte m_byScale;
	public int m_iMenu_ID;
	public int m_iMePa_UserKey;
	public byte m_byMePa_State;		// eCoopState
	public long m_timeHarvestTime;
	public byte m_byPictureFlag;
}
