using System.Text.RegularExpressions;
using Xunit;

/// <summary>The social window's tabs: a user's info (from a board photo, friends, visit, the owner's coop answer),
/// the options, the gift box and the messages.</summary>
public class TapsTests : System.IDisposable
{
	/// <summary>
	/// Opens the social window and then the board, and taps the first comment's photo, waiting
	/// between clicks so each window can load.
	/// </summary>
	const string BoardPhoto = "click ui_mainBt0_bt_social\nwait 2\nclick ui_socialBoard_bt_board\nwait 1\nclick ui_socialBoard_bt_img0\nwait 2\n";
	/// <summary>
	/// Taps the player's own photo to open their own info, which is where the gift and message tabs
	/// are reached from.
	/// </summary>
	const string MyInfo = "click ui_userInfo0_bt_photo\nwait 2\n";

	public TapsTests() { GameRun.Servers(); }
	public void Dispose() { GameRun.Servers(GameRun.PatchDir); }

	/// <summary>
	/// Adds each key to the other's list, so both sides see the friendship.
	/// </summary>
	static void Friends(StandInServer.Account a, StandInServer.Account b)
	{
		a.Friends.Add(b.UKey);
		b.Friends.Add(a.UKey);
	}

	/// <summary>A poster of one comment on the board, with an introduction and one friend.</summary>
	static StandInServer.Account Poster(string nick, string device)
	{
		StandInServer.Account a = GameRun.Account(nick, device);
		a.Introduce = "Come and eat";
		// This one friend entry is what the info window later shows as "Friends: 1".
		a.Friends.Add(1);
		// The comment goes into the shared World under its lock.
		lock (GameRun.World) GameRun.World.AddComment(a, "hello from " + nick, 1);
		return a;
	}

	[Fact]
	public void BoardPhoto_OpensThePostersInfo_VisitGoesToTheirHouse()
	{
		Poster("Chef", "dev-chef");
		GameRun.Account("Reader", "dev-reader");
		// Shown(0) is the poster's info before the visit. Shown(1) is taken after the visit, when
		// the house's user info names the poster and the social info window has closed.
		GameRun.Run run = GameRun.Play("dev-reader", GameRun.LogIn + BoardPhoto + "show\nclick ui_socialInfo_bt_visit\nwait 3\nshow");
		Assert.Contains("ui_socialInfo_txt_id  \"Chef\"", run.Shown(0));
		Assert.Contains("ui_socialInfo_txt_intro  \"Come and eat\"", run.Shown(0));
		Assert.Contains("ui_socialInfo_txt_friend  \"Friends: 1\"", run.Shown(0));
		Assert.Contains("ui_socialInfo_bt_add", run.Shown(0));
		Assert.DoesNotContain("ui_socialInfo_bt_intro", run.Shown(0));
		Assert.Contains("ui_userInfo1_txt_nick  \"Chef\"", run.Shown(1));
		Assert.DoesNotContain("ui_socialInfo", run.Shown(1));
	}

	[Fact]
	public void UserInfo_AddsTheUser_ThenRemovesThem_TheButtonsFollow()
	{
		StandInServer.Account other = Poster("Cook", "dev-cook");
		StandInServer.Account me = GameRun.Account("Adder", "dev-adder");
		// Adding the user updates the server's friend list, swaps the add button for remove, and
		// reloads the friend level list with one entry.
		GameRun.Run run = GameRun.Play("dev-adder", GameRun.LogIn + BoardPhoto + "click ui_socialInfo_bt_add\nwait 2\nshow\n");
		Assert.Contains(other.UKey, me.Friends);
		Assert.Contains("ui_socialInfo_bt_remove", run.Shown(0));
		Assert.DoesNotContain("ui_socialInfo_bt_add", run.Shown(0));
		Assert.Contains("PK_MC_LOAD_FRIEND_LEVEL_LIST Process() AnsCode: eSUCCESS, count: 1", run.Log);

		// A second run on the same device. Since me is that server account, its Friends list
		// reflects the removal.
		run = GameRun.Play("dev-adder", GameRun.LogIn + BoardPhoto + "click ui_socialInfo_bt_remove\nwait 2\nshow\n");
		Assert.DoesNotContain(other.UKey, me.Friends);
		Assert.Contains("ui_socialInfo_bt_add", run.Shown(0));
		Assert.Contains("PK_MC_LOAD_FRIEND_LEVEL_LIST Process() AnsCode: eSUCCESS, count: 0", run.Log);
	}

	[Fact]
	public void CoopRequest_TheOwnerOpensTheHelpersInfoFromTheBalloon_AndAccepts()
	{
		StandInServer.Account helper = GameRun.Account("Baker", "dev-baker");
		StandInServer.Account owner = GameRun.Account("Oven", "dev-oven");
		Friends(helper, owner);
		StandInServer.Placed oven = owner.ObjectsOf(StandInServer.Placed.COOP)[0];
		oven.BuildState = 2;
		oven.HarvestTime = StandInServer.Clock.Now() + 3600;
		oven.CoopUserKey = helper.UKey;
		oven.CoopState = 1;
		helper.CoopStates.Add(new StandInServer.CoopAtFriend { FriendKey = owner.UKey, ObjectKey = oven.UKey, Item = oven.Item, State = 1,
			FirstFailTime = StandInServer.Clock.Now() + 3600 });
		// Taps the new-coop balloon icon, shows, accepts, shows, closes and shows again, producing
		// Shown(0) to Shown(2). Accepting moves the object to state 2 and the helper's record to
		// 3, and the icon changes from coopNew to coopIng.
		GameRun.Run run = GameRun.Play("dev-oven", GameRun.LogIn + "click ui_icon_coopNew\nwait 2\nshow\nclick ui_socialInfo_bt_accept\nwait 2\nshow\nclick ui_social_bt_close\nwait 1\nshow");
		Assert.Contains("ui_socialInfo_txt_coop  \"Baker asked to help with your table.\"", run.Shown(0));
		Assert.Contains("ui_socialInfo_bt_accept", run.Shown(0));
		Assert.Equal(2, oven.CoopState);
		Assert.Equal(3, Assert.Single(helper.CoopStates).State);
		Assert.DoesNotContain("ui_socialInfo_bt_accept", run.Shown(1));
		Assert.Contains("ui_icon_coopIng", run.Shown(2));
		Assert.DoesNotContain("ui_icon_coopNew", run.Shown(2));
	}

