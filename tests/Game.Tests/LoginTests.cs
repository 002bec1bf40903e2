/*
 * Covers the login scene from the player's first frame, each test against the in-process servers.
 * It checks the balancer connect and its retry popup, the patch download, guest login and sign-up,
 * and the referrer check. It also checks the account-overlap prompts, Facebook and Google sign-in,
 * the version gate and the back key. Most tests run a fresh player per case; the retry test uses a
 * Session so the servers can come up while the same player waits on the popup. Tests stop or
 * restart the servers or set variables read at server start, and Dispose restarts them on the
 * default patch folder after each test.
 */
using System.IO;
using StandInServer;
using Xunit;

/// <summary>The login scene's jobs (1-7), each from the player's start against the stand-in servers.</summary>
public class LoginTests : System.IDisposable
{
	/// <summary>
	/// After the startup wait, two touches on the title bring up the account choice.
	/// </summary>
	const string ToAccountChoice = "wait 5\nclick ui_touchTo_bt_touchTo\nwait 2\nclick ui_touchTo_bt_touchTo\nwait 2\n";
	/// <summary>
	/// The log line for entering the main scene; its absence shows that a login never finished.
	/// </summary>
	const string IntoGameMain = "Loading scene GameMain";
	static readonly D_string_common s_Strings = new D_string_common("string_common_en");

	public LoginTests() { GameRun.Servers(); }
	public void Dispose() { GameRun.Servers(GameRun.PatchDir); }

	static string Text(int id) { return s_Strings.GetName(id); }

	/// <summary>A label showing that string, as `show` prints it.</summary>
	static string Label(string text) { return "\"" + text.Replace("\n", "\\n") + "\""; }

	[Fact]
	public void Start_TheBalancerNamesTheGameServer_AFailedConnectShowsTheRetryPopup()
	{
		// With servers up, the player reaches the title button.
		GameRun.Run run = GameRun.Play("dev-start", "wait 5\nshow");
		Assert.Contains("ui_touchTo_bt_touchTo  [button]", run.Shown());

		GameRun.StopServers();
		// A fresh player with the servers down gets the fail2 popup instead of the title.
		run = GameRun.Play("dev-start", "wait 5\nshow");
		Assert.Contains("<ui_popup_img_fail2_en>", run.Shown());
		Assert.DoesNotContain("ui_touchTo", run.Shown());
	}

	[Fact]
	public void ConnectFailPopup_ARetryThatFailsAgainCanBeRetried_ThenGetsThrough_CancelExits()
	{
		// The servers are stopped before the session starts, so its first connect fails.
		GameRun.StopServers();
		using (GameRun.Session s = new GameRun.Session("dev-retry"))
		{
			// Two retries while the servers are down; each one brings the popup back.
			s.Step("wait 5\nclick ui_popup_bt_ok\nwait 3\nclick ui_popup_bt_ok\nwait 3");
			GameRun.Servers();
			// Once the servers are up, the third retry in the same player reaches the title.
			Assert.Contains("ui_touchTo_bt_touchTo  [button]", s.Step("click ui_popup_bt_ok\nwait 5"));
		}
		GameRun.StopServers();
		// Cancel on the connect-fail popup exits through the plugin's GameExit.
		GameRun.Run run = GameRun.Play("dev-retry", "wait 5\nclick ui_popup_bt_ok\nwait 3\nclick ui_popup_bt_cancel\nwait 1");
		Assert.Contains("PhonePlugin: GameExit", run.Log);
	}

	[Fact]
	public void Patch_FetchesTheListedFiles_AMissingFileShowsThePatchPopup()
	{
		// Copies the patch folder without bundle_3.txt and starts the servers on the copy.
		string broken = Path.Combine(Path.GetTempPath(), "patch-broken");
		if (Directory.Exists(broken)) Directory.Delete(broken, true);
		Directory.CreateDirectory(broken);
		foreach (string f in Directory.GetFiles(GameRun.PatchDir))
			if (!f.EndsWith("bundle_3.txt")) File.Copy(f, Path.Combine(broken, Path.GetFileName(f)), true);
		GameRun.Servers(broken);
		GameRun.Run run = GameRun.Play("dev-patch", "wait 5\nshow\nclick ui_popup_bt_ok\nwait 2\nshow");
		// The download stops at file 3 of 4 with the fail1 popup.
		Assert.Contains("% (3/4)\"", run.Shown(0));
		Assert.Contains("<ui_popup_img_fail1_en>", run.Shown(0));

		// The servers still run on the copied folder, so restoring the file there lets the next
		// player finish the patch.
		File.Copy(Path.Combine(GameRun.PatchDir, "bundle_3.txt"), Path.Combine(broken, "bundle_3.txt"), true);
		run = GameRun.Play("dev-patch", "wait 5\nshow");
		Assert.Contains("ui_touchTo_bt_touchTo  [button]", run.Shown());
	}

