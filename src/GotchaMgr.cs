/// <summary>
/// The chef draw (roulette). Decks come from item_roulette_attribute; the server draws (CM_ACTION_GOTCHA).
/// Free draws left are counted here; the chef icons show while any remain.
/// </summary>
public static class GotchaMgr
{
	public static int m_Opportunity_Free = 0;

	public static void Initialize()
	{
		m_Opportunity_Free = 0;
	}

	public static void Release()
	{
		m_Opportunity_Free = 0;
	}

	/// <summary>
	/// The free draws left, as the server counts them; the chef icons follow (while balloons show).
	/// </summary>
	public static void Set_Free(int _Count)
	{
		m_Opportunity_Free = _Count;
		GuestMgr.Show_All_Chef_Icon(m_Opportunity_Free > 0 && Global.Get_BalloonUI_Dp_by_User());
	}
}
