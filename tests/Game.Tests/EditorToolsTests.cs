/*
 * Drives the game under its editor option through scripted input and checks the screen dumps, the
 * run log and the accounts the servers hold. Each test first registers an account with
 * GameRun.Account, or builds none when it starts offline or in a tool scene. It then plays a
 * script through GameRun.Play with a command line, asserts on the snapshots that the script's show
 * steps took, in order through Run.Shown(n), and reads the account's fields after the run. The
 * constructor starts the servers before every test, and Dispose calls Servers again with
 * GameRun.PatchDir.
 */
using System;
using StandInServer;
using Xunit;

/// <summary>
/// The editor's tools: the two developers' test keys in GameMain (the player's --editor option and
/// GameInfo's test flags), the tester-account picker, and the tool scene's loading bar, scene loader,
/// Vectrosity grid and delayed events.
/// </summary>
public class EditorToolsTests : IDisposable
{
	/// <summary>
	/// Both option strings turn on --editor and set one test flag through --gameinfo, and they go
	/// to GameRun.Play as the command line.
	/// </summary>
	const string Miremex = "--editor --gameinfo __Test_Miremex=true", Midavik = "--editor --gameinfo __Test_Midavik=true";
	static readonly D_string_tutorial s_Tutorial = new D_string_tutorial("string_tutorial_en");

	public EditorToolsTests() { GameRun.Servers(); }
	public void Dispose() { GameRun.Servers(GameRun.PatchDir); }

	/// <summary>The editor's login: the device id typed into the id box, then the guest account; waits for the shop.</summary>
	internal static string EditorLogIn(string uuid)
	{
		// Each step waits for its screen to settle. The last wait of 8 s leaves time for the shop
		// to load before the caller's steps run, and callers pass the same device id they gave
		// GameRun.Account.
		return "wait 5\nclick ui_touchTo_bt_touchTo\nwait 2\ntype ui_login_txt_id " + uuid + "\nclick ui_login_bt_login\nwait 2\n"
			+ "click ui_touchTo_bt_touchTo\nwait 2\nclick ui_account_guest\nwait 8\n";
	}

	/// <summary>
	/// Builds a line as the screen dump prints it: the element's name, two spaces and the quoted
	/// text. The concatenation turns numbers such as a.Coin into plain digits.
	/// </summary>
	static string Label(string name, object text) { return name + "  \"" + text + "\""; }

	[Fact]
	public void Miremex_ServerKeys_PingEventValueAndTheTutorialUpdate_ASecondUpdateIsRefused()
	{
		Account a = GameRun.Account("KeysServer", "dev-keys-server");
		// The amounts are read before play so that the keys' effects are checked as differences,
		// 200 coins and 40 candy in total.
		int coin = a.Coin, candy = a.Candy;
		GameRun.Run run = GameRun.Play("dev-keys-server", EditorLogIn("dev-keys-server") + "key S\nwait 1\nkey Keypad6\nwait 1\nkey K\nwait 1\nshow", Miremex);
		Assert.Contains("PK_MC_TEST_PING Process() AnsCode: eSUCCESS, byPingType: KeepAlive", run.Log);
		Assert.Equal(coin + 200, a.Coin);
		Assert.Equal(candy + 40, a.Candy);
		Assert.Contains(Label("ui_userInfo0_txt_coin", a.Coin), run.Shown());

		// The account finished its tutorial: the update is refused and nothing is given.
		Assert.Contains("PK_MC_UPDATE_TUTORIAL Process() AnsCode: 30", run.Log);
		// The coin is still exactly 200 up, so the refused tutorial update paid out nothing on top
		// of the keys.
		Assert.Equal(coin + 200, a.Coin);
		Assert.Null(a.Objects.Find(o => o.Item == TutorialMgr.Tutorial_ItemID));
	}

	[Fact]
	public void Miremex_GameKeys_ExpPlacingAndTheTutorial_TheOverlayShowsTheUser()
	{
		Account a = GameRun.Account("KeysGame", "dev-keys-game");
		GameRun.Run run = GameRun.Play("dev-keys-game", EditorLogIn("dev-keys-game") + "key W\nkey W\nkey Q\nwait 0.5\nshow\n"
			+ "key Alpha1\nwait 1\nshow\nclick ui_edit_bt_cancel\nkey A\nwait 1\nshow", Miremex);
		// After two W presses and a Q, the exp bar reads 100/120, and the same snapshot carries
		// the FPS overlay and the user key.
		Assert.Contains(Label("ui_userInfo0_txt_exp", "100/120"), run.Shown(0));
		Assert.Contains("FPS=", run.Shown(0));
		Assert.Contains("My_UserKey =" + a.UKey, run.Shown(0));

		Assert.Contains("ui_edit_bt_ok  [button]", run.Shown(1));
		// Alpha1 put edit mode on screen with a lemonade machine. Cancel leaves that mode before
		// key A is pressed.
		Assert.Contains("machine_lemonade", run.Shown(1));

		Assert.Contains("ui_tutorialText_bt_skip  [button]", run.Shown(2));
		Assert.Contains("eTutorialStep : eStep_1_1", run.Log);
	}

