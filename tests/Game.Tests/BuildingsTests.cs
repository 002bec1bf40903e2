using System;
using StandInServer;
using Xunit;

/// <summary>
/// Buildings: the action bar, the build timer, coop production and harvest, candy speed-ups, selling,
/// edit mode; cooking at a table; each from the player's start on the starting shop (World.StartingShop).
/// </summary>
public class BuildingsTests : IDisposable
{
	const string Oven = "30000006", Table = "30000001", Floor = "30000030", Pumpkin = "30000004";
	static readonly D_string_common s_Strings = new D_string_common("string_common_en");

	public BuildingsTests() { GameRun.Servers(); }
	public void Dispose() { GameRun.Servers(GameRun.PatchDir); }

	static string Label(int id, params object[] args) { return "\"" + string.Format(s_Strings.GetName(id), args).Replace("\n", "\\n") + "\""; }

	static long Now() { return Clock.Now(); }

	static Placed Find(Account a, int item) { lock (GameRun.World) return a.Objects.Find(o => o.Item == item); }

	/// <summary>The oven's state as the store pages send it (1 under construction, 2 producing) and when that ends.</summary>
	static void SetOven(Account a, byte buildState, long harvestTime)
	{
		Placed oven = Find(a, World.COOP_OVEN);
		oven.BuildState = buildState;
		oven.HarvestTime = harvestTime;
	}

	[Fact]
	public void Click_OpensTheActionBarWithTheButtonsOfItsType_InfoShowsTheItem()
	{
		Account a = GameRun.Account("BarClick", "dev-bld-bar");
		SetOven(a, 2, Now() + 600);
		GameRun.Run run = GameRun.Play("dev-bld-bar", GameRun.LogIn + "click " + Table + "\nwait 1\nshow\nclick ui_underBt_bt_info\nwait 1\nshow\n"
			+ "click ui_infoNormal_bt_close\nwait 1\nclick " + Oven + "\nwait 1\nshow");
		string bar = run.Shown(0);
		foreach (string bt in new[] { "inven", "info", "edit", "sell", "scale" })
			Assert.Contains("ui_underBt_bt_" + bt + "  [button]", bar);
		Assert.DoesNotContain("ui_underBt_bt_candy", bar);
		Assert.Contains("ui_infoNormal_txt_title  \"Basic Table\"", run.Shown(1));
		Assert.DoesNotContain("ui_underBt", run.Shown(1));

		// A producing coop adds the candy speed-up, with its cost and the time left.
		Assert.Contains("ui_underBt_bt_candy  [button]", run.Shown(2));
		Assert.Contains("ui_underBt_txt_candy  \"1\"", run.Shown(2));
	}

	[Fact]
	public void BuildTimer_TheGaugeShowsUntilTheTimeIsUp_ThenTheCoopIsNormal()
	{
		Account a = GameRun.Account("BarTimer", "dev-bld-timer");
		// The servers' clock keeps the game's time: the log-in takes 17 s of it.
		SetOven(a, 1, Now() + 30);
		GameRun.Run run = GameRun.Play("dev-bld-timer", GameRun.LogIn + "show\nwait 16\nshow");
		Assert.Contains("ui_icon_txt_text  " + Label(70000246), run.Shown(0));
		Assert.Contains("<common_prog_active1>", run.Shown(0));
		Assert.DoesNotContain("ui_icon_needMepa", run.Shown(0));

		Assert.DoesNotContain("ui_icon_prog", run.Shown(1));
		Assert.Contains("ui_icon_needMepa  <balloon_icon_needMepa>", run.Shown(1));
		Assert.Contains("eff_finish", run.Shown(1));
	}

