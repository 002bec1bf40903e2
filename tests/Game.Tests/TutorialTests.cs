using System;
using System.Text;
using StandInServer;
using Xunit;

/// <summary>
/// The tutorial, as a new account goes through it: the steps and their next button, the shop
/// step, buying and placing the table, the completion popup and its last steps, and the skip.
/// </summary>
public class TutorialTests : IDisposable
{
	const string Next = "click ui_tutorialText_bt_next\nwait 0.3\n";
	static readonly D_string_tutorial s_Tutorial = new D_string_tutorial("string_tutorial_en");
	static readonly D_string_common s_Common = new D_string_common("string_common_en");

	public TutorialTests() { GameRun.Servers(); }
	public void Dispose() { GameRun.Servers(GameRun.PatchDir); }

	/// <summary>The talk window showing that line of string_tutorial, as `show` prints it.</summary>
	static string Says(int id) { return "ui_tutorialText_txt_data  \"" + s_Tutorial.GetName(id) + "\""; }

	static string Nexts(int n)
	{
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < n; i++) sb.Append(Next);
		return sb.ToString();
	}

	/// <summary>From the sign-up to the shop step (5_1): the three lines of 1_2, then 2_1 to 4_8.</summary>
	static string ToShopStep(string nick) { return GameRun.SignUp(nick) + Nexts(17); }

	static int[] Money(Account a) { lock (GameRun.World) return new[] { a.Coin, a.Candy, a.Exp, a.Powder }; }

	static Placed Table(Account a) { lock (GameRun.World) return a.Objects.Find(o => o.Item == TutorialMgr.Tutorial_ItemID); }

	[Fact]
	public void NewAccount_StartsTheTutorial_NextPagesTheLinesThenTheSteps()
	{
		GameRun.Run run = GameRun.Play("dev-tut-next", GameRun.SignUp("TutNext") + "show\n" + Next + "show\n" + Next + Next + "show");
		Assert.Contains(Says(78000001), run.Shown(0));
		Assert.Contains("ui_tutorialText_bt_next  [button]", run.Shown(0));
		Assert.Contains("ui_tutorialText_bt_skip  [button]", run.Shown(0));
		Assert.Contains(Says(78000002), run.Shown(1));
		Assert.Contains(Says(78000004), run.Shown(2));
		Assert.Contains("ui_tutorialText_img_table", run.Shown(2));

		int s11 = run.Log.IndexOf("eTutorialStep : eStep_1_1"), s12 = run.Log.IndexOf("eTutorialStep : eStep_1_2"), s21 = run.Log.IndexOf("eTutorialStep : eStep_2_1");
		Assert.True(0 <= s11 && s11 < s12 && s12 < s21);
	}

	[Fact]
	public void ShopStep_TheShopButtonMovesOn_AnotherItemIsNotBought()
	{
		GameRun.Run run = GameRun.Play("dev-tut-shop", ToShopStep("TutShop") + "show\nclick ui_mainBt0_bt_shop\nwait 2\nshow\n"
			+ "click ui_shop_scroll_bt_nomal\nwait 1\nshow");
		Assert.Contains(Says(78000018), run.Shown(0));
		Assert.Contains("ui_tutorialText_img_shop ", run.Shown(0));
		Assert.DoesNotContain("ui_tutorialText_bt_next", run.Shown(0));

		Assert.Contains(Says(78000019), run.Shown(1));
		Assert.Contains("ui_tutorialText_img_shopBuy", run.Shown(1));

		// The last table of the list is not the tutorial's: the tap is ignored.
		Assert.Contains(Says(78000019), run.Shown(2));
		Assert.DoesNotContain("ui_edit", run.Shown(2));
	}

	[Fact]
	public void BuyAndPlace_TheTableStaysHere_TheCompletionSendsItWithTheRewards_TheManagerEndsIt()
	{
		using (GameRun.Session s = new GameRun.Session("dev-tut-done"))
		{
			string shown = s.Step(ToShopStep("TutDone") + "click ui_mainBt0_bt_shop\nwait 2\nclick ui_shop_scroll_bt_nomal#2\nwait 1");
			Assert.Contains(Says(78000020), shown);
			Assert.Contains("ui_tutorialText_img_ok", shown);
			Assert.Contains("table_round", shown);

			shown = s.Step("click ui_edit_bt_ok\nwait 1");
			Assert.Contains(Says(78000021), shown);
			Account a = GameRun.World.ByNick("TutDone");
			Assert.Null(Table(a));
			int[] before = Money(a);

			// 5_4 to 7_7 (7_1 goes to 7_5), then the completion popup.
			shown = s.Step(Nexts(7));
			Assert.Contains("ui_tutorialPopup_txt_data  \"" + s_Common.GetName(73000048).Replace("\n", "\\n") + "\"", shown);

			shown = s.Step("click ui_tutorialPopup_bt_ok\nwait 2");
			Assert.Contains(Says(78000033), shown);
			Assert.DoesNotContain("ui_tutorialText_bt_skip", shown);
			Assert.Equal(0, a.TutorialFlag);
			Assert.NotNull(Table(a));
			int[] after = Money(a);
			Assert.Equal(new[] { -32, 10, 2, -1 }, new[] { after[0] - before[0], after[1] - before[1], after[2] - before[2], after[3] - before[3] });
			Assert.Contains("ui_userInfo0_txt_coin  \"" + after[0] + "\"", shown);

			shown = s.Step(Next);
			Assert.Contains(Says(78000034), shown);
			Assert.DoesNotContain("ui_tutorialText_bt_next", shown);
			shown = s.Step("click 10000000\nwait 1");
			Assert.DoesNotContain("ui_tutorialText", shown);
			Assert.Contains("table_round", shown);
		}
	}

	[Fact]
	public void Skip_PlacesTheTableOnTheFixedTileOnTheFloor_ThenTheHouseLoadsWithoutTheTutorial()
	{
		using (GameRun.Session s = new GameRun.Session("dev-tut-skip"))
		{
			s.Step(GameRun.SignUp("TutSkip"));
			Account a = GameRun.World.ByNick("TutSkip");
			int[] before = Money(a);
			string shown = s.Step("click ui_tutorialText_bt_skip\nwait 6");
			Assert.DoesNotContain("ui_tutorialText", shown);
			Assert.Contains("table_round", shown);
			Assert.Equal(0, a.TutorialFlag);
			Placed table = Table(a);
			Assert.Equal(78, table.X);
			Assert.Equal(72, table.Y);
			int[] after = Money(a);
			Assert.Equal(new[] { -32, 10, 2, -1 }, new[] { after[0] - before[0], after[1] - before[1], after[2] - before[2], after[3] - before[3] });

			// The table stands on the starting floor: edit mode's OK takes the shop as it is.
			Assert.Contains("ui_edit_bt_ok", s.Step("click 30000009\nwait 1\nclick ui_underBt_bt_edit\nwait 1"));
			shown = s.Step("click ui_edit_bt_ok\nwait 2");
			Assert.DoesNotContain("ui_edit", shown);
			Assert.DoesNotContain("ui_systemPopup", shown);
		}

		// Done: the next start goes straight into the game.
		GameRun.Run run = GameRun.Play("dev-tut-skip", GameRun.LogIn + "show");
		Assert.DoesNotContain("ui_tutorialText", run.Shown());
		Assert.Contains("ui_mainBt0_bt_shop", run.Shown());
	}
}
