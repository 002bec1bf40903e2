using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

/// <summary>Into the game: my shop loads, the offline editor layout, the game loop; view mode and the
/// recipe book.</summary>
public class ShopLoadTests : System.IDisposable
{
	static readonly D_string_common s_Strings = new D_string_common("string_common_en");

	public ShopLoadTests() { GameRun.Servers(); }
	public void Dispose() { GameRun.Servers(GameRun.PatchDir); }

	static string Label(string text) { return "\"" + text.Replace("\n", "\\n") + "\""; }

	[Fact]
	public void MyShop_LoadsTheAccountsValuesAndObjects_PagesOfTenAskForTheNext()
	{
		StandInServer.Account a = GameRun.Account("Loader", "dev-loader");
		a.Coin = 1234;
		a.Candy = 56;
		// Places twelve wood floors on a 3-by-4 grid: x is 59, 66 or 73, and y runs from 59 to 80
		// in steps of 7; for example, i=5 gives (73, 66).
		for (int i = 0; i < 12; i++) a.Place(0, StandInServer.World.FLOOR_WOOD, 59 + 7 * (i % 3), 59 + 7 * (i / 3));

		GameRun.Run run = GameRun.Play("dev-loader", GameRun.LogIn + "show");
		string screen = run.Shown();
		Assert.Contains("ui_userInfo0_txt_nick  \"Loader\"", screen);
		Assert.Contains("ui_userInfo0_txt_coin  \"1234\"", screen);
		Assert.Contains("ui_userInfo0_txt_candy  \"56\"", screen);
		Assert.Contains("ui_mainBt0_bt_shop  [button]", screen);
		Assert.Equal(18, Regex.Matches(screen, @"^  30000030$", RegexOptions.Multiline).Count);
		Assert.Contains("  30000006", screen);
		Assert.Matches(@"Guests\n  10000000", screen);
		// The log shows a request for page 2 of the objects and none for page 3.
		Assert.Contains("byPageNum :2", run.Log);
		Assert.DoesNotContain("byPageNum :3", run.Log);
	}

	[Fact]
	public void OfflineEditorRun_BuildsTheFixedTestLayout_ItsShopListsItsItems()
	{
		// An editor run started straight in GameMain uses the fixed test layout and never
		// connects.
		GameRun.Run run = GameRun.Play("dev-offline", "wait 3\nshow\nclick ui_mainBt0_bt_shop\nwait 2\nshow", "--editor --scene GameMain");
		string screen = run.Shown(0);
		Assert.Contains("ui_userInfo0_txt_nick  \"Offline_Nick\"", screen);
		Assert.Contains("  30000006", screen);
		Assert.DoesNotContain("NetMgr.Connect", run.Log);
		Assert.Contains("ui_shop_scroll_txt_title  \"Basic Table\"", run.Shown(1));
	}

	[Fact]
	public void GameLoop_PingsEvery30s_PauseSchedulesPushes_ALongPauseQuits()
	{
		GameRun.Account("Looper", "dev-loop");
		using (GameRun.Session s = new GameRun.Session("dev-loop"))
		{
			s.Step(GameRun.LogIn);
			// Pings sent during login are counted first, so only the next 30 s are measured.
			int pings = Regex.Matches(s.Log, "byPingType: KeepAlive").Count;
			s.Step("wait 30");
			Assert.Equal(pings + 1, Regex.Matches(s.Log, "byPingType: KeepAlive").Count);

			// A 60-second pause schedules a local push, resume cancels it and sends a Pause_Resume
			// ping, and no KeepAlive goes out meanwhile.
			s.Step("pause\nwait 60\nresume\nwait 1");
			Assert.Contains("PhonePlugin: setLocalPushNotification", s.Log);
			Assert.Contains("PhonePlugin: cancelLocalPushNotification", s.Log);
			Assert.Contains("byPingType: Pause_Resume", s.Log);
			Assert.Equal(pings + 1, Regex.Matches(s.Log, "byPingType: KeepAlive").Count);

			// A pause of 1801 s leads to message 70000458 on resume.
			string screen = s.Step("pause\nwait 1801\nresume\nwait 1");
			Assert.Contains(Label(s_Strings.GetName(70000458)), screen);
		}
	}