	[Fact]
	public void CoopProduction_StartsWithPowder_HarvestWhenDonePaysCoinAndExp()
	{
		Account a = GameRun.Account("Baker", "dev-bld-coop");
		// After 30 s without a touch the game looks from afar (view mode); the first tap comes back.
		GameRun.Run run = GameRun.Play("dev-bld-coop", GameRun.LogIn + "click " + Oven + "\nwait 1\nshow\nwait 3\nshow\n"
			+ "wait 130\nclick " + Oven + "\nwait 1\nshow\nclick " + Oven + "\nwait 5\nshow");
		Assert.Contains("ui_icon_txt_text  " + Label(70000492), run.Shown(0));
		Assert.Contains("ui_icon_txt_text  " + Label(70000248), run.Shown(1));
		Assert.Contains("ui_userInfo0_txt_powder  \"95/300\"", run.Shown(1));
		Assert.Contains("eff_ProducingStart", run.Shown(1));

		Assert.Contains("ui_icon_coopEnd  <balloon_icon_coopEnd>", run.Shown(2));
		string after = run.Shown(3);
		Assert.Contains("ui_userInfo0_txt_coin  \"1020\"", after);
		Assert.Contains("ui_userInfo0_txt_exp  \"3/20\"", after);
		Assert.Contains("ui_icon_needMepa", after);
		Assert.Equal(95, a.Powder);
		Assert.Equal(1020, a.Coin);
		Assert.Equal(3, a.Exp);
		Assert.Equal(0, Find(a, World.COOP_OVEN).BuildState);
	}

	[Fact]
	public void Start_TooLittlePowderOffersCandy_TooLittleCandyShowsTheShortfall_EnoughCandyStartsIt()
	{
		Account a = GameRun.Account("Powderless", "dev-bld-short");
		a.Powder = 0;
		a.Candy = 1;
		string offer = "click " + Oven + "\nwait 1\nshow\nclick ui_systemPopup_bt_ok\nwait 1\nshow\n";
		GameRun.Run run = GameRun.Play("dev-bld-short", GameRun.LogIn + offer);
		Assert.Contains("ui_systemPopup_txt_data  " + Label(70000140, 2), run.Shown(0));
		Assert.Contains("ui_systemPopup_txt_data  " + Label(70000005, 1), run.Shown(1));
		Assert.Equal(0, Find(a, World.COOP_OVEN).BuildState);

		a.Candy = 30;
		run = GameRun.Play("dev-bld-short", GameRun.LogIn + offer + "wait 4\nshow");
		Assert.Contains("ui_userInfo0_txt_candy  \"28\"", run.Shown(2));
		Assert.Equal(28, a.Candy);
		Assert.Equal(0, a.Powder);
		Assert.Equal(2, Find(a, World.COOP_OVEN).BuildState);
	}

	[Fact]
	public void SpeedUps_CostOneCandyPerStarted1200sLeftPlusOne_FinishTheBuildingAndTheRun()
	{
		Account a = GameRun.Account("Hasty", "dev-bld-fast");
		SetOven(a, 1, Now() + 2500);
		string candy = "click " + Oven + "\nwait 1\nshow\nclick ui_underBt_bt_candy\nwait 1\nshow\nclick ui_systemPopup_bt_ok\nwait 2\nshow\n";
		GameRun.Run run = GameRun.Play("dev-bld-fast", GameRun.LogIn + candy + "click " + Oven + "\nwait 5\n" + candy);
		Assert.Contains("ui_underBt_txt_candy  \"3\"", run.Shown(0));
		Assert.Contains("ui_systemPopup_txt_data  " + Label(70000061, 3), run.Shown(1));
		Assert.Contains("ui_userInfo0_txt_candy  \"27\"", run.Shown(2));
		Assert.Contains("ui_icon_needMepa", run.Shown(2));

		Assert.Contains("ui_underBt_txt_candy  \"1\"", run.Shown(3));
		Assert.Contains("ui_systemPopup_txt_data  " + Label(70000060, 1), run.Shown(4));
		Assert.Contains("ui_userInfo0_txt_candy  \"26\"", run.Shown(5));
		Assert.Contains("ui_icon_coopEnd", run.Shown(5));
		Assert.Equal(26, a.Candy);
		Assert.Equal(2, Find(a, World.COOP_OVEN).BuildState);
		Assert.True(Find(a, World.COOP_OVEN).HarvestTime <= Now());
	}

