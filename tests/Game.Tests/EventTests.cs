/*
 * Checks the game's timed events against the servers: the login-hour reward, the daily check, the
 * manager's settlements and harvest, and the mystery letter. Each test sets the account's event
 * fields under the World lock, plays a login script once or keeps a GameRun.Session open for
 * several steps, and then compares the account, the snapshots and the log. PlayAtHour sets the TZ
 * variable so the player's clock reads a chosen hour. NewDeviceFile clears the saved login-hour
 * state, and Dispose clears TZ before restarting the servers.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading;
using StandInServer;
using Xunit;

/// <summary>The events: the login-hour reward, the daily check, the manager's settlement and harvest, the mystery letter.</summary>
public class EventTests : IDisposable
{
	static readonly D_string_common s_Strings = new D_string_common("string_common_en");

	public EventTests() { GameRun.Servers(); }

	public void Dispose()
	{
		// Clears the zone that PlayAtHour set, so it does not carry into later tests.
		Environment.SetEnvironmentVariable("TZ", null);
		GameRun.Servers(GameRun.PatchDir);
	}

	/// <summary>
	/// Quotes the text as the dump prints it, with each newline written as \n.
	/// </summary>
	static string Label(string text) { return "\"" + text.Replace("\n", "\\n") + "\""; }

	/// <summary>
	/// The player's clock (the login-hour event reads the local hour) set to that hour of today's date:
	/// the time zone is picked for it. Returns that local day of the month.
	/// </summary>
	internal static int PlayAtHour(int hour)
	{
		// Near the end of an hour it sleeps into the next hour, so the hour cannot change between
		// choosing the zone and the game reading it. At 11:59:20 it sleeps 41 s, to 12:00:01.
		if (DateTime.UtcNow.Minute == 59) Thread.Sleep((61 - DateTime.UtcNow.Second) * 1000);
		int offset = hour - DateTime.UtcNow.Hour;
		// In Etc zones the sign is inverted: Etc/GMT-2 is two hours ahead of UTC. For hour 12 at
		// 10:00 UTC the offset is 2, so the zone is Etc/GMT-2 and the local time is 12:00.
		Environment.SetEnvironmentVariable("TZ", offset >= 0 ? "Etc/GMT-" + offset : "Etc/GMT+" + (-offset));
		// The offset is the wanted hour minus the UTC hour, so the local time stays on the UTC
		// calendar date. The UTC day is therefore the local day.
		return DateTime.UtcNow.Day;
	}

	/// <summary>The device's saved file, where the game keeps the day's login-hour state, as on a new device.</summary>
	internal static void NewDeviceFile()
	{
		// A day of -1 matches no day of the month. Save writes the cleared state to the device's
		// file.
		Global.m_OpenEventDay = -1;
		Global.m_OpenEventState = -1;
		SaveMgr.Save();
	}

	[Fact]
	public void LoginHourReward_ComesInItsHourWindow_OnceASlot()
	{
		Account a = GameRun.Account("Hourly", "dev-hourly");
		lock (GameRun.World) { a.LoginEventDay = 0; a.LoginEventSlot = 0; }
		NewDeviceFile();
		D_login_event_popup_attribute table = new D_login_event_popup_attribute("login_event_popup_attribute");

		// The first window of every day opens at 12 for 2 hours.
		PlayAtHour(11);
		GameRun.Run run = GameRun.Play("dev-hourly", GameRun.LogIn + "show");
		Assert.Contains("CurrentHour : 11", run.Log);
		Assert.DoesNotContain("PK_MC_CONNECT_EVENT_UP", run.Log);

		int day = PlayAtHour(12);
		// The reward is Value_01 from the table's row for the local day.
		int coin = a.Coin, value = table.GetData(day).Value_01;
		run = GameRun.Play("dev-hourly", GameRun.LogIn + "show");
		Assert.Equal(coin + value, a.Coin);
		Assert.Contains(Label(string.Format(s_Strings.GetName(70000251), value)), run.Shown());
		Assert.Contains("ui_userInfo0_txt_coin  \"" + a.Coin + "\"", run.Shown());

		PlayAtHour(13);
		// 13 is still inside the window that opened at 12, but that slot was already paid, so no
		// event packet goes out and the coin stays the same.
		run = GameRun.Play("dev-hourly", GameRun.LogIn + "show");
		Assert.Equal(coin + value, a.Coin);
		Assert.DoesNotContain("PK_MC_CONNECT_EVENT_UP", run.Log);
	}

	[Fact]
	public void DailyCheck_TheDaysFirstLoginCountsIt_ShowsThePanel_GivesItsReward()
	{
		Account a = GameRun.Account("Daily", "dev-daily");
		// LastDailyCheck 0 makes today's first login count, and a count of 6 makes it day 7.
		lock (GameRun.World) { a.LastDailyCheck = 0; a.DailyEventCount = 6; }
		int coin = a.Coin, candy = a.Candy;

		GameRun.Run run = GameRun.Play("dev-daily", GameRun.LogIn + "show\nclick ui_dailyEvent_bt_close\nwait 1\nshow");
		// Day 7: 5 candy and 100 coins.
		Assert.Equal(7, a.DailyEventCount);
		Assert.Equal(coin + 100, a.Coin);
		Assert.Equal(candy + 5, a.Candy);
		string panel = run.Shown(0);
		// The panel's indexes start at 0, so day 7's reward and today marker sit at index 6.
		Assert.Contains("ui_dailyEvent_txt_reward6  " + Label(string.Format(s_Strings.GetName(70000324), 5) + "\n" + string.Format(s_Strings.GetName(70000251), 100)), panel);
		Assert.Contains("ui_dailyEvent_img_today6  <dailyEvent_today>", panel);
		Assert.Contains("ui_dailyEvent_img_check0  <dailyEvent_check>", panel);
		Assert.DoesNotContain("ui_dailyEvent_img_check7", panel);
		Assert.DoesNotContain("ui_dailyEvent", run.Shown(1));

		run = GameRun.Play("dev-daily", GameRun.LogIn + "show");
		Assert.Equal(7, a.DailyEventCount);
		Assert.DoesNotContain("ui_dailyEvent", run.Shown());
	}

	[Fact]
	public void ManagerHarvest_SettlesEvery120s_MinutesTimesGuests_CappedAtTheHarvestTime()
	{
		Account a = GameRun.Account("Managed", "dev-managed");
		lock (GameRun.World) { a.ManagerId = 10000005; a.ManagerHarvestTime = Clock.Now() - 600; }
		using (GameRun.Session s = new GameRun.Session("dev-managed"))
		{
			// The manager's panel, open from the start, shows the sums as they come.
			string panel = s.Step(GameRun.LogIn + "click 10000000\nwait 1\nclick ui_underBtMgr_bt_info\nwait 100");
			Assert.Equal(0L, a.ManagerMiddleTime);
			Assert.Contains("ui_infoManager_txt_coin  \"0\"", panel);

			panel = s.Step("wait 60");
			// Every sum is minutes times guests. At 720 s (12 minutes) with 3 guests the exp is 36
			// and the coin 72, so the exp is a multiple of the minutes.
			long minutes = a.ManagerMiddleTime / 60;
			Assert.InRange(a.ManagerMiddleTime, 700, 800);
			// 2 coins and 1 exp a minute for each guest.
			Assert.True(a.MiddleSumExp > 0);
			Assert.Equal(0, a.MiddleSumExp % minutes);
			Assert.Equal(2 * a.MiddleSumExp, a.MiddleSumCoin);
			Assert.Contains("ui_infoManager_txt_coin  \"" + a.MiddleSumCoin + "\"", panel);
			Assert.Contains("ui_infoManager_txt_exp  \"" + a.MiddleSumExp + "\"", panel);
		}

		// Moves the harvest time ten more hours back and clears the sums. The next settlement
		// stops at 28800 s, eight hours.
		lock (GameRun.World) { a.ManagerHarvestTime -= 36000; a.ManagerMiddleTime = 0; a.MiddleSumCoin = a.MiddleSumExp = 0; }
		GameRun.Play("dev-managed", GameRun.LogIn + "wait 150");
		Assert.Equal(28800L, a.ManagerMiddleTime);
	}

	[Fact]
	public void ManagerHarvest_TheFinishedManagerTapped_TakesTheSettledSums_TheNextCountsFromNow()
	{
		Account a = GameRun.Account("Harvester", "dev-mharvest");
		// 30000 s back is already past the 28800 s cap.
		lock (GameRun.World) { a.ManagerId = 10000005; a.ManagerHarvestTime = Clock.Now() - 30000; }
		using (GameRun.Session s = new GameRun.Session("dev-mharvest"))
		{
			// The first tap after 150 s without a touch only comes back from view mode.
			string screen = s.Step(GameRun.LogIn + "wait 150\nclick 10000000\nwait 1");
			Assert.Equal(28800L, a.ManagerMiddleTime);
			// Back from view mode, the finished manager's balloon.
			Assert.Contains("ui_icon_manager_img  <balloon_icon_M>", screen);
			int coin = a.Coin, exp = a.Exp, sumCoin = a.MiddleSumCoin, sumExp = a.MiddleSumExp;
			Assert.True(sumCoin > 0);

			screen = s.Step("click 10000000\nwait 2");
			Assert.Equal(coin + sumCoin, a.Coin);
			Assert.Equal(exp + sumExp, a.Exp);
			Assert.Contains("ui_userInfo0_txt_coin  \"" + a.Coin + "\"", screen);
			Assert.DoesNotContain("<balloon_icon_M>", screen);
			Assert.DoesNotContain("ui_underBtMgr", screen);

			// A settlement comes each 120 s, counted from the harvest.
			s.Step("wait 130");
			// Counting restarts at the harvest, so after 130 s exactly one 120 s settlement lies
			// between 1 and 130.
			Assert.InRange(a.ManagerMiddleTime, 1, 130);
		}
	}

	[Fact]
	public void MysteryLetter_ComesAtTheStart_ThenEvery12HoursOfGameTime()
	{
		Account a = GameRun.Account("Lettered", "dev-letter");
		using (GameRun.Session s = new GameRun.Session("dev-letter"))
		{
			s.Step(GameRun.LogIn);
			long first = a.LetterTime;
			Assert.Equal(2, a.LetterState);
			Assert.Contains("m_IsShowIcon : True", s.Log);

			// 43000 s is short of 12 hours, so the letter time stays. The next 400 s pass 43200
			// and move it on by exactly that much, with one send in the log.
			s.Step("wait 43000");
			Assert.Equal(first, a.LetterTime);

			s.Step("wait 400");
			Assert.Equal(first + 43200, a.LetterTime);
			Assert.Equal(1, Regex.Matches(s.Log, "Update\\(\\) Send_PK_CM_SHOW_MYSTERY_LETTER").Count);
		}
	}

	[Fact]
	public void MysteryLetter_Opened_ShowsARecommendedUserToVisit_ThenTheTimeToTheNext()
	{
		GameRun.Account("Penpal", "dev-penpal");
		Account a = GameRun.Account("Reader", "dev-reader");
		GameRun.Run run = GameRun.Play("dev-reader", GameRun.LogIn + "show\nclick ui_mainBt0_bt_letter\nwait 2\nshow\nclick ui_recommend_bt_visit\nwait 5\nshow");
		Assert.Contains("ui_mainBt0_bt_letter  [button]", run.Shown(0));

		string letter = run.Shown(1);
		// The nick comes from the letter and must belong to another account, which is why Penpal
		// was created first.
		string nick = Regex.Match(letter, "ui_recommend_txt_id  \"(.*)\"").Groups[1].Value;
		Account user = GameRun.World.Accounts.Find(u => u.Nick == nick);
		Assert.NotSame(a, user);
		Assert.Contains("ui_recommend_txt_board  " + Label(user.Introduce), letter);
		Assert.DoesNotContain("ui_mainBt0_bt_letter", letter);
		// Once opened, the letter's button gives way to the time left to the next one, and the
		// state drops to 1.
		Assert.Contains("ui_mainBt0_txt_letter  \"11h59m\"", letter);
		Assert.Equal(1, a.LetterState);

		Assert.Contains("ui_userInfo1_txt_nick  \"" + nick + "\"", run.Shown(2));
	}
}