	[Fact]
	public void GuestLogin_AKnownAccountGoesToGameMain_NoAnswerTimesOut()
	{
		GameRun.Account("Known", "dev-known");
		GameRun.Run run = GameRun.Play("dev-known", ToAccountChoice + "show\nclick ui_account_guest\nwait 3");
		Assert.Contains("ui_account_guest  [button]", run.Shown());
		// The server answered the guest login with Known's UKey.
		Assert.Contains("PK_MC_LOGIN Process() AnsCode: eSUCCESS / UKey : " + GameRun.World.ByNick("Known").UKey + " / Nick : Known", run.Log);
		Assert.Contains(IntoGameMain, run.Log);

		// MuteLogin keeps the server from answering logins, so after 11 seconds text 70000003,
		// formatted with 321, shows and the main scene is never loaded.
		GameRun.World.MuteLogin = true;
		run = GameRun.Play("dev-known", ToAccountChoice + "click ui_account_guest\nwait 11\nshow");
		Assert.Contains(Label(string.Format(Text(70000003), 321)), run.Shown());
		Assert.DoesNotContain(IntoGameMain, run.Log);
	}

	[Fact]
	public void NewAccount_SignsUp_ATooShortNicknameIsRefusedOnScreen()
	{
		// A one-letter nickname is refused with a popup; after it closes, "Newbie" signs up.
		GameRun.Run run = GameRun.Play("dev-new", ToAccountChoice + "click ui_account_guest\nwait 2\ntype ui_nickname_bt_nickname A\nclick ui_nickname_bt_sign\nwait 1\nshow\n"
			+ "click ui_systemPopup_bt_close\ntype ui_nickname_bt_nickname Newbie\nclick ui_nickname_bt_sign\nwait 3");
		Assert.Contains(Label(Text(70000097)), run.Shown());
		Assert.Contains(IntoGameMain, run.Log);
		// The new account is tied to this device, and nothing was created for "A".
		Assert.Equal("dev-new", GameRun.World.ByNick("Newbie").Uuid);
		Assert.Null(GameRun.World.ByNick("A"));
	}

	[Fact]
	public void SignUp_ChecksTheReferrer_AnUnknownOneIsSaidSo()
	{
		GameRun.Account("Referrer", "dev-referrer");
		// The referrer popup: the unknown nick "Nobody" gets 70000467, and the existing "Referrer"
		// gets 70000477 formatted with the name.
		GameRun.Run run = GameRun.Play("dev-referred", ToAccountChoice + "click ui_account_guest\nwait 2\n"
			+ "click ui_nickname_bt_event\ntype ui_nickname_bt_popupNick Nobody\nclick ui_nickname_bt_popupOk\nwait 1\nshow\n"
			+ "click ui_systemPopup_bt_close\ntype ui_nickname_bt_popupNick Referrer\nclick ui_nickname_bt_popupOk\nwait 1\nshow");
		Assert.Contains(Label(Text(70000467)), run.Shown(0));
		Assert.Contains(Label(string.Format(Text(70000477), "Referrer")), run.Shown(1));
	}

	[Fact]
	public void GameAccount_OwnedElsewhere_AsksWhichToKeep_AndAnOldClientIsSentToTheStore()
	{
		// OnDevice owns this device, while GvOwner on another device holds the game-account id
		// that this device's plugin returns.
		GameRun.Account("OnDevice", "dev-overlap");
		lock (GameRun.World)
			GameRun.World.Create("GvOwner", 0, 0, new SignIn { Lca = 4, Uuid = "dev-elsewhere", GvId = GvIdOf("dev-overlap") });
		// Picking the game account asks which account to keep (70000193); OK enters the main scene
		// and moves GvOwner onto this device.
		GameRun.Run run = GameRun.Play("dev-overlap", ToAccountChoice + "click ui_account_ralratia\nwait 2\nclick ui_touchTo_bt_touchTo\nwait 1\nshow\nclick ui_systemPopup_bt_ok\nwait 3");
		Assert.Contains(Label(Text(70000193)), run.Shown());
		Assert.Contains(IntoGameMain, run.Log);
		Assert.Equal("dev-overlap", GameRun.World.ByNick("GvOwner").Uuid);

		// Servers started with a lowest client version above the player's.
		System.Environment.SetEnvironmentVariable("GAME_MIN_VERSION", "9.0.0");
		try { GameRun.Servers(GameRun.PatchDir); }
		finally { System.Environment.SetEnvironmentVariable("GAME_MIN_VERSION", null); }
		run = GameRun.Play("dev-overlap", "wait 5\nclick ui_touchTo_bt_touchTo\nwait 2\nshow");
		// The title touch shows text 70000704 with both OK and Cancel.
		Assert.Contains(Label(Text(70000704)), run.Shown());
		Assert.Contains("ui_systemPopup_bt_ok  [button]", run.Shown());
		Assert.Contains("ui_systemPopup_bt_cancel  [button]", run.Shown());
	}

