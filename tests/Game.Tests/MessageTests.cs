using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using StandInServer;
using UnityEngine;
using Xunit;

/// <summary>Popups and notices, posting a picture, account linkage and logout.</summary>
public class MessageTests : IDisposable
{
	/// <summary>
	/// Expected texts come from this English table, not from csvLoader.m_string_common, so they
	/// stay the same when a test reloads or replaces the loader's table.
	/// </summary>
	static readonly D_string_common s_Strings = new D_string_common("string_common_en");
	/// <summary>
	/// The loader's table and the language are captured as the instance is built, so Dispose can
	/// put back whatever the previous test left.
	/// </summary>
	readonly D_string_common m_OldCommon = csvLoader.m_string_common;
	readonly string m_OldLanguage = Global.m_Language;

	public MessageTests() { GameRun.Servers(); }

	public void Dispose()
	{
		// Clears TZ so a time zone set during a test does not carry over to the next one.
		Environment.SetEnvironmentVariable("TZ", null);
		csvLoader.m_string_common = m_OldCommon;
		Global.m_Language = m_OldLanguage;
		// Drops the connection and the server reference so the next test connects anew.
		NetMgr.DisConnect(0);
		NetMgr.m_pServer = null;
		MsgBox.Close_All();
		PlayerLoop.Reset();
		// Unlike the constructor's call, this restarts the servers with GameRun.PatchDir.
		GameRun.Servers(GameRun.PatchDir);
	}

	static string Text(int id) { return s_Strings.GetName(id); }
	/// <summary>
	/// Quotes a text and writes its newlines as the two characters \n, the form the screen dump
	/// uses; "a\nb" becomes "a\\nb" in quotes.
	/// </summary>
	static string Label(string text) { return "\"" + text.Replace("\n", "\\n") + "\""; }

	/// <summary>
	/// Reads the text of the UILabel on the object with that name; the lookup fails if no such
	/// object exists.
	/// </summary>
	static string Shown(string label) { return GameObject.Find(label).GetComponent<UILabel>().text; }

	/// <summary>
	/// Each call is one queue update; the queue tests count messages in these steps.
	/// </summary>
	static void Updates(int n) { for (int i = 0; i < n; i++) MsgMgr.Update(true); }

	[Fact]
	public void Queue_InTheGame_OnePopupAtATime_InOrder_EachWaitsForTheOpenOne()
	{
		// Builds a bare in-process scene (camera, sound, globals, tables, message box, UI) instead
		// of running the game through GameRun.
		PlayerLoop.Reset();
		new GameObject("uiCamera");
		new GameObject("SoundMgr").AddComponent<SoundMgr>();
		Global.Initialize();
		Global.m_Language = "en";
		csvLoader.Initialize();
		MsgBox.initialize();
		UiMain.Initialize();
		// GameMain's loading makes the big chance popup ahead.
		UiMain.Show(eUI.Popup_BigChance, true);
		UiMain.Show(eUI.Popup_BigChance, false);
		Global.m_OpenDate_Cash_Table = 0;
		List<bool> answers = new List<bool>();

		// The system popup goes ahead of the two queued messages, and its callback records the
		// answer.
		MsgBox.Popup("first", ePopupStyle.YesNo, ok => answers.Add(ok));
		MsgMgr.AddMsg(eMsgType.BigChancePopup, true);
		MsgMgr.AddMsg(eMsgType.RewardMsg, eRewardsType.Coin, 50, false);
		// Right after the calls nothing is open yet, because the popup only appears once the queue
		// hands it on.
		Assert.False(MsgBox.IsShow());
		// The queue hands one message on every ten updates, and none while a popup it watches shows.
		Updates(11);
		Assert.Equal("first", Shown("ui_systemPopup_txt_data"));
		// Twenty-two more updates would hand on two more messages, but the open system popup holds
		// them back.
		Updates(22);
		Assert.False(UiMain.Get_IsShowing(eUI.Popup_BigChance));

		// Closing with true runs the callback with true, which frees the queue for the big chance
		// popup.
		MsgBox.Close(true);
		Assert.Equal(new[] { true }, answers);
		Updates(11);
		Assert.True(UiMain.Get_IsShowing(eUI.Popup_BigChance));
		Updates(22);
		// While the big chance popup is open, the reward waits in turn.
		Assert.False(UiMain.Get_IsShowing(eUI.Popup_Reward));

		((C_ui_bigchance)UiMain.Get(eUI.Popup_BigChance)).ui_bigchance_bt_close();
		Updates(11);
		Assert.True(UiMain.Get_IsShowing(eUI.Popup_Reward));
		// The reward text is string 70000251 formatted with the 50 coins that were queued.
		Assert.Equal(string.Format(Text(70000251), 50), Shown("ui_rewardPopup_txt_data"));
	}

