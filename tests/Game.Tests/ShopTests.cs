using StandInServer;
using Xunit;

/// <summary>
/// The shop, from the player's start: open it, switch tabs, buy and place an item, buy a
/// consumable, preview and buy snow-globe items, and what stops a purchase (too little money, a
/// level lock). A list's last item is the one a click reaches (the newest of the same name).
/// </summary>
public class ShopTests : System.IDisposable
{
	/// <summary>
	/// The two-second wait lets the shop window and its list load before the next click.
	/// </summary>
	const string OpenShop = "click ui_mainBt0_bt_shop\nwait 2\n";
	/// <summary>Decoration, its third list: the Hanging Lamp (item 30000094) for 15 coins.</summary>
	const string ToLamp = OpenShop + "click ui_shop_bt_mainBt2\nwait 2\nclick ui_shop_bt_subBt2_2\nwait 1\n";
	const int Lamp = 30000094;
	static readonly D_string_common s_Strings = new D_string_common("string_common_en");

	public ShopTests() { GameRun.Servers(); }
	public void Dispose() { GameRun.Servers(GameRun.PatchDir); }

	static string Label(string text) { return "\"" + text.Replace("\n", "\\n") + "\""; }
	/// <summary>
	/// Formats string id with the arguments and quotes it as the dump shows it; Text(70000251, 20)
	/// gives the coin price text for 20.
	/// </summary>
	static string Text(int id, params object[] args) { return Label(string.Format(s_Strings.GetName(id), args)); }

	/// <summary>
	/// Marks today's events taken so no daily panel covers the shop.
	/// </summary>
	static Account Account(string nick, string device)
	{
		Account a = GameRun.Account(nick, device);
		a.TodaysEventsTaken();
		return a;
	}

	[Fact]
	public void Open_ShowsBalancesAndTheListInDisplayOrder_TabsSwitchLists_CloseGoesBack()
	{
		Account("Opener", "dev-shop-open");
		GameRun.Run run = GameRun.Play("dev-shop-open", GameRun.LogIn + OpenShop + "show\nclick ui_shop_bt_subBt1_1\nwait 1\nshow\n"
			+ "click ui_shop_bt_mainBt3\nwait 2\nshow\nclick ui_shop_bt_end\nwait 1\nshow");
		// Snapshots: tables tab, kitchen list, globes tab, and after closing.
		string tables = run.Shown(0), kitchen = run.Shown(1), globes = run.Shown(2);
		Assert.Contains("ui_shop_txt_lv  \"1\"", tables);
		// A new account here starts with 1000 coins.
		Assert.Contains("ui_shop_txt_userCoin  \"1000\"", tables);
		Assert.Contains("ui_shop_scroll_txt_title  \"Basic Table\"", tables);
		Assert.Contains("ui_shop_scroll_txt_coin  " + Text(70000251, 20), tables);
		// The Big Oven comes before the Golden Oven in the table; its display number puts it last.
		int oven = kitchen.IndexOf("\"Oven\""), golden = kitchen.IndexOf("\"Golden Oven\""), big = kitchen.IndexOf("\"Big Oven\"");
		// Display order puts Oven, then Golden Oven, then Big Oven.
		Assert.True(oven >= 0 && oven < golden && golden < big, kitchen);
		Assert.DoesNotContain("Basic Table", kitchen);
		Assert.Contains("\"Globe Size 2\"", globes);
		Assert.DoesNotContain("\"Oven\"", globes);
		Assert.DoesNotContain("ui_shop_new", run.Shown(3));
		Assert.Contains("ui_mainBt0_bt_shop", run.Shown(3));
	}