	[Fact]
	public void FacebookAccount_OwnedElsewhere_OkEntersGameMainOnIt()
	{
		// The first run signs FbOwner up with Facebook on this device.
		GameRun.Play("dev-fb-overlap", ToAccountChoice + "click ui_account_facebook\nwait 2\nclick ui_touchTo_bt_touchTo\nwait 2\n"
			+ "type ui_nickname_bt_nickname FbOwner\nclick ui_nickname_bt_sign\nwait 3");
		// A guest account takes the device; the Facebook account is now another device's.
		GameRun.Account("FbGuest", "dev-fb-overlap");
		// Logging in with Facebook again finds the account owned elsewhere and asks; OK logs in as
		// FbOwner.
		GameRun.Run run = GameRun.Play("dev-fb-overlap", ToAccountChoice + "click ui_account_facebook\nwait 2\nclick ui_touchTo_bt_touchTo\nwait 1\nshow\n"
			+ "click ui_systemPopup_bt_ok\nwait 3");
		Assert.Contains(Label(Text(70000193)), run.Shown());
		Assert.Contains("PK_MC_OVERLAP_RALRATIA_ID Process() AnsCode: eSUCCESS / UKey : " + GameRun.World.ByNick("FbOwner").UKey, run.Log);
		Assert.Contains(IntoGameMain, run.Log);
		Assert.Equal("dev-fb-overlap", GameRun.World.ByNick("FbOwner").Uuid);
	}

	/// <summary>The game-account id that the plugin stand-in gives this device once signed in.</summary>
	static string GvIdOf(string device)
	{
		// Points the plugin at the device just to read its game-account id, then restores the
		// previous device.
		string before = PhonePlugin.DeviceId;
		PhonePlugin.DeviceId = device;
		PhonePlugin.Gv_Login();
		string id = PhonePlugin.Gv_getLiveID();
		PhonePlugin.DeviceId = before;
		return id;
	}

	[Fact]
	public void FacebookAndGoogle_SignInThroughThePlugin_FacebookSendsTheFriendsFirst()
	{
		// A template that takes the nickname through string.Format.
		const string SignUp = "type ui_nickname_bt_nickname {0}\nclick ui_nickname_bt_sign\nwait 3";
		GameRun.Run run = GameRun.Play("dev-facebook", ToAccountChoice + "click ui_account_facebook\nwait 2\nclick ui_touchTo_bt_touchTo\nwait 2\n" + string.Format(SignUp, "FbUser"));
		// Facebook sign-in fetches the phone's friends and sends the friend-state request before
		// the main scene loads.
		Assert.Contains("PhonePlugin: FB_GetFriend", run.Log);
		Assert.Contains("PK_MC_REQ_FACEBOOK_FRIEND_STATE Process()", run.Log);
		Assert.Contains(IntoGameMain, run.Log);
		Assert.NotEqual(0L, GameRun.World.ByNick("FbUser").FbKey);

		run = GameRun.Play("dev-google", ToAccountChoice + "click ui_account_google\nwait 2\nclick ui_touchTo_bt_touchTo\nwait 2\n" + string.Format(SignUp, "GpUser"));
		Assert.Contains(IntoGameMain, run.Log);
		Assert.StartsWith("gp", GameRun.World.ByNick("GpUser").GpKey);
	}

	[Fact]
	public void BackKey_ClosesTheBanner_ThenTogglesTheExitPopup_ItsOkQuits()
	{
		// The first Escape closes the news banner; the second opens the exit popup (show 0) and
		// the third closes it (show 1). The fourth opens it and Cancel closes it (show 2); the
		// fifth opens it and OK quits.
		GameRun.Run run = GameRun.Play("dev-back", "wait 5\nkey Escape\nkey Escape\nshow\nkey Escape\nshow\nkey Escape\nclick ui_popup_bt_cancel\nshow\nkey Escape\nclick ui_popup_bt_ok\nshow");
		Assert.Contains("PhonePlugin: showNewsBanner(False", run.Log);
		Assert.Contains("<ui_popup_img_fail0_en>", run.Shown(0));
		Assert.DoesNotContain("ui_popup_bt_ok", run.Shown(1));
		Assert.DoesNotContain("ui_popup_bt_ok", run.Shown(2));
		Assert.Contains("PhonePlugin: GameExit", run.Log);
		// After OK no show is printed, because the player quit before reading that command.
		Assert.DoesNotContain("> show", run.Out.Substring(run.Out.LastIndexOf("click ui_popup_bt_ok")));
	}
}
