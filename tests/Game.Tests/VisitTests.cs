using System.Text.RegularExpressions;
using Xunit;

/// <summary>Visiting a friend's house: the visit and going home, heart balloons, coop requests and their ends.</summary>
public class VisitTests : System.IDisposable
{
	/// <summary>
	/// English common string table, used to build the expected text of the coop reject popup from
	/// its format string.
	/// </summary>
	static readonly D_string_common s_Strings = new D_string_common("string_common_en");
	/// <summary>
	/// Script fragment that opens the first friend slot and waits for the friend's house to load.
	/// </summary>
	const string VisitFriend0 = "click ui_friend_bt_friend0\nwait 3\n";

	/// <summary>
	/// xUnit makes a new instance for each test, so this constructor and Dispose wrap every test.
	/// </summary>
	public VisitTests() { GameRun.Servers(); }
	public void Dispose() { GameRun.Servers(GameRun.PatchDir); }

	/// <summary>Two accounts that added each other (buddies).</summary>
	static void Friends(StandInServer.Account a, StandInServer.Account b)
	{
		a.Friends.Add(b.UKey);
		b.Friends.Add(a.UKey);
	}

	/// <summary>
	/// The second argument is a regex pattern, so a trailing double space narrows a match:
	/// "ui_icon_heart  " does not count "ui_icon_heart_friend" lines.
	/// </summary>
	static int Count(string screen, string what) { return Regex.Matches(screen, what).Count; }

	static long Now() { return StandInServer.Clock.Now(); }

	/// <summary>The account's oven, producing for an hour more.</summary>
	static StandInServer.Placed ProducingOven(StandInServer.Account a)
	{
		// Takes the first COOP object the account owns and fails if there is none.
		StandInServer.Placed oven = a.ObjectsOf(StandInServer.Placed.COOP)[0];
		oven.BuildState = 2;
		// Sets the harvest an hour ahead so the oven is still producing during the visit.
		oven.HarvestTime = Now() + 3600;
		return oven;
	}

	[Fact]
	public void Visit_LoadsTheFriendsShopWithTheVisitPanels_HomeReloadsMine()
	{
		StandInServer.Account me = GameRun.Account("Guest1", "dev-guest1");
		StandInServer.Account host = GameRun.Account("Host1", "dev-host1");
		Friends(me, host);
		host.Place(StandInServer.Placed.NORMAL, 30000005, 66, 75);
		GameRun.Run run = GameRun.Play("dev-guest1", GameRun.LogIn + VisitFriend0 + "show\nclick ui_mainBt1_bt_home\nwait 3\nshow");
		// The first show is in the host's house: the host's nick, the home button, the placed item
		// 30000005 and an Other house type.
		Assert.Contains("ui_userInfo1_txt_nick  \"Host1\"", run.Shown(0));
		Assert.Contains("ui_mainBt1_bt_home  [button]", run.Shown(0));
		Assert.Contains("  30000005", run.Shown(0));
		Assert.Contains("HouseType  =Other", run.Shown(0));
		// After going home the own nick is back and the host's item and the visit-only buttons are
		// gone.
		Assert.Contains("ui_userInfo0_txt_nick  \"Guest1\"", run.Shown(1));
		Assert.DoesNotContain("  30000005", run.Shown(1));
		Assert.DoesNotContain("ui_mainBt1", run.Shown(1));
	}

	[Fact]
	public void Hearts_GivenOnBalloonsInAFriendsHouse_AreCollectedAtHomeByTheFriend()
	{
		StandInServer.Account me = GameRun.Account("Giver", "dev-giver");
		StandInServer.Account host = GameRun.Account("Taker", "dev-taker");
		Friends(me, host);
		GameRun.Run run = GameRun.Play("dev-giver", GameRun.LogIn + VisitFriend0 + "show\nclick ui_icon_heart_friend\nwait 1\nclick ui_icon_heart_friend\nwait 3\nshow");
		// Three balloons before any click; two clicks leave one balloon and drop the shown heart
		// count from 3 to 1.
		Assert.Equal(3, Count(run.Shown(0), "ui_icon_heart_friend"));
		Assert.Contains("ui_userInfo1_txt_heart  \"3\"", run.Shown(0));
		Assert.Equal(1, Count(run.Shown(1), "ui_icon_heart_friend"));
		Assert.Contains("ui_userInfo1_txt_heart  \"1\"", run.Shown(1));
		// Each click gives one heart and leaves one in the host's LeftHearts for collection.
		Assert.Equal(2, me.Heart);
		Assert.Equal(2, host.LeftHearts.Count);

		// The host collects one of the two left hearts, so one balloon and one stored heart
		// remain.
		run = GameRun.Play("dev-taker", GameRun.LogIn + "show\nclick ui_icon_heart\nwait 3\nshow");
		Assert.Equal(2, Count(run.Shown(0), "ui_icon_heart  "));
		Assert.Equal(1, Count(run.Shown(1), "ui_icon_heart  "));
		Assert.Contains("ui_userInfo0_txt_heart  \"1\"", run.Shown(1));
		Assert.Single(host.LeftHearts);
	}