	[Fact]
	public void PlaceableItem_BoughtFromEditMode_StandsOnTheMap_CoinsGoDown()
	{
		Account a = Account("Builder", "dev-shop-build");
		GameRun.Run run = GameRun.Play("dev-shop-build", GameRun.LogIn + ToLamp + "click ui_shop_scroll_bt_nomal\nwait 1\nshow\nclick ui_edit_bt_ok\nwait 2\nshow");
		Assert.Contains("ui_edit_bt_ok  [button]", run.Shown(0));
		Assert.DoesNotContain("ui_shop_new", run.Shown(0));
		// 1000 coins minus the lamp's 15 leaves 985, both on screen and on the server.
		Assert.Contains("ui_userInfo0_txt_coin  \"985\"", run.Shown(1));
		Assert.Contains("\n  " + Lamp + "\n", run.Shown(1));
		Assert.Equal(985, a.Coin);
		Assert.Contains(a.Objects, o => o.Item == Lamp && o.DbType == Placed.NORMAL);
	}

	[Fact]
	public void TooLittleCoin_IsRefused_TheGuideLeadsToCoins_TooLittleCandy_ThePopupToCandy()
	{
		Account a = Account("Poor", "dev-shop-poor");
		// Ten coins are five short of the 15-coin lamp, and five candy are five short of the
		// 10-candy globe.
		a.Coin = 10;
		a.Candy = 5;
		GameRun.Run run = GameRun.Play("dev-shop-poor", GameRun.LogIn + ToLamp + "show\nclick ui_shop_scroll_bt_nomal\nwait 1\nclick ui_edit_bt_ok\nwait 2\nshow\n"
			+ "click ui_moneyGuide_bt_shop\nwait 2\nshow\n"
			+ "click ui_shop_bt_mainBt3\nwait 2\nclick ui_shop_bt_subBt3_1\nwait 1\nclick ui_shop_scroll_bt_nomal\nwait 1\nshow\nclick ui_systemPopup_bt_ok\nwait 2\nshow");
		// An unaffordable price is shown with string 70000252.
		Assert.Contains("ui_shop_scroll_txt_coin  " + Text(70000252, 15), run.Shown(0));
		Assert.Contains("ui_moneyGuide_txt_data  " + Text(70000180, 5), run.Shown(1));
		Assert.Contains("ui_moneyGuide_txt_count  \"5/15\"", run.Shown(1));
		Assert.DoesNotContain("\n  " + Lamp + "\n", run.Shown(1));
		// The guide's shop button opens the candy tab's coin list.
		Assert.Contains("ui_shop_bt_subBt4_2  [x]", run.Shown(2));
		Assert.Contains("\"Bag of Coins\"", run.Shown(2));
		// The Crystal Globe costs 10 candy.
		Assert.Contains("ui_systemPopup_txt_data  " + Text(70000098), run.Shown(3));
		// The refusal popup's OK leads to the candy list.
		Assert.Contains("\"Handful of Candy\"", run.Shown(4));
		// Neither refusal spends anything or places the lamp.
		Assert.Equal(new[] { 10, 5 }, new[] { a.Coin, a.Candy });
		Assert.DoesNotContain(a.Objects, o => o.Item == Lamp);
	}

	[Fact]
	public void Consumable_YesBuysIt_TheBalancesFollowTheServer()
	{
		Account a = Account("Spender", "dev-shop-spend");
		// The candy tab's second button shows the coin list: the Chest of Coins (3000 coins for 25 candy) is last.
		GameRun.Run run = GameRun.Play("dev-shop-spend", GameRun.LogIn + OpenShop + "click ui_shop_bt_mainBt4\nwait 2\nclick ui_shop_bt_subBt4_1\nwait 1\n"
			+ "click ui_shop_scroll_bt_nomal\nwait 1\nshow\nclick ui_systemPopup_bt_ok\nwait 2\nshow");
		Assert.Contains("ui_systemPopup_txt_data  \"Buy Chest of Coins?", run.Shown(0));
		// Candy goes from 30 to 5 for 25, and coins from 1000 to 4000.
		Assert.Contains("ui_shop_txt_userCoin  \"4000\"", run.Shown(1));
		Assert.Contains("ui_shop_txt_userCash  \"5\"", run.Shown(1));
		Assert.Contains("ui_shop_scroll_txt_coin  " + Text(70000254, 25), run.Shown(1));
		Assert.Equal(new[] { 4000, 5 }, new[] { a.Coin, a.Candy });
	}