	[Fact]
	public void Queue_AWaitingRewardShowsOnlyWhenTheDailyPanelCloses()
	{
		Account a = GameRun.Account("Queued", "dev-queued");
		// Clearing the daily fields under the world lock makes the next login run the daily check
		// again.
		lock (GameRun.World) { a.LastDailyCheck = 0; a.LoginEventDay = 0; a.LoginEventSlot = 0; }
		EventTests.NewDeviceFile();
		// The login-hour reward of the first window (12 to 14 every day) comes with the daily check.
		EventTests.PlayAtHour(12);

		// The first show is taken with the daily panel open; the second is taken one second after
		// closing it.
		GameRun.Run run = GameRun.Play("dev-queued", GameRun.LogIn + "show\nclick ui_dailyEvent_bt_close\nwait 1\nshow");
		Assert.Contains("ui_dailyEvent_bt_close", run.Shown(0));
		Assert.DoesNotContain("ui_rewardPopup", run.Shown(0));
		Assert.Contains("ui_rewardPopup_txt_data", run.Shown(1));
	}

	[Fact]
	public void AdminNotice_TheMiremexKeySendsTheScenesNotices_EveryPlayerSeesThem()
	{
		GameRun.Account("Noticed", "dev-noticed");
		GameRun.Account("Admin", "dev-admin");
		// The session keeps dev-noticed logged in while the admin's run plays, so both sides see
		// the notice.
		using (GameRun.Session s = new GameRun.Session("dev-noticed"))
		{
			s.Step(GameRun.LogIn);

			// Notice_All's first delay is 1 s; the reserved notices are listed until sent.
			GameRun.Run admin = GameRun.Play("dev-admin", EditorToolsTests.EditorLogIn("dev-admin") + "key Alpha0\nwait 0.5\nshow\nwait 1\nshow",
				"--editor --gameinfo __Test_Miremex=true");
			// The admin screen lists the reserved notices by index; entries 0 and 2 are checked
			// here.
			Assert.Contains("[GUI] 0 ] " + Text(70000546), admin.Shown(0));
			Assert.Contains("[GUI] 2 ] " + Text(70000550), admin.Shown(0));
			// In the dump the notice text sits under ui_notice at a deeper indent.
			string popup = "ui_notice\n      ui_alarmPopUp_txt_data  " + Label(Text(70000546));
			Assert.Contains(popup, admin.Shown(1));
			// The other player sees the same popup one second later; carriage returns are stripped
			// before comparing.
			Assert.Contains(popup, s.Step("wait 1").Replace("\r", ""));
		}
	}

	/// <summary>The Facebook key that the plugin stand-in gives this device once signed in.</summary>
	static long FbKeyOf(string device)
	{
		// The device id is swapped only for the sign-in and the key lookup, then put back.
		string before = PhonePlugin.DeviceId;
		PhonePlugin.DeviceId = device;
		PhonePlugin.FB_Login();
		long key = PhonePlugin.FB_GetMyUkey();
		PhonePlugin.DeviceId = before;
		return key;
	}

	/// <summary>
	/// Two taps on the touch screen, with waits, lead to the account choice.
	/// </summary>
	const string ToAccountChoice = "wait 5\nclick ui_touchTo_bt_touchTo\nwait 2\nclick ui_touchTo_bt_touchTo\nwait 2\n";

