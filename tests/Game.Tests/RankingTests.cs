using System.Text.RegularExpressions;
using StandInServer;
using Xunit;

/// <summary>Guestbook and favour board, rankings and roses.</summary>
public class RankingTests : System.IDisposable
{
	static readonly D_string_common s_Strings = new D_string_common("string_common_en");

	public RankingTests() { GameRun.Servers(); }
	public void Dispose() { GameRun.Servers(GameRun.PatchDir); }

	/// <summary>The rank window's rows as "rank id value" lines, in order.</summary>
	static string Rows(string screen)
	{
		// Each match gives rank, id and value in screen order; with no rank rows the result is
		// empty.
		string rows = "";
		foreach (Match m in Regex.Matches(screen, "ui_rank_scroll_txt_rank  \"(\\d+)\"\\s+ui_rank_scroll_txt_id  \"(.*?)\"\\s+ui_rank_scroll_txt_value  \"(\\d+)\""))
			rows += m.Groups[1].Value + " " + m.Groups[2].Value + " " + m.Groups[3].Value + "\n";
		return rows;
	}

	[Fact]
	public void Rankings_RoseExpAndSocialPoint_OfAllAndOfFriends_PagesOfTen_MyOwnRank()
	{
		Account me = GameRun.Account("Ranker", "dev-ranker");
		Account[] top = new Account[12];
		// Twelve accounts with strictly falling roses and exp, so Top0 is first in both.
		for (int i = 0; i < top.Length; i++)
		{
			top[i] = GameRun.Account("Top" + i, "dev-top" + i);
			top[i].RoseCount = 2000000 - i;
			top[i].Exp = 3000000 - i;
		}
		// Ties Top5 at 1999995; Ranker, the older account, ranks 6 and Top5 ranks 7.
		me.RoseCount = top[5].RoseCount;
		// Below all twelve top accounts, so Ranker's exp rank is 13.
		me.Exp = 1000000;
		// Among Ranker and its two friends the social points are 9, 7 and 5.
		me.SocialPoint = 7;
		top[3].SocialPoint = 5;
		top[7].SocialPoint = 9;
		me.Friends.Add(top[3].UKey);
		me.Friends.Add(top[7].UKey);

		GameRun.Run run = GameRun.Play("dev-ranker", GameRun.LogIn + "click ui_mainBt0_bt_rank\nwait 1\nshow\nclick ui_rank_bt_up\nwait 1\nshow\n"
			+ "click ui_rank_bt_down\nwait 1\nshow\nclick ui_rank_bt_up\nwait 1\nclick ui_rank_bt_type1\nwait 1\nshow\n"
			+ "click ui_rank_bt_friend\nwait 1\nclick ui_rank_bt_type2\nwait 1\nshow\nclick ui_rank_bt_down\nwait 1\nshow");

		// Roses of all users, page 1: ranks 1-10; an equal count goes to the older account first.
		string page1 = Rows(run.Shown(0));
		Assert.StartsWith("1 Top0 2000000\n2 Top1 1999999\n", page1);
		Assert.Contains("6 Ranker 1999995\n7 Top5 1999995\n8 Top6 1999994\n", page1);
		// Counts the newline after each row, so this checks exactly ten rows.
		Assert.Equal(10, Regex.Matches(page1, "\n").Count);
		Assert.Contains("ui_rank_bt_type0  [x]", run.Shown(0));
		Assert.DoesNotContain("ui_rank_txt_myRank", run.Shown(0));
		// Paging up on the first page leaves the list as it was.
		Assert.Equal(page1, Rows(run.Shown(1)));
		// Page 2 goes on from rank 11; back up, then exp of all users with the player's own rank.
		Assert.StartsWith("11 Top9 1999991\n12 Top10 1999990\n13 Top11 1999989\n", Rows(run.Shown(2)));
		Assert.StartsWith("1 Top0 3000000\n", Rows(run.Shown(3)));
		Assert.Contains("ui_rank_txt_myRank  \"13\"", run.Shown(3));
		Assert.Contains("ui_rank_txt_myValue  \"1000000\"", run.Shown(3));
		// Social points among the player and its friends; no page past the last.
		Assert.Equal("1 Top7 9\n2 Ranker 7\n3 Top3 5\n", Rows(run.Shown(4)));
		Assert.Contains("ui_rank_bt_friend  [x]", run.Shown(4));
		// Paging down on the only page leaves the list as it was.
		Assert.Equal("1 Top7 9\n2 Ranker 7\n3 Top3 5\n", Rows(run.Shown(5)));
	}