	[Fact]
	public void NoAnswerIn3s_AStartRollsBackToNormal_AHarvestBackToItsFinishedRun()
	{
		Account a = GameRun.Account("Refused", "dev-bld-refused");
		SetOven(a, 2, Now() - 10);
		using (GameRun.Session s = new GameRun.Session("dev-bld-refused"))
		{
			Assert.Contains("ui_icon_coopEnd", s.Step(GameRun.LogIn));
			// The server no longer holds a run: it refuses the harvest.
			lock (GameRun.World) Find(a, World.COOP_OVEN).BuildState = 0;
			Assert.Contains("ui_icon_txt_text  " + Label(70000247), s.Step("click " + Oven + "\nwait 2"));
			string screen = s.Step("wait 6");
			Assert.Contains("ui_icon_coopEnd", screen);
			Assert.Contains("ui_userInfo0_txt_coin  \"1000\"", screen);
		}

		Account b = GameRun.Account("Refused2", "dev-bld-refused2");
		using (GameRun.Session s = new GameRun.Session("dev-bld-refused2"))
		{
			s.Step(GameRun.LogIn);
			// The powder that the player sees is gone on the server: it refuses the start.
			lock (GameRun.World) b.Powder = 0;
			Assert.Contains("ui_icon_txt_text  " + Label(70000492), s.Step("click " + Oven + "\nwait 2"));
			string screen = s.Step("wait 6");
			Assert.DoesNotContain("ui_icon_prog", screen);
			Assert.Contains("ui_icon_needMepa", screen);
			Assert.Equal(0, Find(b, World.COOP_OVEN).BuildState);
		}
	}

	[Fact]
	public void Sell_AfterThePopup_TheTableLeavesForItsSalePrice()
	{
		Account a = GameRun.Account("Seller", "dev-bld-sell");
		GameRun.Run run = GameRun.Play("dev-bld-sell", GameRun.LogIn + "click " + Table + "\nwait 1\nclick ui_underBt_bt_sell\nwait 1\nshow\n"
			+ "click ui_systemPopup_bt_ok\nwait 2\nshow");
		Assert.Contains("ui_systemPopup_txt_data  " + Label(70000085, 10), run.Shown(0));
		Assert.Contains("ui_userInfo0_txt_coin  \"1010\"", run.Shown(1));
		Assert.DoesNotContain("  " + Table + "\n", run.Shown(1));
		Assert.Equal(1010, a.Coin);
		Assert.Null(Find(a, World.TABLE_BASIC));
	}

	[Fact]
	public void EditMode_RotateAndScaleAreSent_AFloorOffersNeither()
	{
		Account a = GameRun.Account("Mover", "dev-bld-edit");
		GameRun.Run run = GameRun.Play("dev-bld-edit", GameRun.LogIn + "click " + Table + "\nwait 1\nclick ui_underBt_bt_edit\nwait 1\nshow\n"
			+ "click " + Floor + "\nwait 1\nshow\nclick " + Table + "\nwait 1\n"
			+ "click ui_edit_bt_rotate\nwait 1\nclick ui_edit_bt_scale\nwait 1\nclick ui_edit_bt_ok\nwait 2\nshow");
		Assert.Contains("ui_edit_bt_rotate  [button]", run.Shown(0));
		Assert.Contains("ui_edit_bt_scale  [button]", run.Shown(0));
		// Floors never turn (item_i IsRotate 0) nor scale (limited_i Edit_Scale_Lv 0).
		Assert.Contains("ui_edit_bt_ok  [button]", run.Shown(1));
		Assert.DoesNotContain("ui_edit_bt_rotate", run.Shown(1));
		Assert.DoesNotContain("ui_edit_bt_scale", run.Shown(1));

		Assert.DoesNotContain("ui_edit", run.Shown(2));
		Placed table = Find(a, World.TABLE_BASIC);
		Assert.Equal(1, table.Dir);
		Assert.Equal(4, table.Scale);
		Assert.Equal(0, Find(a, World.FLOOR_WOOD).Dir);
	}