	[Fact]
	public void Miremex_Offline_Alpha7CooksOnATable_NHarvestsItWhenDone()
	{
		// Runs without servers and without a login: the GameMain scene is loaded directly with
		// logging on, and the pause and resume in the script reset the clocks.
		GameRun.Run run = GameRun.Play("dev-keys-cook", "wait 10\nkey Alpha7\nwait 1\nshow\nwait 3\npause\nresume\nwait 1\nshow\nkey N\nwait 1\nshow",
			"--scene GameMain --gameinfo ______Log______=1 " + Miremex);
		// Alpha7 holds the cook's time (2 s of Tomato Soup's 30 s left) until a resume sets the clocks again.
		Assert.Contains("ui_icon_prog  [0.93]", run.Shown(0));
		// Three seconds after the held time was released the cook is over, and its end balloon
		// shows.
		Assert.Contains("ui_icon_coopEnd", run.Shown(1));
		Assert.DoesNotContain("ui_icon_coopEnd", run.Shown(2));
		// Key N harvested the table, so the balloon is gone and the coin and exp show the offline
		// values.
		Assert.Contains(Label("ui_userInfo0_txt_coin", 11), run.Shown(2));
		Assert.Contains(Label("ui_userInfo0_txt_exp", 10001), run.Shown(2));
	}

	[Fact]
	public void Miremex_SocialTutorial_VisitsTheModelHouse_PagesItsLines_ThenGoesHome()
	{
		GameRun.Account("KeysSocial", "dev-keys-social");
		// Adds the model house account to the world. The finally block removes it again under the
		// World lock whatever the test's result.
		GameRun.World.ModelHouse();
		try
		{
			// Key T starts the visit, Space shows the first line, and the five next clicks page
			// through the rest until the tutorial takes the player home.
			GameRun.Run run = GameRun.Play("dev-keys-social", EditorLogIn("dev-keys-social") + "key T\nwait 5\nshow\nkey Space\nwait 0.5\nshow\n"
				+ "click ui_tutorialTextModel_bt_next\nclick ui_tutorialTextModel_bt_next\nclick ui_tutorialTextModel_bt_next\nclick ui_tutorialTextModel_bt_next\nclick ui_tutorialTextModel_bt_next\nwait 5\nshow", Miremex);
			Assert.Contains("Visited_UserKey =" + World.MODEL_HOUSE, run.Shown(0));
			Assert.Contains(Label("ui_tutorialTextModel_txt_data", s_Tutorial.GetName(78000060)), run.Shown(0));
			Assert.Contains(Label("ui_tutorialTextModel_txt_data", s_Tutorial.GetName(78000061)), run.Shown(1));

			Assert.DoesNotContain("ui_tutorialTextModel", run.Shown(2));
			// HouseType My shows that the player is back in their own shop.
			Assert.Contains("HouseType  =My", run.Shown(2));
		}
		finally
		{
			lock (GameRun.World) GameRun.World.Accounts.Remove(GameRun.World.ByKey(World.MODEL_HOUSE));
		}
	}

	[Fact]
	public void Miremex_FakeFriends_AddRowsToTheMessengerFriendList()
	{
		GameRun.Account("KeysFriends", "dev-keys-friends");
		// Key C adds the fake friends, and PageUp and PageDown move through the messenger's list
		// before the snapshot.
		GameRun.Run run = GameRun.Play("dev-keys-friends", EditorLogIn("dev-keys-friends") + "key C\nwait 2\nkey PageUp\nkey PageDown\nwait 1\nshow", Miremex);
		Assert.Contains(Label("ui_socialFind_scroll_txt_id", "Nick1"), run.Shown());
		Assert.Contains(Label("ui_socialFind_scroll_txt_id", "Nick2"), run.Shown());
	}

	[Fact]
	public void Midavik_TestInfoSetsExpCoinAndCandy_Keypad2StepsTheTutorial_Keypad3AsksToSignIn()
	{
		Account a = GameRun.Account("KeysMidavik", "dev-keys-midavik");
		GameRun.Run run = GameRun.Play("dev-keys-midavik", EditorLogIn("dev-keys-midavik") + "key Keypad8\nwait 1\nshow\nkey Keypad2\nkey Keypad3\nwait 1\nshow", Midavik);
		// Keypad8 set the account on the server to exp 1150 and level 11, with 1000 coins and 1000
		// candy.
		Assert.Equal(1150, a.Exp);
		Assert.Equal(11, a.Level);
		Assert.Equal(1000, a.Coin);
		Assert.Equal(1000, a.Candy);
		Assert.Contains(Label("ui_userInfo0_txt_candy", 1000), run.Shown(0));
		Assert.Contains(Label("ui_userInfo0_txt_exp", "1150/1320"), run.Shown(0));

		// Keypad2 moved the tutorial to step 3_1, and Keypad3 brought up the sign-in button.
		Assert.Contains("TutorialMgr.Setting : eStep_3_1", run.Log);
		Assert.Contains("ui_kakaoLogin_bt_kakao  [button]", run.Shown(1));
	}