	/// <summary>
	/// Opens the first friend slot and waits for that friend's shop to load.
	/// </summary>
	const string Visit = "click ui_friend_bt_friend0\nwait 8\n";
	const string OpenGuestBook = "click ui_mainBt1_bt_guestBook\nwait 1\n";

	/// <summary>An account on that device, a friend of the host.</summary>
	static Account Friend(string nick, string device, Account host)
	{
		Account a = GameRun.Account(nick, device);
		a.Friends.Add(host.UKey);
		host.Friends.Add(a.UKey);
		return a;
	}

	/// <summary>The guestbook window's rows as "id: text" lines, in order.</summary>
	static string Entries(string screen)
	{
		string rows = "";
		// Each slot's id, level and text labels carry the slot digit; the level is matched but not
		// kept.
		foreach (Match m in Regex.Matches(screen, "ui_guestBook_txt_id\\d  \"(.*?)\"\\s+ui_guestBook_txt_lvNum\\d  \".*?\"\\s+ui_guestBook_txt_talk\\d  \"(.*?)\""))
			rows += m.Groups[1].Value + ": " + m.Groups[2].Value + "\n";
		return rows;
	}

	[Fact]
	public void GuestBook_AVisitorWritesInIt_OthersReadIt_TheWriterDeletesIt()
	{
		Account host = GameRun.Account("Booker", "dev-booker");
		Friend("Scribe", "dev-scribe", host);
		Friend("Browser", "dev-browser", host);

		GameRun.Run run = GameRun.Play("dev-scribe", GameRun.LogIn + Visit + OpenGuestBook + "click ui_guestBook_bt_write\nwait 1\n"
			+ "type ui_socialMessage_bt_talk Hello from me\nclick ui_socialMessage_bt_send\nwait 1\nshow");
		Assert.Equal("Scribe: Hello from me\n", Entries(run.Shown()));
		Assert.Contains("ui_guestBook_bt_del0", run.Shown());
		// The server keeps the entry on the host's guestbook.
		Assert.Equal("Hello from me", host.GuestBook[0].Message);

		run = GameRun.Play("dev-browser", GameRun.LogIn + Visit + OpenGuestBook + "show");
		Assert.Equal("Scribe: Hello from me\n", Entries(run.Shown()));
		// The level cell is string 70000004 followed by the writer's level, 1.
		Assert.Contains("ui_guestBook_txt_lvNum0  \"" + s_Strings.GetName(70000004) + "1\"", run.Shown());
		// Only the writer gets a delete button.
		Assert.DoesNotContain("ui_guestBook_bt_del0", run.Shown());

		run = GameRun.Play("dev-scribe", GameRun.LogIn + Visit + OpenGuestBook + "click ui_guestBook_bt_del0\nwait 1\nshow");
		Assert.Equal("", Entries(run.Shown()));
		Assert.Empty(host.GuestBook);
	}

	[Fact]
	public void GuestBook_FiveAPage_NoPageBeforeTheFirstOrPastTheLast_DeletingTheLastEntryOfAPageGoesBack()
	{
		Account host = GameRun.Account("Leafed", "dev-leafed");
		Account me = Friend("Flipper", "dev-flipper", host);
		// Written oldest first; the board lists the newest first, five to a page.
		for (int i = 1; i <= 6; i++) GameRun.World.Write(host.GuestBook, me, "note " + i);

		GameRun.Run run = GameRun.Play("dev-flipper", GameRun.LogIn + Visit + OpenGuestBook + "show\nclick ui_guestBook_bt_up\nwait 1\nshow\n"
			+ "click ui_guestBook_bt_down\nwait 1\nshow\nclick ui_guestBook_bt_down\nwait 1\nshow\nclick ui_guestBook_bt_del0\nwait 1\nshow");
		string page1 = "Flipper: note 6\nFlipper: note 5\nFlipper: note 4\nFlipper: note 3\nFlipper: note 2\n";
		Assert.Equal(page1, Entries(run.Shown(0)));
		// Paging up on page 1 changes nothing.
		Assert.Equal(page1, Entries(run.Shown(1)));
		Assert.Equal("Flipper: note 1\n", Entries(run.Shown(2)));
		// Paging down past page 2, which holds only note 1, changes nothing.
		Assert.Equal("Flipper: note 1\n", Entries(run.Shown(3)));
		// Deleting the only entry on page 2 returns to page 1.
		Assert.Equal(page1, Entries(run.Shown(4)));
		Assert.Equal(5, host.GuestBook.Count);
	}

