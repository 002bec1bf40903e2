/// <summary>
/// The daily attendance event: how many days the player has checked in, from the user data and the
/// daily check; the daily event panel reads it against event_dailycheck_attribute.
/// </summary>
public static class DailyEventMgr
{
	public static byte m_byDailyEventCount = 0;

	/// <summary>
	/// byEventType of CM_EVENT_UP_VALUE when it carries the daily check's reward.
	/// </summary>
	public const byte EVENT_TYPE_DAILY_CHECK = 1;

	/// <summary>
	/// Asks for today's check once a session (Global.m_Sent_Daily_Event).
	/// </summary>
	public static void Send_Check()
	{
		if (Global.m_Sent_Daily_Event)
			return;

		Global.m_Sent_Daily_Event = true;
		PK_CM_DAILY_CHECK_EVENT pk = new PK_CM_DAILY_CHECK_EVENT();
		pk.Send();
	}

	/// <summary>
	/// A day counted now opens the panel and claims that day's candy and coin.
	/// </summary>
	public static void Receive(byte _Count, bool _IsNew)
	{
		m_byDailyEventCount = _Count;
		if (!_IsNew)
			return;

		UiMain.OpenDailyEvent();

		D_event_dailycheck_attribute._Data data = csvLoader.m_event_dailycheck_attribute.GetData(_Count);
		if (data == null)
			return;

		PK_CM_EVENT_UP_VALUE pk = new PK_CM_EVENT_UP_VALUE();
		pk.byEventType = EVENT_TYPE_DAILY_CHECK;
		Add_Reward(pk, data.Reward_Type_01, data.Reward_Value_01);
		Add_Reward(pk, data.Reward_Type_02, data.Reward_Value_02);
		pk.Send();
	}

	static void Add_Reward(PK_CM_EVENT_UP_VALUE _pk, byte _Type, int _Value)
	{
		if (_Type == (byte)eRewardsType.Candy)
			_pk.iAddCandy += _Value;
		else if (_Type == (byte)eRewardsType.Coin)
			_pk.iAddCoin += _Value;
	}
}
