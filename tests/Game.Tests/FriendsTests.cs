/*
 * Drives the player program through the social window against the in-process servers, then checks
 * what each `show` printed, the game log and the accounts on the server. Each test builds its
 * accounts in GameRun.World under its lock and then starts one player run. Linked accounts also
 * pass a comma-separated list of friend devices. The test picks printed screens by index with
 * Shown. Helpers build command fragments for navigation and search, and regex fragments for rows
 * and labels, so the assertions match the exact `show` layout. The constructor starts the servers
 * if they are down, and Dispose starts them anew on the default patch folder with their clock back
 * at real time.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Friends and the message board: the social window, the add-friend tabs, search, comments.</summary>
public class FriendsTests : System.IDisposable
{
	/// <summary>
	/// The English common-string table; expected labels are read from it, so the assertions follow
	/// the table's text rather than fixed wording.
	/// </summary>
	static readonly D_string_common s_Strings = new D_string_common("string_common_en");
	/// <summary>
	/// Opens the social window and then its second bottom button, where the add-friend tabs are;
	/// each wait lets the window load before the next click.
	/// </summary>
	const string ToAddFriend = "click ui_mainBt0_bt_social\nwait 2\nclick ui_social_bt_under2\nwait 1\n";
	/// <summary>
	/// From the title: two touches, the Facebook account button, one more touch, then ten seconds
	/// so the login and its friend exchanges can finish before the next command.
	/// </summary>
	const string FacebookLogIn = "wait 5\nclick ui_touchTo_bt_touchTo\nwait 2\nclick ui_touchTo_bt_touchTo\nwait 2\nclick ui_account_facebook\nwait 2\nclick ui_touchTo_bt_touchTo\nwait 10\n";
	/// <summary>
	/// Adds a click on the second top tab, the come-back list in the tests that use it, with three
	/// seconds for its rows to arrive.
	/// </summary>
	const string ToComeBack = ToAddFriend + "click ui_socialFind_bt_topBt2\nwait 3\n";

	public FriendsTests() { GameRun.Servers(); }
	public void Dispose() { GameRun.Servers(GameRun.PatchDir); }

	/// <summary>
	/// Renders a string the way `show` prints a label: in quotes, with each newline written as
	/// backslash-n, so it can be compared with the printed screen.
	/// </summary>
	static string Label(int id) { return "\"" + s_Strings.GetName(id).Replace("\n", "\\n") + "\""; }

	/// <summary>
	/// Each call ends in `show`, so every search adds exactly one printed screen and Shown indices
	/// count searches.
	/// </summary>
	static string Search(string text) { return "type ui_socialFind_bt_searchText " + text + "\nclick ui_socialFind_bt_search\nwait 1\nshow\n"; }

	/// <summary>
	/// The scroll container name is printed once per result row, so counting it gives the rows; a
	/// screen without the list gives 0.
	/// </summary>
	static int Rows(string screen) { return Regex.Matches(screen, "ui_socialFind_scroll_con").Count; }

	/// <summary>A Google-linked account on that device, past the tutorial.</summary>
	static StandInServer.Account GoogleAccount(string nick, string device)
	{
		// Points the plugin at the given device only long enough to read the key a player on that
		// device would sign in with, then restores it. This makes the account's key match the one
		// the player sends.
		string before = PhonePlugin.DeviceId;
		PhonePlugin.DeviceId = device;
		PhonePlugin.GP_Login();
		string key = PhonePlugin.GP_GetMyUkey();
		PhonePlugin.GP_Logout();
		PhonePlugin.DeviceId = before;
		// The servers run in this process, so World is only changed under its lock.
		lock (GameRun.World)
		{
			// TutorialFlag 0 lets the login go straight past the tutorial.
			StandInServer.Account a = GameRun.World.Create(nick, 0, 0, new StandInServer.SignIn { Lca = 3, Uuid = device, GpKey = key });
			a.TutorialFlag = 0;
			return a;
		}
	}

	/// <summary>A Facebook-linked account on that device, past the tutorial, that last played that many days ago.</summary>
	static StandInServer.Account FacebookAccount(string nick, string device, int daysAgo = 0)
	{
		// Same pattern as GoogleAccount, reading the numeric key that this device's Facebook login
		// reports.
		string before = PhonePlugin.DeviceId;
		PhonePlugin.DeviceId = device;
		PhonePlugin.FB_Login();
		long key = PhonePlugin.FB_GetMyUkey();
		PhonePlugin.FB_Logout();
		PhonePlugin.DeviceId = before;
		lock (GameRun.World)
		{
			StandInServer.Account a = GameRun.World.Create(nick, 0, 0, new StandInServer.SignIn { Lca = 2, Uuid = device, FbKey = key });
			a.TutorialFlag = 0;
			// Marks today's daily rewards as taken, as GameRun.Account does for guests.
			a.TodaysEventsTaken();
			// LastPlayed is in seconds on the server clock; daysAgo 3 gives Now minus 259200. In
			// these tests 0 or 1 day counts as awake and 2 or more as sleeping.
			a.LastPlayed = StandInServer.Clock.Now() - daysAgo * 86400L;
			return a;
		}
	}

	/// <summary>A row of that nick whose button says that text.</summary>
	static string Row(string nick, int label)
	{
		// Matches the id line with the nick, any single line, then the indented sub-button label,
		// so the label must be exactly two lines below the nick. The label is escaped for regex;
		// the nick is not, so nicks used here are letters and digits only.
		return "ui_socialFind_scroll_txt_id  \"" + nick + "\"\n[^\n]*\n *ui_socialFind_scroll_txt_sub  " + Regex.Escape(Label(label));
	}

	[Fact]
	public void InviteTab_ListsThePhonesFriends()
	{
		// Neither pal device has an account on the server, yet both rows appear in the invite tab.
		FacebookAccount("Host", "dev-host");
		GameRun.Run run = GameRun.Play("dev-host", FacebookLogIn + ToAddFriend + "show", "", "dev-pal1,dev-pal2");
		Assert.Equal(2, Rows(run.Shown()));
		Assert.Contains("ui_socialFind_scroll_txt_id  \"dev-pal1\"", run.Shown());
		Assert.Contains("ui_socialFind_scroll_txt_id  \"dev-pal2\"", run.Shown());
	}

	[Fact]
	public void FacebookLogin_TheExchangeCountsTheFriendsWhoPlay_TenARequest()
	{
		FacebookAccount("Host", "dev-host");
		FacebookAccount("Asleep", "dev-f0", 3);
		FacebookAccount("Awake", "dev-f10");
		// Eleven devices, dev-f0 to dev-f10, of which only dev-f0 (asleep 3 days) and dev-f10
		// (awake) have accounts.
		string friends = string.Join(",", Enumerable.Range(0, 11).Select(i => "dev-f" + i));
		GameRun.Run run = GameRun.Play("dev-host", FacebookLogIn + "show", "", friends);
		// Two exchanges in order: the first carries ten friends, including Asleep, and reports
		// Count 0. The second carries the eleventh alone, Awake, and reports Count 1.
		Assert.Matches("(?s)FRIEND_STATE \\+ byCount = 10\n.*Count : 0 \n.*FRIEND_STATE \\+ byCount = 1\n.*Count : 1 \n", run.Log);
		Assert.Contains("ui_mainBt0_bt_social", run.Shown());
	}

	[Fact]
	public void ComeBackTab_ListsTheSleepingFriendsOnce_EightAPage_InvitedOnesGreyed()
	{
		StandInServer.Account host = FacebookAccount("Host", "dev-host");
		FacebookAccount("Awake", "dev-awake", 1);
		// Sleeper i last played 2 + i days ago, so all nine, from 2 to 10 days, are sleeping.
		for (int i = 0; i < 9; i++) FacebookAccount("Sleeper" + i, "dev-s" + i, 2 + i);
		// Sleeper0 starts out already invited because its key is in the host's SleepInvites.
		lock (GameRun.World) host.SleepInvites.Add(GameRun.World.ByNick("Sleeper0").FbKey);
		string friends = "dev-awake," + string.Join(",", Enumerable.Range(0, 9).Select(i => "dev-s" + i));
		// Shown again while it loads: the load goes on, its rows come once.
		GameRun.Run run = GameRun.Play("dev-host", FacebookLogIn + ToAddFriend + "click ui_socialFind_bt_topBt2\nwait 1\nclick ui_socialFind_bt_topBt1\n"
			+ "click ui_socialFind_bt_topBt2\nwait 3\nshow\nclick ui_socialFind_bt_down\nwait 1\nshow", "", friends);
		// The first page shows eight of the nine sleepers; Awake, at one day, is left out.
		Assert.Equal(8, Rows(run.Shown(0)));
		Assert.DoesNotContain("Awake", run.Shown(0));
		// Sleeper0, the invited one, carries label 70000567, while the uninvited Sleeper7 carries
		// 70000566.
		Assert.Matches(Row("Sleeper0", 70000567), run.Shown(0));
		Assert.Matches(Row("Sleeper7", 70000566), run.Shown(0));
		// One row on the second page makes nine in all, so switching tabs during the load did not
		// add the rows twice.
		Assert.Equal(1, Rows(run.Shown(1)));
		Assert.Contains("\"Sleeper8\"", run.Shown(1));
	}

	[Fact]
	public void ComeBackInvite_ReachesTheServer_TheRowStaysInvited()
	{
		StandInServer.Account host = FacebookAccount("Host", "dev-host");
		StandInServer.Account napper = FacebookAccount("Napper", "dev-nap", 5);
		// Presses the only row's button, confirms the popup, then leaves the tab and comes back so
		// the list is loaded again from the server.
		GameRun.Run run = GameRun.Play("dev-host", FacebookLogIn + ToComeBack + "show\nclick ui_socialFind_scroll_bt_sub\nwait 1\nclick ui_textBoxPopup_bt_ok\nwait 1\n"
			+ "click ui_socialFind_bt_topBt1\nwait 1\nclick ui_socialFind_bt_topBt2\nwait 1\nshow", "", "dev-nap");
		Assert.Matches(Row("Napper", 70000566), run.Shown(0));
		// After the reload the row carries the invited label that Sleeper0 had in the test above.
		Assert.Matches(Row("Napper", 70000567), run.Shown(1));
		// The invite reached the server exactly once, as Napper's key.
		lock (GameRun.World) Assert.Equal(new[] { napper.FbKey }, host.SleepInvites);
	}

	[Fact]
	public void SocialWindow_OpensOnTheBoard_TheAddFriendTabs_RandomComeBackAndGameRequest_NoFriendsListsNothing()
	{
		// The Google-linked account has no phone friends; Stranger is a plain guest the random
		// list can offer.
		GoogleAccount("Linked", "dev-linked");
		GameRun.Account("Stranger", "dev-stranger");
		// Shows, in order: 0 is the social window, 1 is the first add-friend tab, 2 is after top
		// tab 1, and 3 is after top tab 2. Top tab 4 is clicked last with no show, so only the log
		// shows its effect.
		GameRun.Run run = GameRun.Play("dev-linked", "wait 5\nclick ui_touchTo_bt_touchTo\nwait 2\nclick ui_touchTo_bt_touchTo\nwait 2\nclick ui_account_google\nwait 2\nclick ui_touchTo_bt_touchTo\nwait 8\n"
			+ "click ui_mainBt0_bt_social\nwait 2\nshow\nclick ui_social_bt_under2\nwait 1\nshow\nclick ui_socialFind_bt_topBt1\nwait 1\nshow\n"
			+ "click ui_socialFind_bt_topBt2\nwait 2\nshow\nclick ui_socialFind_bt_topBt4\nwait 1");
		Assert.Contains("ui_socialBoard_bt_board_en  [x]", run.Shown(0));
		// With no phone friends the first add-friend tab has no rows.
		Assert.Equal(0, Rows(run.Shown(1)));
		Assert.Contains("ui_socialFind_scroll_txt_id  \"Stranger\"", run.Shown(2));
		Assert.Contains("ui_socialFind_txt_topBt4", run.Shown(2));
		Assert.Contains("ui_socialFind_list2", run.Shown(3));
		// The come-back list is present but empty, with no loading mark and no search field.
		Assert.Equal(0, Rows(run.Shown(3)));
		Assert.DoesNotContain("ui_loading_server", run.Shown(3));
		Assert.DoesNotContain("ui_socialFind_bt_searchText", run.Shown(3));
		Assert.Contains("PhonePlugin: GP_RequestGame", run.Log);
	}

	[Fact]
	public void Search_ListsUsersByPartOfTheirId_AddsOne_ShortOrUnknownIdsAreSaidSo()
	{
		StandInServer.Account me = GameRun.Account("Seeker", "dev-seeker");
		StandInServer.Account other = GameRun.Account("Friendly", "dev-friendly");
		// Shows, in order: 0 is the search for "rien", 1 is after adding that row, 2 is the
		// one-letter search, and 3 is the search for "zzz".
		GameRun.Run run = GameRun.Play("dev-seeker", GameRun.LogIn + ToAddFriend + "click ui_socialFind_bt_topBt3\nwait 1\n"
			+ Search("rien") + "click ui_socialFind_scroll_bt_sub\nwait 1\nshow\n" + Search("F") + Search("zzz"));
		Assert.Contains("ui_socialFind_scroll_txt_id  \"Friendly\"", run.Shown(0));
		Assert.Equal(1, Rows(run.Shown(0)));
		// The added row's button turns disabled and shows the same label id that invited come-back
		// rows carry.
		Assert.Contains("[disabled]  [button]\n                ui_socialFind_scroll_txt_sub  " + Label(70000567), run.Shown(1));
		// The add is stored on the server, not only on screen.
		Assert.Contains(other.UKey, me.Friends);
		Assert.Contains("[input: " + s_Strings.GetName(70000145) + "]", run.Shown(2));
		Assert.Contains("[input: " + s_Strings.GetName(70000136) + "]", run.Shown(3));
		// Only "rien" and "zzz" reach the server; the one-letter search is answered on screen
		// without a request.
		Assert.Equal(2, Regex.Matches(run.Log, "PK_CM_SEARCH_FRIEND_ID Process").Count);
	}

	[Fact]
	public void Search_PagesOfEight_TheFinishFlagEndsTheLoadingAndThePaging()
	{
		GameRun.Account("Paging", "dev-paging");
		// Nine nicks contain "Pager"; "Paging" does not, so the searcher itself is never a result.
		for (int i = 0; i < 9; i++) GameRun.Account("Pager" + i, "dev-pager" + i);
		// Shows, in order: 0 is page 1, 1 is page 2 after the first down, and 2 is after a second
		// down and then an up.
		GameRun.Run run = GameRun.Play("dev-paging", GameRun.LogIn + ToAddFriend + "click ui_socialFind_bt_topBt3\nwait 1\n"
			+ Search("Pager") + "click ui_socialFind_bt_down\nwait 1\nshow\nclick ui_socialFind_bt_down\nwait 1\nclick ui_socialFind_bt_up\nwait 1\nshow");
		// Nine matches in pages of eight give eight rows and then one.
		Assert.Equal(8, Rows(run.Shown(0)));
		Assert.Equal(1, Rows(run.Shown(1)));
		Assert.Contains("Pager8", run.Shown(1));
		// The second page carries the finish flag, so no loading mark stays up.
		Assert.DoesNotContain("ui_loading_server", run.Shown(1));
		Assert.Equal(8, Rows(run.Shown(2)));
		// The whole run sends three search requests to the server.
		Assert.Equal(3, Regex.Matches(run.Log, "PK_CM_SEARCH_FRIEND_ID Process").Count);
	}

	[Fact]
	public void Board_PagesOfFive_WriteReadsBackOnPage1_TheLanguageFilter_APhotoOpensThePoster()
	{
		StandInServer.Account poster = GameRun.Account("Poster", "dev-poster");
		GameRun.Account("Writer", "dev-writer");
		lock (GameRun.World)
		{
			// Six comments in language 1 and one in language 2 come from the same poster, seven in
			// all.
			for (int i = 0; i < 6; i++) GameRun.World.AddComment(poster, "hello " + i, 1);
			GameRun.World.AddComment(poster, "konnichiwa", 2);
		}
		// Shows, in order: 0 is board page 1, 1 is page 2, 2 is after writing "Good food", 3 is
		// the ja board, and 4 is the board button after the first photo was opened and closed with
		// prev.
		GameRun.Run run = GameRun.Play("dev-writer", GameRun.LogIn + "click ui_mainBt0_bt_social\nwait 2\nshow\nclick ui_socialBoard_bt_down\nwait 1\nshow\n"
			+ "click ui_socialBoard_bt_write\ntype ui_socialMessage_bt_talk Good food\nclick ui_socialMessage_bt_send\nwait 1\nshow\n"
			+ "click ui_socialBoard_bt_board_ja\nwait 1\nshow\nclick ui_socialBoard_bt_img0\nwait 1\nclick ui_social_bt_prev\nwait 1\nclick ui_socialBoard_bt_board\nwait 1\nshow");
		// Each board row prints the talk0 name, so five matches mean five rows; the newest, hello
		// 5, is shown and the oldest is not.
		Assert.Equal(5, Regex.Matches(run.Shown(0), "ui_socialBoard_txt_talk0").Count);
		Assert.Contains("\"hello 5\"", run.Shown(0));
		Assert.DoesNotContain("\"hello 0\"", run.Shown(0));
		// On page 2, hello 0 sits directly above the up button.
		Assert.Matches("ui_socialBoard_txt_talk0  \"hello 0\"\n[^\n]*\n *ui_socialBoard_bt_up", run.Shown(1));
		Assert.Matches("ui_socialBoard_txt_lv0  \"Writer\"\n[^\n]*\n *ui_socialBoard_txt_talk0  \"Good food\"", run.Shown(2));
		// The written comment is stored in language 1, the same as the hello comments.
		Assert.Equal(1, GameRun.World.Comments.FindLast(c => c.Message == "Good food").Language);
		Assert.Contains("\"konnichiwa\"", run.Shown(3));
		// The ja board lists only its one language-2 comment.
		Assert.Single(Regex.Matches(run.Shown(3), "ui_socialBoard_txt_talk0"));
		Assert.Contains("\"Good food\"", run.Shown(4));
		Assert.Contains("\"konnichiwa\"", run.Shown(4));
		// Opening the first photo logged the poster's user-info tab with the poster's UKey.
		Assert.Contains("C_ui_social.OpenTap : UserInfo / " + poster.UKey, run.Log);
	}
}
