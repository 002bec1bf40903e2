using UnityEngine;

/// <summary>
/// The own house's coop guests: how many are left of the maximum and the server time at which they
/// refill. Time runs on frame time plus the spans the app was paused.
/// </summary>
public static class CoMgr
{
	public static int m_CurCount = 0;
	public static int m_MaxCount = 0;
	/// <summary>
	/// Server time of the next refill; 0 or less means none is pending.
	/// </summary>
	public static long m_ReFillTime = 0;

	static long m_BaseTime = 0;
	static float m_Elapsed = 0f;

	public static void initialize(int _CurCount, int _MaxCount, long _ReFillTime)
	{
		m_CurCount = _CurCount;
		m_MaxCount = _MaxCount;
		m_ReFillTime = _ReFillTime;

		m_BaseTime = Global.GetCurrentTime();
		m_Elapsed = 0f;

		__Log("initialize");
	}

	public static void process(float _deltaTime)
	{
		m_Elapsed += _deltaTime;
		Check_ReFill();
	}

	/// <summary>
	/// Adds a span that frame time did not count (the app was in the background).
	/// </summary>
	public static void refresh_Time(float _PausedTime)
	{
		m_Elapsed += _PausedTime;
		Check_ReFill();
	}

	/// <summary>
	/// Seconds left until the refill, 0 when none is pending or it is due.
	/// </summary>
	public static long Get_RemainTime()
	{
		if (m_ReFillTime <= 0)
			return 0;

		long remain = m_ReFillTime - (m_BaseTime + (long)m_Elapsed);
		return remain > 0 ? remain : 0;
	}

	static void Check_ReFill()
	{
		if (m_ReFillTime <= 0)
			return;

		if (m_BaseTime + (long)m_Elapsed < m_ReFillTime)
			return;

		m_CurCount = m_MaxCount;
		m_ReFillTime = 0;
		__Log("refill");
	}

	public static void __Log(string _desc)
	{
		if (Util.IsLoging)
			Util.Log("CoMgr " + _desc + " : " + m_CurCount + " / " + m_MaxCount + ", refill at " + m_ReFillTime + ", remain " + Get_RemainTime());
	}
}