	[Fact]
	public void SnowGlobe_PreviewedOnTheMap_ThenBought_MusicBoughtFromItsPopup()
	{
		Account a = Account("Decorator", "dev-shop-globe");
		// Ten hearts pay for the 5-heart music, leaving 5.
		a.Heart = 10;
		GameRun.Run run = GameRun.Play("dev-shop-globe", GameRun.LogIn + OpenShop + "click ui_shop_bt_mainBt3\nwait 2\nclick ui_shop_bt_subBt3_1\nwait 1\n"
			+ "click ui_shop_scroll_bt_preview\nwait 2\nshow\nclick ui_shopPreview_bt_back\nwait 3\nshow\n"
			+ "click ui_shop_scroll_bt_nomal\nwait 1\nshow\nclick ui_systemPopup_bt_ok\nwait 2\n"
			+ "click ui_shop_bt_subBt3_3\nwait 1\nclick ui_shop_scroll_bt_nomal\nwait 1\nshow\nclick ui_shop_bt_buy\nwait 2\nshow");
		Assert.Contains("ui_shopPreview_bt_back  [button]", run.Shown(0));
		Assert.DoesNotContain("ui_shop_new", run.Shown(0));
		// The preview loads globe 32000003 on the map.
		Assert.Contains("BG_EtcMgr.Load_Globe : 32000003", run.Log);
		Assert.Contains("\"Crystal Globe\"", run.Shown(1));
		Assert.Contains("ui_systemPopup_txt_data  " + Text(70000524), run.Shown(2));
		Assert.Contains("ui_shop_txt_coin  " + Text(70000255, 5), run.Shown(3));
		// Opening the music popup plays that track as a preview.
		Assert.Contains("BG_EtcMgr BGM play : 32000005", run.Log);
		// The 10-candy globe takes candy from 30 to 20.
		Assert.Contains("ui_shop_txt_userCash  \"20\"", run.Shown(4));
		Assert.Contains("ui_shop_txt_userDp  \"5\"", run.Shown(4));
		Assert.Contains(a.Inven(StandInServer.Account.GLOBE), it => it.Item == 32000003);
		Assert.Contains(a.Inven(StandInServer.Account.MUSIC), it => it.Item == 32000005);
	}

	[Fact]
	public void LevelLock_ShowsTheLevel_ItsClickDoesNothing_UntilThatLevel()
	{
		// Reaches the bookshelf list and clicks its buy button once.
		const string ToBookshelf = OpenShop + "click ui_shop_bt_mainBt2\nwait 2\nclick ui_shop_bt_subBt2_1\nwait 1\nshow\nclick ui_shop_scroll_bt_nomal\nwait 1\nshow";
		Account a = Account("Climber", "dev-shop-lock");
		GameRun.Run run = GameRun.Play("dev-shop-lock", GameRun.LogIn + ToBookshelf);
		// At level 1 the lock shows level 4 through string 70000173, and the click opens no edit
		// mode.
		Assert.Contains("ui_shop_scroll_txt_rock  " + Text(70000173, 4), run.Shown(0));
		Assert.DoesNotContain("ui_edit_bt_ok", run.Shown(1));

		// At level 4 the lock is gone and the click starts placing.
		a.Exp = 120;
		a.Level = 4;
		run = GameRun.Play("dev-shop-lock", GameRun.LogIn + ToBookshelf);
		Assert.Contains("ui_shop_txt_lv  \"4\"", run.Shown(0));
		Assert.DoesNotContain("ui_shop_scroll_txt_rock", run.Shown(0));
		Assert.Contains("ui_edit_bt_ok  [button]", run.Shown(1));
	}