	[Fact]
	public void Posting_AScreenshotGoesToFacebook_TheResultSlidesIn_AGuestIsAskedToSignIn()
	{
		lock (GameRun.World)
			GameRun.World.Create("Poster", 0, 0, new SignIn { Lca = 2, Uuid = "dev-poster", FbKey = FbKeyOf("dev-poster") }).TutorialFlag = 0;
		GameRun.World.ByNick("Poster").TodaysEventsTaken();
		GameRun.Run run = GameRun.Play("dev-poster", ToAccountChoice + "click ui_account_facebook\nwait 2\nclick ui_touchTo_bt_touchTo\nwait 10\n"
			+ "click ui_mainBt0_bt_photo\nwait 1\nshow\nclick ui_kakaoStory_bt_bt\nwait 2\nshow\nclick ui_systemPopup_bt_ok\nwait 1\nshow\nwait 4\nshow");
		Assert.Contains("ui_kakaoStory_bt_bt  [button]", run.Shown(0));
		Assert.Contains("PhonePlugin: CaptureScreenshot", run.Log);
		Assert.Contains(Label(Text(70000798)), run.Shown(1));
		Assert.Contains("PhonePlugin: FB_Post_Image(" + Text(70000796), run.Log);
		Assert.Contains("ui_alarmPopUp_txt_data  " + Label(Text(70000805)), run.Shown(2));
		// The result notice slides away within those four seconds.
		Assert.DoesNotContain("ui_alarmPopUp", run.Shown(3));

		GameRun.Account("Unlinked", "dev-unlinked");
		// This account has no Facebook key, so adding a friend asks it to sign in, and cancel
		// closes that prompt.
		run = GameRun.Play("dev-unlinked", GameRun.LogIn + "click ui_friend_bt_add\nwait 1\nshow\nclick ui_kakaoLogin_bt_cancel\nwait 1\nshow");
		Assert.Contains(Label(Text(70000196)), run.Shown(0));
		Assert.DoesNotContain("ui_kakaoLogin", run.Shown(1));
	}

	[Fact]
	public void Linkage_FromTheLevelUp_PickAnAccount_BackToTheLoginScene_AndInAgain()
	{
		Account a = GameRun.Account("Linker", "dev-linker");
		lock (GameRun.World)
		{
			// Level 10 starts at 900 exp; Chamo's first quest (20 exp) is done and waits for its reward.
			a.Level = 9;
			a.Exp = 890;
			// A first quest with State 2 and Count equal to Max counts as finished and waits for
			// its reward.
			a.Quests[0].Id = 50000000;
			a.Quests[0].State = 2;
			a.Quests[0].Count = a.Quests[0].Max = 1;
		}
		using (GameRun.Session s = new GameRun.Session("dev-linker"))
		{
			// Collecting the reward pushes exp from 890 to 910, past 900, so the level-up popup
			// opens.
			s.Step(GameRun.LogIn + "click 20000006\nwait 1\nclick ui_quest_bt_end\nwait 2");
			// Closing the level-up popup brings up the linkage popup with text 70000781.
			string screen = s.Step("click ui_lvUpPopup_bt_close\nwait 1");
			Assert.Contains(Label(Text(70000781)), screen);
			Assert.Contains("ui_linkagePopup_bt_ralratia  [button]", screen);

			// This button sends the client back to the MiberaLogin scene with its account choice.
			screen = s.Step("click ui_linkagePopup_bt_ralratia\nwait 3");
			Assert.Contains("Loading scene MiberaLogin", s.Log);
			Assert.Contains("ui_account_guest  [button]", screen);

			// Going in again as a guest reaches the same account, now at level 10.
			screen = s.Step("click ui_account_guest\nwait 8");
			Assert.Contains("ui_userInfo0_txt_nick  \"Linker\"", screen);
			Assert.Contains("ui_userInfo0_txt_lv  \"10\"", screen);
		}
	}
}