	[Fact]
	public void EditMode_DraggedPumpkin_OkSendsItsNewTile_ATileOffTheFloorIsRefused()
	{
		Account a = GameRun.Account("Dragger", "dev-bld-drag");
		GameRun.Run run = GameRun.Play("dev-bld-drag", GameRun.LogIn + "click " + Pumpkin + "\nwait 1\nclick ui_underBt_bt_edit\nwait 1\n"
			+ "drag " + Pumpkin + " 200,360\nwait 1\nclick ui_edit_bt_ok\nwait 1\nshow\ndrag " + Pumpkin + " 640,360\nwait 1\nclick ui_edit_bt_ok\nwait 2\nshow");
		// Off the floor the marker under it turns "ng" and OK keeps the edit mode.
		Assert.Contains("\nCollisionTile\n  ng\n", run.Shown(0));
		Assert.Contains("ui_edit_bt_ok  [button]", run.Shown(0));

		Assert.DoesNotContain("ui_edit", run.Shown(1));
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(run.Log, "PK_MC_MOVE_STORE_OBJECT Process\\(\\) AnsCode: eSUCCESS"));
		Placed p = Find(a, World.DECO_PUMPKIN);
		Assert.Equal(69, p.X);
		Assert.Equal(70, p.Y);
	}

	[Fact]
	public void OvenRounds_TheServersClockKeepsTheGameTime_TillThePowderRunsOut()
	{
		Account a = GameRun.Account("Rounds", "dev-bld-rounds");
		a.Powder = 10;
		using (GameRun.Session s = new GameRun.Session("dev-bld-rounds"))
		{
			// After 30 s without a touch the game looks from afar; the first tap comes back.
			s.Step(GameRun.LogIn + "click " + Oven + "\nwait 3");
			string bar = s.Step("wait 60\nclick " + Oven + "\nwait 1\nclick " + Oven + "\nwait 1");
			long left;
			lock (GameRun.World) left = Find(a, World.COOP_OVEN).HarvestTime - Now();
			float shown = float.Parse(System.Text.RegularExpressions.Regex.Match(bar, @"ui_icon_prog  \[([0-9.]+)\]").Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
			// The server started it about 62 s ago (the game sends the start 3 s after the tap): the gauge (2 % steps),
			// the time left (minutes, under one shown as 1) and the speed-up price on screen are the server's.
			Assert.InRange(left, 55, 61);
			Assert.InRange(shown, 1f - (left + 5) / 120f, 1f - (left - 5) / 120f);
			Assert.Contains("ui_underBt_txt_time  \"" + Math.Max(1, left / 60) + s_Strings.GetName(70000378) + "\"", bar);
			Assert.Contains("ui_underBt_txt_candy  \"" + (left / 1200 + 1) + "\"", bar);

			Assert.Contains("ui_userInfo0_txt_exp  \"3/20\"", s.Step("wait 70\nclick " + Oven + "\nwait 1\nclick " + Oven + "\nwait 5"));
			Assert.Equal(3, a.Exp);

			// The second round is sped up with candy; the third finds no powder.
			s.Step("click " + Oven + "\nwait 3\nclick " + Oven + "\nwait 1\nclick ui_underBt_bt_candy\nwait 1\nclick ui_systemPopup_bt_ok\nwait 2\nclick " + Oven + "\nwait 5");
			Assert.Contains("ui_systemPopup_txt_data  " + Label(70000140, 2), s.Step("click " + Oven + "\nwait 1"));
			Assert.Equal(6, a.Exp);
		}
	}

	[Fact]
	public void Cooking_TheTablesRecipeButtonCooksTomatoSoup_ATapHarvestsIt_CandyFinishesIt_TheThirdHarvestPassesAGrade()
	{
		const int Soup = 40000000;
		Account a = GameRun.Account("Cook", "dev-bld-cook");
		a.Candy = 1;
		string cook = "click " + Table + "\nwait 1\nclick ui_underBt_bt_recipe\nwait 1\nshow\n";
		// Too little candy for the Secret Stew: the not-enough popup; then the Tomato Soup.
		GameRun.Run run = GameRun.Play("dev-bld-cook", GameRun.LogIn + cook + "click ui_recipeNew_bt_cook5\nwait 1\nshow\nclick ui_systemPopup_bt_cancel\nwait 1\n"
			+ "click ui_recipeNew_bt_cook0\nwait 1\nshow\nwait 3\nshow");
		// The bar's recipe button opened the recipe book.
		Assert.Contains("ui_recipeNew_txt_cook0  \"Tomato Soup\"", run.Shown(0));
		Assert.Contains("ui_systemPopup_txt_data  " + Label(70000005, 1), run.Shown(1));
		Assert.Contains("ui_icon_txt_text  " + Label(70000491), run.Shown(2));
		Assert.Contains("ui_icon_txt_text  " + Label(70000316), run.Shown(3));
		Assert.Contains("ui_userInfo0_txt_coin  \"995\"", run.Shown(3));
		Assert.Equal(Soup, Find(a, World.TABLE_BASIC).MenuId);
		Assert.Equal(1, a.Candy);

		// A restart loads it still cooking; its end shows; a tap harvests the recipe's row.
		run = GameRun.Play("dev-bld-cook", GameRun.LogIn + "show\nwait 20\nshow\nclick " + Table + "\nwait 1\nshow\nwait 3\nshow");
		Assert.Contains("ui_icon_txt_text  " + Label(70000316), run.Shown(0));
		Assert.Contains("ui_icon_coopEnd  <balloon_icon_coopEnd>", run.Shown(1));
		Assert.Contains("ui_icon_txt_text  " + Label(70000317), run.Shown(2));
		foreach (string shown in new[] { "coin  \"1005\"", "exp  \"1/20\"", "powder  \"101/300\"" })
			Assert.Contains("ui_userInfo0_txt_" + shown, run.Shown(3));
		Assert.DoesNotContain("ui_icon_coopEnd", run.Shown(3));
		Assert.Equal(0, Find(a, World.TABLE_BASIC).MenuId);
		Assert.Equal(1, a.RecipeExp[Soup]);

		// A cook finished at once for a candy; as the third harvest (grade 0 counts 3) it passes to grade 1.
		a.Candy = 30;
		a.RecipeExp[Soup] = 2;
		run = GameRun.Play("dev-bld-cook", GameRun.LogIn + cook + "click ui_recipeNew_bt_cook0\nwait 4\nclick " + Table + "\nwait 1\nclick ui_underBt_bt_candy\nwait 1\nshow\n"
			+ "click ui_systemPopup_bt_ok\nwait 2\nshow\nwait 3\nclick " + Table + "\nwait 5\nshow\nclick ui_infoRecipe_bt_close\nwait 1\nshow");
		Assert.Contains("ui_systemPopup_txt_data  " + Label(70000060, 1), run.Shown(1));
		Assert.Contains("ui_userInfo0_txt_candy  \"29\"", run.Shown(2));
		Assert.Contains("ui_icon_coopEnd", run.Shown(2));
		Assert.Contains("ui_infoRecipe_txt_count  \"3/43\"\n      ui_infoRecipe_img_grade0\n      ui_infoRecipe_img_pass", run.Shown(3));
		Assert.DoesNotContain("ui_infoRecipe", run.Shown(4));
		Assert.Equal(3, a.RecipeExp[Soup]);

		// The count comes back after a restart, with no pass popup.
		run = GameRun.Play("dev-bld-cook", GameRun.LogIn + "show\nclick ui_mainBt0_bt_recipe\nwait 1\nclick ui_recipeNew_bt_cook0\nwait 1\nshow");
		Assert.DoesNotContain("ui_infoRecipe", run.Shown(0));
		Assert.Contains("ui_infoRecipe_txt_count  \"3/43\"\n      ui_infoRecipe_img_grade0\n      ui_infoRecipe_bt_close", run.Shown(1));
		Assert.DoesNotContain("no prefab", run.Log);
	}
}