	[Fact]
	public void Hearts_AUserVisitedFromTheBoardAndAddedInTheHouse_TakesAHeartAtOnce()
	{
		StandInServer.Account me = GameRun.Account("Stranger", "dev-stranger");
		StandInServer.Account host = GameRun.Account("Poster2", "dev-poster2");
		lock (GameRun.World) GameRun.World.AddComment(host, "hello", 1);
		GameRun.Run run = GameRun.Play("dev-stranger", GameRun.LogIn + "click ui_mainBt0_bt_social\nwait 2\nclick ui_socialBoard_bt_img0\nwait 1\n"
			+ "click ui_socialInfo_bt_visit\nwait 3\nshow\nclick ui_userInfo1_bt_photo\nwait 1\nclick ui_socialInfo_bt_add\nwait 1\nclick ui_social_bt_close\nwait 1\n"
			+ "show\nclick ui_icon_heart_friend\nwait 3\nshow");
		// Before the add there are no balloons, because the two accounts are not friends yet.
		Assert.Equal(0, Count(run.Shown(0), "ui_icon_heart_friend"));
		// Adding the host from its photo's info panel makes three balloons appear at once, and one
		// click leaves two.
		Assert.Equal(3, Count(run.Shown(1), "ui_icon_heart_friend"));
		Assert.Equal(2, Count(run.Shown(2), "ui_icon_heart_friend"));
		Assert.Equal(1, me.Heart);
		Assert.Single(host.LeftHearts);
	}

	[Fact]
	public void Balloons_ThreeADayAFriend_HeartsGivenEarlierTodayAreNotOfferedAgain()
	{
		StandInServer.Account me = GameRun.Account("Counter", "dev-counter");
		StandInServer.Account host = GameRun.Account("Counted", "dev-counted");
		Friends(me, host);
		// Two hearts already counted today leave one balloon of the daily three.
		me.CountHeartGiven(host.UKey);
		me.CountHeartGiven(host.UKey);
		GameRun.Run run = GameRun.Play("dev-counter", GameRun.LogIn + VisitFriend0 + "show\nclick ui_icon_heart_friend\nwait 3\nshow");
		Assert.Equal(1, Count(run.Shown(0), "ui_icon_heart_friend"));
		Assert.Contains("ui_userInfo1_txt_heart  \"1\"", run.Shown(0));
		Assert.Equal(0, Count(run.Shown(1), "ui_icon_heart_friend"));
		// The click brings the count for this friend to three, so no balloon remains.
		Assert.Equal(3, me.HeartsGivenTo(host.UKey));
		Assert.Equal(1, me.Heart);
	}

	[Fact]
	public void Coop_AskedOnAFriendsProducingTable_TheOwnerSeesTheRequestAtHome()
	{
		StandInServer.Account me = GameRun.Account("Helper", "dev-helper");
		StandInServer.Account host = GameRun.Account("Owner", "dev-owner");
		Friends(me, host);
		StandInServer.Placed oven = ProducingOven(host);
		// The three shows capture the coop balloon, the coop buy panel with the owner's name, and
		// the table after the request.
		GameRun.Run run = GameRun.Play("dev-helper", GameRun.LogIn + VisitFriend0 + "show\nclick ui_icon_coop\nwait 1\nshow\nclick ui_coopBuy_bt_coop\nwait 1\nshow");
		Assert.Contains("ui_icon_coop  <balloon_icon_coop>", run.Shown(0));
		Assert.Contains("ui_coopBuy_txt_state  \"Owner\"", run.Shown(1));
		Assert.Contains("ui_icon_coopIng", run.Shown(2));
		Assert.DoesNotContain("ui_icon_coop  ", run.Shown(2));
		// The request marks the oven with the helper's key and CoopState 1, and adds one entry to
		// the helper's CoopStates.
		Assert.Equal(me.UKey, oven.CoopUserKey);
		Assert.Equal(1, oven.CoopState);
		Assert.Single(me.CoopStates);

		// The owner's next load shows the new-request icon.
		run = GameRun.Play("dev-owner", GameRun.LogIn + "show");
		Assert.Contains("ui_icon_coopNew", run.Shown());
	}

