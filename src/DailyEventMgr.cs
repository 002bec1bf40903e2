/// <summary>
/// The daily attendance event: how many days the player has checked in, from the user data; the
/// daily event panel reads it against event_dailycheck_attribute.
/// </summary>
public static class DailyEventMgr
{
	public static byte m_byDailyEventCount = 0;
}
