using System.Linq;
using System.Text.RegularExpressions;
using StandInServer;
using Xunit;

/// <summary>
/// The chef draw, from the player's start: the draw button lists the decks; a deck's plays are
/// paid (Price, then Continue_Price), drawn and granted by the server, the drawn slot marked; a free draw
/// shows the chef icons and costs nothing; too little money opens the not-enough popup and sends nothing.
/// </summary>
public class GotchaTests : System.IDisposable
{
	const string Play = "click ui_gotchaPlay_bt_play\nwait 2\nshow\nclick ui_rewardPopup_bt_ok\nwait 1\n";

	public GotchaTests() { GameRun.Servers(); }
	public void Dispose() { GameRun.Servers(GameRun.PatchDir); }

	static string OpenDeck(int deck) { return "click ui_mainBt0_bt_gotcha\nwait 1\nshow\nclick ui_gotcha_bt_deck" + deck + "\nwait 1\n"; }

	[Fact]
	public void CoinDeck_ThreePlaysPay200Then300_EachMarksTheSlotTheServerDrewAndGranted()
	{
		Account a = GameRun.Account("Drawer", "dev-gotcha-coin");
		GameRun.Run run = GameRun.Play("dev-gotcha-coin", GameRun.LogIn + OpenDeck(0) + Play + Play + Play);
		Assert.Contains("ui_gotcha_txt_deck0  \"Coin draw\"", run.Shown(0));
		Assert.Contains("ui_gotcha_txt_price1  \"5 candy\"", run.Shown(0));
		// Deck 0's prizes: 100 coins, 300 coins, 1 candy, 1 heart, 10 magic powder, the Flower Pot (item).
		int[][] prizes = { new[] { 100, 0, 0, 0, 0 }, new[] { 300, 0, 0, 0, 0 }, new[] { 0, 1, 0, 0, 0 }, new[] { 0, 0, 1, 0, 0 }, new[] { 0, 0, 0, 10, 0 }, new[] { 0, 0, 0, 0, 1 } };
		int[] have = { 1000, 30, 0, 100, 0 }, price = { 200, 300, 300 };
		for (int i = 0; i < 3; i++)
		{
			MatchCollection marked = Regex.Matches(run.Shown(i + 1), @"ui_gotchaPlay_img_select(\d)");
			Assert.Single(marked);
			have[0] -= price[i];
			for (int k = 0; k < have.Length; k++) have[k] += prizes[int.Parse(marked[0].Groups[1].Value)][k];
			Assert.Contains("ui_userInfo0_txt_coin  \"" + have[0] + "\"", run.Shown(i + 1));
		}
		Assert.Equal(have, new[] { a.Coin, a.Candy, a.Heart, a.Powder, a.Inven(Account.EXTERIOR).Count(it => it.Item == 30000005) });
	}

	[Fact]
	public void FreeDraw_ShowsTheChefIcons_CostsNothing_ThenTooLittleCandyOpensTheNotEnoughPopup_SendingNothing()
	{
		Account a = GameRun.Account("Lucky", "dev-gotcha-free");
		a.FreeGotchaDay = 0;
		a.Candy = 4;
		GameRun.Run run = GameRun.Play("dev-gotcha-free", GameRun.LogIn + "show\n" + OpenDeck(1) + "show\n" + Play + "click ui_gotchaPlay_bt_play\nwait 2\nshow");
		Assert.Contains("ui_icon_chef", run.Shown(0));
		Assert.Contains("ui_gotcha_txt_free  \"1\"", run.Shown(1));
		Assert.Contains("ui_gotchaPlay_txt_price  \"Free\"", run.Shown(2));
		Assert.DoesNotContain("ui_icon_chef", run.Shown(3));
		Assert.Contains("ui_gotchaPlay_txt_price  \"8 candy\"", run.Shown(3));
		// The candy deck's prizes add at most 3 candy, so the next draw in a row (8) is out of reach.
		Assert.Contains("ui_systemPopup_txt_data  \"You need " + (8 - a.Candy) + " more candy.", run.Shown(4));
		Assert.Single(Regex.Matches(run.Log, "PK_MC_ACTION_GOTCHA Process"));
		Assert.True(a.Candy >= 4 && a.Coin >= 1000 && a.FreeGotcha() == 0);
	}
}