	[Fact]
	public void Coop_ARequestNotAcceptedInADay_IsRejected_TheNextLoadShowsTheRejectPopupOnce()
	{
		StandInServer.Account me = GameRun.Account("Waiter", "dev-waiter");
		StandInServer.Account host = GameRun.Account("Busy", "dev-busy");
		Friends(me, host);
		StandInServer.Placed oven = ProducingOven(host);
		oven.CoopUserKey = me.UKey;
		oven.CoopState = 1;
		// Pending request whose FirstFailTime is one second in the past, so the deadline has
		// already passed.
		me.CoopStates.Add(new StandInServer.CoopAtFriend { FriendKey = host.UKey, ObjectKey = oven.UKey, Item = oven.Item, State = 1, FirstFailTime = Now() - 1 });
		// Logging in alone resolves the expired request: the helper's entry moves to FinishedCoops
		// with State 2 and the oven's coop key is cleared.
		GameRun.Play("dev-waiter", GameRun.LogIn);
		Assert.Empty(me.CoopStates);
		Assert.Equal(0, oven.CoopUserKey);
		Assert.Equal(2, Assert.Single(me.FinishedCoops).State);

		GameRun.Run run = GameRun.Play("dev-waiter", GameRun.LogIn + "show\nclick ui_socialPopup_bt_ok\nwait 1\nshow");
		// The reject popup text is string 70000022 formatted with the owner's name, and pressing
		// OK clears FinishedCoops.
		Assert.Contains("ui_socialPopup_txt_middle  \"" + string.Format(s_Strings.GetName(70000022), "Busy") + "\"", run.Shown(0));
		Assert.DoesNotContain("ui_socialPopup", run.Shown(1));
		Assert.Empty(me.FinishedCoops);
	}

	[Fact]
	public void Coop_TheOwnerHarvestsAnAcceptedCoop_EachGetsItsShare_TheHelperSeesTheFinishPopupAtHome()
	{
		StandInServer.Account me = GameRun.Account("Partner", "dev-partner");
		StandInServer.Account host = GameRun.Account("Cook", "dev-cook");
		Friends(me, host);
		StandInServer.Placed oven = ProducingOven(host);
		// A harvest time of now makes the oven ready to harvest as soon as the owner logs in.
		oven.HarvestTime = Now();
		oven.CoopUserKey = me.UKey;
		oven.CoopState = 2;
		me.CoopStates.Add(new StandInServer.CoopAtFriend { FriendKey = host.UKey, ObjectKey = oven.UKey, Item = oven.Item, State = 3, SecondFailTime = Now() + 3600 });
		// The owner clicks object 30000006 to harvest; afterwards the owner has 1025 coins and 4
		// exp, and the helper's finished entry has State 4.
		GameRun.Play("dev-cook", GameRun.LogIn + "click 30000006\nwait 5");
		Assert.Equal(1025, host.Coin);
		Assert.Equal(4, host.Exp);
		Assert.Equal(4, Assert.Single(me.FinishedCoops).State);

		GameRun.Run run = GameRun.Play("dev-partner", GameRun.LogIn + "show\nclick ui_socialPopup_bt_ok\nwait 1\nshow");
		// The helper's finish popup shows the owner's name and the values 10 and 2, the coin
		// display reads 1010, and exp is 2.
		Assert.Contains("ui_socialPopup_txt_title  \"Cook\"", run.Shown(0));
		Assert.Contains("ui_socialPopup_txt_stateBack0  \"10\"", run.Shown(0));
		Assert.Contains("ui_socialPopup_txt_stateBack1  \"2\"", run.Shown(0));
		Assert.Contains("ui_userInfo0_txt_coin  \"1010\"", run.Shown(0));
		Assert.DoesNotContain("ui_socialPopup", run.Shown(1));
		Assert.Equal(2, me.Exp);
		Assert.Empty(me.FinishedCoops);
	}
}