	[Fact]
	public void FirstLoading_ATesterButtonLoadsThatTestersShopOnline()
	{
		// The test creates no account: the First_Loading scene with TryOnline lists the testers,
		// and clicking one logs in as that tester.
		GameRun.Run run = GameRun.Play("dev-first-loading", "wait 0.5\nshow\nclick tester01\nwait 8\nshow", "--editor --scene First_Loading --gameinfo TryOnline=true --gameinfo ______Log______=1");
		Assert.Contains("[GUI button] 1\n", run.Shown(0));
		Assert.Contains("[GUI button] tester21\n", run.Shown(0));
		// tester01 logs in with user key 2, and the shop it loads holds a pumpkin.
		Assert.Contains("My_UserKey =2", run.Shown(1));
		Assert.Contains(Label("ui_userInfo0_txt_nick", "tester01"), run.Shown(1));
		Assert.Contains("\n  " + World.DECO_PUMPKIN + "\n", run.Shown(1));
	}

	[Fact]
	public void EditMode_ShowsTheGlobesTileGrid_RedrawnWhenTheGlobeGrows_GoneOnLeaving()
	{
		GameRun.Account("Gridder", "dev-grid");
		GameRun.Run run = GameRun.Play("dev-grid", EditorLogIn("dev-grid") + "show\nclick ui_mainBt0_bt_edit\nwait 1\nshow\nkey Alpha9\nwait 1\nshow\n"
			+ "click ui_edit_bt_cancel\nwait 1\nshow", Miremex);
		Assert.DoesNotContain("CircleGrid", run.Shown(0));
		// The first grid has 114 lines. Key Alpha9 then grows the globe, and the grid is drawn
		// again with 282 lines.
		Assert.Contains("\nCircleGrid  [114 lines, (4.2, 0.01, -9.8) to (9.8, 0.01, -4.2)]\n", run.Shown(1));
		// The last globe covers the whole grid of 140 tiles.
		Assert.Contains("\nCircleGrid  [282 lines, (0, 0.01, -14) to (14, 0.01, 0)]\n", run.Shown(2));
		Assert.DoesNotContain("CircleGrid", run.Shown(3));
	}

	[Fact]
	public void ToolScene_TheTestBarLoops_AndTheSceneButtonLoadsItsScene()
	{
		// The snapshots come 0.1, 0.4 and 0.9 s after start. At 0.4 s, 12 frames plus the first
		// frame at 0.05 each give 0.65. By 0.9 s the bar has passed 1 and started over.
		GameRun.Run run = GameRun.Play("dev-tools-bar", "wait 0.1\nshow\nwait 0.3\nshow\nwait 0.5\nshow\nclick Go to Scene\nwait 1", "--editor --scene EditorTools");
		// 0.05 a frame (30 a second) from the first frame, back to 0 past 1.
		Assert.Contains("Bar  [0.20]", run.Shown(0));
		Assert.Contains("Bar  [0.65]", run.Shown(1));
		Assert.Contains("Bar  [0.40]", run.Shown(2));
		Assert.Contains("Loading scene MiberaLogin", run.Log);
	}

	[Fact]
	public void ToolScene_VectrosityDrawsItsGrid_DelayedEventsCreateDestroyAndChangeTheScene()
	{
		GameRun.Run run = GameRun.Play("dev-tools-events", "wait 0.1\nshow\nwait 1.5\nshow\nwait 4", "--editor --scene EditorTools");
		// The tool scene's test line is drawn at once. DestroyMySelf is still there and the prefab
		// is not made yet.
		Assert.Contains("\ntest  [12 lines, (0, 0, -2) to (2.5, 2.5, -2)]\n", run.Shown(0));
		Assert.Contains("\nDestroyMySelf\n", run.Shown(0));
		Assert.DoesNotContain("MadeBy_CreatePreFab_Script", run.Shown(0));

		// By 1.6 s the delayed events have made the prefab and removed DestroyMySelf. The final
		// wait 4 lets the scene change come.
		Assert.Contains("\nMadeBy_CreatePreFab_Script\n", run.Shown(1));
		Assert.DoesNotContain("\nDestroyMySelf\n", run.Shown(1));
		Assert.Contains("Loading scene MiberaLogin", run.Log);
	}
}