	[Fact]
	public void Roses_TheFreeRoseOnceADay_ThenBoughtAtTheTablePrice_TooLittleIsRefused_TheFavourBoardListsThem()
	{
		Account host = GameRun.Account("Rosy", "dev-rosy");
		Account me = Friend("Giver", "dev-giver", host);

		GameRun.Run run = GameRun.Play("dev-giver", GameRun.LogIn + Visit + "click ui_mainBt1_bt_rose\nwait 1\nshow\nclick ui_rosePopup_bt_ok\nwait 1\nshow\n"
			+ "click ui_mainBt1_bt_rose\nwait 1\nshow\nclick ui_roseGive_scroll_bt_give\nwait 1\nshow");
		Assert.Contains("ui_rosePopup_txt_id  \"Rosy\"", run.Shown(0));
		// The first rose of the day is the free one, with count 1.
		Assert.Contains("ui_rosePopup_txt_count  \"1\"", run.Shown(0));
		Assert.Contains("ui_userInfo1_txt_rose  \"1\"", run.Shown(1));
		// With the free rose used, the second opening shows the price list instead of the
		// free-rose popup.
		Assert.DoesNotContain("ui_rosePopup_txt_id", run.Shown(2));
		// Prices in list order: 500, 5, 10.
		Assert.Matches("ui_roseGive_scroll_txt_price  \"500\"(.*\\n)+.*ui_roseGive_scroll_txt_price  \"5\"(.*\\n)+.*ui_roseGive_scroll_txt_price  \"10\"", run.Shown(2));
		// A click reaches the last entry, priced 10, which is refused with message 70000486.
		Assert.Contains("\"" + string.Format(s_Strings.GetName(70000486), 10) + "\"", run.Shown(3));
		Assert.Equal(1, host.RoseCount);
		Assert.Equal(1, me.RoseSendAble);

		// With 12 hearts the 10-heart rose can be bought, leaving 2.
		me.Heart = 12;
		run = GameRun.Play("dev-giver", GameRun.LogIn + Visit + "click ui_mainBt1_bt_rose\nwait 1\nclick ui_roseGive_scroll_bt_give\nwait 1\nshow\n"
			+ OpenGuestBook + "click ui_guestBook_bt_tab1\nwait 1\nshow");
		Assert.Contains("ui_userInfo1_txt_rose  \"2\"", run.Shown(0));
		Assert.Equal(2, host.RoseCount);
		Assert.Equal(2, me.Heart);
		// The favour tab lists both roses, and it has no write button.
		Assert.Equal("Giver: 1 rose\nGiver: 1 rose\n", Entries(run.Shown(1)));
		Assert.DoesNotContain("ui_guestBook_bt_write", run.Shown(1));

		// A day later (the servers' clock follows the player's) the free rose is there again.
		GameRun.Play("dev-giver", "wait 86400");
		run = GameRun.Play("dev-giver", GameRun.LogIn + Visit + "click ui_mainBt1_bt_rose\nwait 1\nshow");
		Assert.Contains("ui_rosePopup_txt_id  \"Rosy\"", run.Shown());
	}

	[Fact]
	public void RoseRankingReward_ShowsTheRankTheRosesAndTheRewardOfItsBand()
	{
		GameRun.Account("Rewarded", "dev-rewarded");
		GameRun.Run run = GameRun.Play("dev-rewarded", GameRun.LogIn + "click Post_Rose\nwait 1\nshow\nclick ui_rewardRank_bt_ok\nwait 1\nshow");
		Assert.Contains("ui_rewardRank_txt_rank  \"3\"", run.Shown(0));
		Assert.Contains("ui_rewardRank_txt_rose  \"100\"", run.Shown(0));
		Assert.Contains("ui_rewardRank_img_reward  <ui_rewardRank_img_reward2>", run.Shown(0));
		Assert.Contains("ui_rewardRank_txt_reward  \"20\"", run.Shown(0));
		Assert.DoesNotContain("ui_rewardRank_txt_rank", run.Shown(1));
		// After OK, string 70000798 is shown.
		Assert.Contains("\"" + s_Strings.GetName(70000798) + "\"", run.Shown(1));
	}
}