	[Fact]
	public void Options_MusicAndASwitchTurnedOff_TheServerAndTheNextStartKeepThem()
	{
		StandInServer.Account me = GameRun.Account("Quiet", "dev-quiet");
		try
		{
			// Turns music and the first switch off, then checks the server's Options as well as
			// the button state.
			GameRun.Run run = GameRun.Play("dev-quiet", GameRun.LogIn + "click ui_mainBt0_bt_option\nwait 1\nclick ui_socialOption_bt_bgm\nclick ui_socialOption_bt_opt0\nwait 1\nshow");
			Assert.Contains("ui_socialOption_bt_bgm  [ ]", run.Shown(0));
			Assert.Equal(0, me.Options[0]);
			Assert.Equal(1, me.Options[1]);

			// A new run reloads the options, so these assertions show that the off states were
			// kept.
			run = GameRun.Play("dev-quiet", GameRun.LogIn + "click ui_mainBt0_bt_option\nwait 1\nshow");
			Assert.Contains("ui_socialOption_bt_bgm  [ ]", run.Shown(0));
			Assert.Contains("ui_socialOption_bt_opt0  [ ]", run.Shown(0));
			Assert.Contains("ui_socialOption_bt_opt1  [x]", run.Shown(0));
		}
		finally
		{
			// Restores and saves the default local options so that the switches turned off here do
			// not carry into later runs.
			Global.m_Option.SetDefault();
			SaveMgr.Save();
		}
	}

	[Fact]
	public void GiftBox_AGiftTakenGoesIntoTheInventory_TheInventoryButtonIsMarked()
	{
		StandInServer.Account me = GameRun.Account("Lucky", "dev-lucky");
		StandInServer.Account from = GameRun.Account("Giver2", "dev-giver2");
		// The gift goes into me.Gifts. Taking it with get0 empties that list, adds the pumpkin to
		// the EXTERIOR inventory, and marks the main inventory button.
		lock (GameRun.World) GameRun.World.SendGift(from, me, StandInServer.World.DECO_PUMPKIN, "For you");
		GameRun.Run run = GameRun.Play("dev-lucky", GameRun.LogIn + MyInfo + "click ui_socialInfo_bt_gift\nwait 2\nshow\n"
			+ "click ui_socialGift_bt_get0\nwait 2\nshow\nclick ui_social_bt_close\nwait 1\nshow");
		Assert.Contains("ui_socialGift_txt_id0  \"Giver2\"", run.Shown(0));
		Assert.Contains("ui_socialGift_txt_talk0  \"For you\"", run.Shown(0));
		Assert.Empty(me.Gifts);
		Assert.Contains(me.Inven(StandInServer.Account.EXTERIOR), it => it.Item == StandInServer.World.DECO_PUMPKIN);
		Assert.DoesNotContain("ui_socialGift_gift0", run.Shown(1));
		Assert.Contains("ui_mainBt0_img_gift", run.Shown(2));
	}

	[Fact]
	public void Messages_WrittenFromAFriendsInfo_ReadInTheirMessageBox()
	{
		StandInServer.Account me = GameRun.Account("Writer2", "dev-writer2");
		StandInServer.Account friend = GameRun.Account("Reader2", "dev-reader2");
		Friends(me, friend);
		// The writer taps the first friend in the friend bar, opens that friend's info, then types
		// and sends the message. It arrives in the friend's Letters.
		GameRun.Play("dev-writer2", GameRun.LogIn + "click ui_friend_bt_friend0\nwait 3\nclick ui_mainBt1_bt_info\nwait 2\n"
			+ "click ui_socialInfo_bt_message\ntype ui_socialMessage_bt_talk See you soon\nclick ui_socialMessage_bt_send\nwait 1");
		StandInServer.Letter letter = Assert.Single(friend.Letters);
		Assert.Equal("See you soon", letter.Message);

		// The reader opens the message tab from their own info. The new-mark is shown until read0
		// sets the letter's Confirm to 1.
		GameRun.Run run = GameRun.Play("dev-reader2", GameRun.LogIn + MyInfo + "click ui_socialInfo_bt_message\nwait 2\nshow\nclick ui_socialMsg_bt_read0\nwait 1\nshow");
		Assert.Contains("ui_socialMsg_txt_id0  \"Writer2\"", run.Shown(0));
		Assert.Contains("ui_socialMsg_txt_talk0  \"See you soon\"", run.Shown(0));
		Assert.Contains("ui_socialMsg_img_new0", run.Shown(0));
		Assert.Equal(1, letter.Confirm);
		Assert.DoesNotContain("ui_socialMsg_img_new0", run.Shown(1));
	}
}