	[Fact]
	public void Machines_BoughtFromTheSpecialTab_TakeTheirPrice_StandAfterLoggingInAgain()
	{
		// The special tab's first list: the Lemonade Stand (50 coins), then the Vending Machine (5 candy).
		const string Buy = OpenShop + "click ui_shop_bt_mainBt0\nwait 2\nclick ui_shop_scroll_bt_nomal#{0}\nwait 1\nclick ui_edit_bt_ok\nwait 2\n";
		Account a = Account("Vendor", "dev-shop-machine");
		GameRun.Play("dev-shop-machine", GameRun.LogIn + string.Format(Buy, 1) + string.Format(Buy, 2));
		// 1000 minus 50 leaves 950 coins; 30 minus 5 leaves 25 candy.
		Assert.Equal(new[] { 950, 25 }, new[] { a.Coin, a.Candy });

		// A new login shows both machines, 30000000 and 30000002, loaded from the server.
		string shown = GameRun.Play("dev-shop-machine", GameRun.LogIn + "show").Shown(0);
		Assert.Contains("\n  30000000\n", shown);
		Assert.Contains("\n  30000002\n", shown);
		Assert.Contains("ui_userInfo0_txt_coin  \"950\"", shown);
	}

	[Fact]
	public void CashTables_EachListedOnce_OnAndroidAndOnIPhone()
	{
		const string Tables = OpenShop + "click ui_shop_bt_mainBt1\nwait 2\nshow";
		Account("Counter", "dev-shop-tables");
		// Runs once on the default platform and once as IPhonePlayer.
		foreach (string options in new[] { "", "--platform IPhonePlayer" })
		{
			string shown = GameRun.Play("dev-shop-tables", GameRun.LogIn + Tables, options).Shown(0);
			foreach (string table in new[] { "\"Golden Table\"", "\"Crystal Table\"", "\"Royal Table\"" })
				Assert.Equal(1, shown.Split(table).Length - 1);
		}
	}

	[Fact]
	public void BoughtGlobe_ShowsInInventory_BeforeTheInventoryWasOpened()
	{
		Account("Owner", "dev-shop-owned");
		GameRun.Run run = GameRun.Play("dev-shop-owned", GameRun.LogIn + OpenShop + "click ui_shop_bt_mainBt3\nwait 2\nclick ui_shop_bt_subBt3_1\nwait 1\n"
			+ "click ui_shop_scroll_bt_nomal\nwait 1\nclick ui_systemPopup_bt_ok\nwait 2\nshow");
		// Cuts the dump at the Crystal Globe entry, so the checks below apply to that entry and
		// what follows it.
		string globe = run.Shown(0).Substring(run.Shown(0).IndexOf("\"Crystal Globe\""));
		// An owned globe shows string 70000199 and an inventory button instead of a preview.
		Assert.Contains("ui_shop_scroll_txt_rock  " + Text(70000199), globe);
		Assert.Contains("ui_shop_scroll_bt_goInven  [button]", globe);
		Assert.DoesNotContain("ui_shop_scroll_bt_preview", globe);
	}

	[Fact]
	public void SubTabs_TickOneAtATime()
	{
		Account("Ticker", "dev-shop-ticks");
		// ToLamp ticks sub-tab 2, and sub-tab 1 is then clicked twice; a second click on the
		// ticked tab leaves it ticked.
		GameRun.Run run = GameRun.Play("dev-shop-ticks", GameRun.LogIn + ToLamp + "click ui_shop_bt_subBt2_1\nwait 1\nclick ui_shop_bt_subBt2_1\nwait 1\nshow");
		Assert.Contains("ui_shop_bt_subBt2_0  [ ]", run.Shown(0));
		Assert.Contains("ui_shop_bt_subBt2_1  [x]", run.Shown(0));
		Assert.Contains("ui_shop_bt_subBt2_2  [ ]", run.Shown(0));
	}
}