	[Fact]
	public void BackKey_AfterAWriteBox_ClosesTheTopPanel_ThenAsksToQuit()
	{
		GameRun.Account("Backer", "dev-backkey");
		using (GameRun.Session s = new GameRun.Session("dev-backkey"))
		{
			// Opens and closes a write box in the social board before the back key, then presses
			// Escape again.
			s.Step(GameRun.LogIn + "key Escape\nclick ui_mainBt0_bt_social\nwait 2\nclick ui_socialBoard_bt_write\nclick ui_socialMessage_bt_end\nkey Escape");
			Assert.Contains("ui_shop_bt_end", s.Step("click ui_mainBt0_bt_shop\nwait 2"));
			// The first Escape closes the shop; the next asks to quit with string 70000157.
			Assert.DoesNotContain("ui_shop_bt_end", s.Step("key Escape\nwait 1"));
			Assert.Contains(Label(s_Strings.GetName(70000157)), s.Step("key Escape\nwait 1"));
		}
	}

	[Fact]
	public void ThirtySecondsWithoutATouch_GoToViewModeWithItsPanel_ATouchOnTheUICounts_BackReturns()
	{
		GameRun.Account("Idler", "dev-idle");
		// Each round touches the UI and then idles for 10 s, so three rounds stay under the
		// 30-second idle limit.
		string shop = "click ui_mainBt0_bt_shop\nwait 1\nclick ui_shop_bt_end\nwait 10\n";
		// Snapshots: 0 before idling, 1 after 30 s idle in view mode, 2 after pressing back.
		GameRun.Run run = GameRun.Play("dev-idle", GameRun.LogIn + shop + shop + shop + "show\nwait 30\nshow\nclick ui_view_bt_back\nwait 3\nshow");
		Assert.Contains("ui_mainBt0_bt_shop  [button]", run.Shown(0));
		Assert.DoesNotContain("ui_mainBt0_bt_shop", run.Shown(1));
		Assert.Contains("ui_view_bt_back  [button]", run.Shown(1));
		Assert.Contains("ui_mainBt0_bt_shop  [button]", run.Shown(2));
		Assert.Contains("Playing -> ViewMode", run.Log);
	}

	[Fact]
	public void ServerLostWhilePlaying_ReconnectIsOfferedTwice_ThenTheGameQuits()
	{
		GameRun.Account("Lost", "dev-lost");
		using (GameRun.Session s = new GameRun.Session("dev-lost"))
		{
			s.Step(GameRun.LogIn);
			GameRun.StopServers();
			// The reconnect offer is string 70000003 formatted with 1.
			string offer = Label(string.Format(s_Strings.GetName(70000003), 1));
			Assert.Contains(offer, s.Step("wait 2"));
			// Each retry fails; the loading overlay gives up after 15 s of real time.
			for (int i = 0; i < 3; i++)
			{
				s.Step("click ui_systemPopup_bt_ok\nwait 1");
				// The sleep is in real time because the loading overlay's 15-second limit is not
				// bound to the script's clock.
				Thread.Sleep(15500);
				// The first two failures offer to reconnect again; the third shows 70000487 with
				// 901.
				Assert.Contains(i < 2 ? offer : Label(string.Format(s_Strings.GetName(70000487), 901)), s.Step("wait 5"));
			}
			s.Step("click ui_systemPopup_bt_close");
			Assert.Contains("PhonePlugin: GameExit", s.Log);
		}
	}

	[Fact]
	public void ViewMode_ByRotate_ShowsItsPanel_BackReturns_ARecipeShowsItsInfo()
	{
		GameRun.Account("Viewer", "dev-view");
		GameRun.Run run = GameRun.Play("dev-view", GameRun.LogIn + "click ui_mainBt0_bt_rotate\nwait 1\nshow\nclick ui_view_bt_back\nwait 2\nshow\n"
			+ "click ui_mainBt0_bt_recipe\nwait 1\nclick ui_recipeNew_bt_cook0\nwait 1\nshow\nclick ui_infoRecipe_bt_close\nwait 1\nshow");
		// The globe that view mode turns, and the sky, are there.
		Assert.Contains("BG_Etc\n  32000000\n  32000001\n", run.Shown(0));
		// Shown(0) is view mode, with only the back button; Shown(1) is back in the game, with
		// only the shop button.
		for (int i = 0; i < 2; i++)
		{
			Assert.Equal(i == 0, run.Shown(i).Contains("ui_view_bt_back  [button]"));
			Assert.Equal(i == 1, run.Shown(i).Contains("ui_mainBt0_bt_shop  [button]"));
		}
		Assert.Contains("ui_infoRecipe_txt_title  \"Tomato Soup\"", run.Shown(2));
		Assert.Contains("ui_infoRecipe_txt_data  \"A warm bowl of tomato soup.\"", run.Shown(2));
		Assert.DoesNotContain("ui_infoRecipe", run.Shown(3));
		Assert.DoesNotContain("no prefab", run.Log);
	}
}
