// Stand-in for the phone plugin: the device and its SDKs (Facebook / Google / GV sign-in, store billing,
// push, news banners, clipboard, achievements, offerwall, posts, screenshots).
// Sign-in succeeds at once with a local identity made from the device id; the phone's Facebook friends are
// the devices that PHONE_FRIENDS names, with identities made the same way. A post goes out only while signed
// in to its service. Every purchase answers unpaid: only PayNextPurchaseForTest makes the next one pay. Each
// action is recorded in Calls and logged.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class PhonePlugin
{
	/// <summary>The device id that getUUID answers: made from this machine and user; set it to pick the device.</summary>
	public static string DeviceId = MachineDeviceId();

	/// <summary>The devices of the phone's friends: PHONE_FRIENDS, device ids separated by commas.</summary>
	static readonly string[] s_FriendDevices = (Environment.GetEnvironmentVariable("PHONE_FRIENDS") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);

	/// <summary>What the game asked of the phone, one line a call ("showNewsBanner(True, 3)").</summary>
	public static readonly List<string> Calls = new List<string>();

	/// <summary>For tests only: gift rewards and gift codes that the next RequestGift hands over (once).</summary>
	public static List<GvGift> GiftsForTest = new List<GvGift>();
	public static List<string> GiftCodesForTest = new List<string>();

	static readonly object s_Lock = new object();
	static bool s_GvLogin, s_FbLogin, s_GpLogin;
	static Action s_OnFbWebLogin;
	static readonly HashSet<int> s_Banners = new HashSet<int>();
	static bool s_AcceptPush = true;

	static PurchaseInfo s_PayNext;                 // set only by PayNextPurchaseForTest
	static readonly List<PurchaseInfo> s_Owned = new List<PurchaseInfo>();  // bought, not consumed yet
	static PurchaseInfo s_LastBought, s_Checked;

	internal static void Record(string name, params object[] args)
	{
		string line = name + "(" + string.Join(", ", args) + ")";
		lock (Calls) Calls.Add(line);
		UnityEngine.Debug.Log("PhonePlugin: " + line);
	}

	// ---- test-only hooks ----

	/// <summary>For tests only: the next purchase (PurchaseAndroid or PurchaseIOS) pays, answering this info.
	/// Blank mItemId / mPayload are filled from the request. This is the only way a purchase pays.</summary>
	public static void PayNextPurchaseForTest(PurchaseInfo info)
	{
		lock (s_Lock) s_PayNext = Copy(info);
	}

	/// <summary>For tests only: a purchase left bought and not consumed, which IsNotConsumedItem (for its
	/// mItemId) and RestorePurchasesIOS then report.</summary>
	public static void QueueNotConsumedPurchaseForTest(PurchaseInfo info)
	{
		lock (s_Lock) s_Owned.Add(Copy(info));
	}

	// ---- device ----

	public static string getUUID() { return DeviceId; }
	public static string GetPhoneModel() { return SystemInfo.deviceModel; }
	public static string GetCountryCode() { return "US"; }
	public static string GetIOSVersion() { return Application.platform == RuntimePlatform.IPhonePlayer ? "7.0" : ""; }
	/// <summary>The log state that an Xcode build asks for: 1 logs to the console.</summary>
	public static int Get_RemainLoging_by_Xcode() { return 1; }
	public static void setUnityListerner(GameObject listener) { Record("setUnityListerner", listener != null ? listener.name : "null"); }
	public static void copy_to_clipboard(string text) { Record("copy_to_clipboard", text); }
	public static void CaptureScreenshot() { Record("CaptureScreenshot"); }

	public static void GameExit()
	{
		Record("GameExit");
		Application.Quit();
	}

	// ---- GV ("Ralratia") ----

	public static bool GV_IsLogin() { return s_GvLogin; }

	public static void Gv_Login()
	{
		s_GvLogin = true;
		Record("Gv_Login");
	}

	public static string Gv_getLiveID() { return s_GvLogin ? "gv" + Hex("gv", 12) : ""; }
	public static void Gv_Go_Live() { Record("Gv_Go_Live"); }

	// ---- Facebook ----

	/// <summary>Keeps the callback that a login through the web calls; FB_Login is such a login.</summary>
	public static void FB_Init(Action onWebLogin)
	{
		s_OnFbWebLogin = onWebLogin;
		Record("FB_Init");
	}

	public static bool FB_IsLogin() { return s_FbLogin; }

	public static void FB_Login()
	{
		s_FbLogin = true;
		Record("FB_Login");
		if (s_OnFbWebLogin != null) s_OnFbWebLogin();
	}

	public static void FB_Logout()
	{
		s_FbLogin = false;
		Record("FB_Logout");
	}

	public static long FB_GetMyUkey()
	{
		return s_FbLogin ? FbUkeyOf(DeviceId) : 0L;
	}

	/// <summary>The Facebook key of the user of that device.</summary>
	static long FbUkeyOf(string device) { return 100000000000000L + (long)(Hash("fb", device) % 100000000000000UL); }

	public static void FB_ReqMyInfo(Action<long> callback)
	{
		Record("FB_ReqMyInfo");
		callback(FB_GetMyUkey());
	}

	/// <summary>The friends' devices, each named by its device id.</summary>
	public static void FB_GetFriend(Action<List<FB_User>> callback)
	{
		Record("FB_GetFriend");
		List<FB_User> friends = new List<FB_User>();
		foreach (string device in s_FriendDevices) friends.Add(new FB_User { mId = FbUkeyOf(device).ToString(), mName = device });
		callback(friends);
	}

	public static void FB_Post_Image(string message, Action<bool> callback, bool withScreenShot)
	{
		Record("FB_Post_Image", message, withScreenShot);
		callback(s_FbLogin);
	}

	public static void FB_Post_Message(string message, string link, string caption, string description, string name, Action<bool> callback)
	{
		Record("FB_Post_Message", message, link, caption, description, name);
		callback(s_FbLogin);
	}

	public static void FB_RequestGame(string message) { Record("FB_RequestGame", message); }

	// ---- Google ----

	public static bool GP_IsLogin() { return s_GpLogin; }

	public static void GP_Login()
	{
		s_GpLogin = true;
		Record("GP_Login");
	}

	public static void GP_Logout()
	{
		s_GpLogin = false;
		Record("GP_Logout");
	}

	public static string GP_GetMyUkey() { return s_GpLogin ? "gp" + Hex("gp", 12) : ""; }

	public static void GP_ReqMyInfo(Action<string> callback)
	{
		Record("GP_ReqMyInfo");
		callback(GP_GetMyUkey());
	}

	public static void GP_Post_Image(string message, Action<bool> callback, bool withScreenShot)
	{
		Record("GP_Post_Image", message, withScreenShot);
		callback(s_GpLogin);
	}

	public static void GP_Post_Message(string message) { Record("GP_Post_Message", message); }
	public static void GP_RequestGame(string message) { Record("GP_RequestGame", message); }
	public static void GoogleService_SignIn() { Record("GoogleService_SignIn"); }

	// ---- billing ----

	public static void PurchaseAndroid(string productId, string payload, Action<bool, PurchaseInfo> callback)
	{
		Record("PurchaseAndroid", productId, payload);
		PurchaseInfo info = TakePayNext();
		if (info == null)
		{
			UnityEngine.Debug.Log("PhonePlugin: purchase of " + productId + " not paid (no store here)");
			callback(false, null);
			return;
		}
		if (string.IsNullOrEmpty(info.mItemId)) info.mItemId = productId;
		if (string.IsNullOrEmpty(info.mPayload)) info.mPayload = payload;
		lock (s_Lock)
		{
			s_Owned.Add(info);
			s_LastBought = info;
		}
		callback(true, Copy(info));
	}

	/// <summary>index is the item_cash m_Index - 1 that RalratiaBinding.addPurchasesItem registered.
	/// Paid: (true, product id, receipt = mSignature); unpaid: (false, error text, "").</summary>
	public static void PurchaseIOS(int index, Action<bool, string, string> callback)
	{
		Record("PurchaseIOS", index);
		PurchaseInfo info = TakePayNext();
		if (info == null)
		{
			callback(false, "Purchase not paid: no App Store on this machine", "");
			return;
		}
		if (string.IsNullOrEmpty(info.mItemId)) RalratiaBinding.s_Products.TryGetValue(index + 1, out info.mItemId);
		callback(true, info.mItemId, info.mSignature ?? "");
	}

	/// <summary>Reports each purchase left not finished, as PurchaseIOS reports a paid one; nothing when none is.</summary>
	public static void RestorePurchasesIOS(Action<bool, string, string> callback)
	{
		Record("RestorePurchasesIOS");
		List<PurchaseInfo> pending;
		lock (s_Lock)
		{
			pending = new List<PurchaseInfo>(s_Owned);
			s_Owned.Clear();
		}
		foreach (PurchaseInfo info in pending) callback(true, info.mItemId, info.mSignature ?? "");
	}

	public static void IsNotConsumedItem(string productId, Action<bool, PurchaseInfo> callback)
	{
		Record("IsNotConsumedItem", productId);
		PurchaseInfo found = null;
		lock (s_Lock)
		{
			foreach (PurchaseInfo info in s_Owned)
				if (info.mItemId == productId) { found = info; break; }
			s_Checked = found;
		}
		callback(found != null, found != null ? Copy(found) : null);
	}

	/// <summary>Consumes the purchase that the last PurchaseAndroid bought: true if it is still owned.</summary>
	public static void ConsumePurchasedItem(Action<bool> callback)
	{
		Record("ConsumePurchasedItem");
		bool ok;
		lock (s_Lock)
		{
			ok = s_LastBought != null && s_Owned.Remove(s_LastBought);
			s_LastBought = null;
		}
		callback(ok);
	}

	/// <summary>Consumes the purchase that the last IsNotConsumedItem found: true if it is still owned.</summary>
	public static void ConsumeNotConsumedItem(Action<bool> callback)
	{
		Record("ConsumeNotConsumedItem");
		bool ok;
		lock (s_Lock)
		{
			ok = s_Checked != null && s_Owned.Remove(s_Checked);
			s_Checked = null;
		}
		callback(ok);
	}

	/// <summary>The string the game server verifies a Google purchase with: the store's signature.</summary>
	public static string GetVerifyPurchaseString(PurchaseInfo info) { return info != null ? info.mSignature ?? "" : ""; }

	public static void Hasoffers_Purchase(float price) { Record("Hasoffers_Purchase", price); }

	// ---- GV gift codes ----

	public static void RequestGift(Action<List<GvGift>, List<string>> callback)
	{
		Record("RequestGift");
		List<GvGift> gifts = GiftsForTest ?? new List<GvGift>();
		List<string> codes = GiftCodesForTest ?? new List<string>();
		GiftsForTest = new List<GvGift>();
		GiftCodesForTest = new List<string>();
		callback(gifts, codes);
	}

	// ---- push ----

	public static bool isUserAcceptC2dm() { return s_AcceptPush; }

	public static void setUserAcceptC2dm(bool accept)
	{
		s_AcceptPush = accept;
		Record("setUserAcceptC2dm", accept);
	}

	public static void setLocalPushNotification(int id, string title, string sender, string message, string extra, int seconds)
	{
		Record("setLocalPushNotification", id, title, sender, message, extra, seconds);
	}

	public static void cancelLocalPushNotification(int id) { Record("cancelLocalPushNotification", id); }

	public static void ServerPush(string gcmId, string sender, string title, string message, Action<bool, string> callback)
	{
		Record("ServerPush", gcmId, sender, title, message);
		callback(true, "");
	}

	// ---- news banners ----

	public static bool IsBannerVisible(int banner) { lock (s_Banners) return s_Banners.Contains(banner); }

	public static void showNewsBanner(bool show, int banner)
	{
		lock (s_Banners)
		{
			if (show) s_Banners.Add(banner); else s_Banners.Remove(banner);
		}
		Record("showNewsBanner", show, banner);
	}

	public static void hideAllNewsBanner()
	{
		lock (s_Banners) s_Banners.Clear();
		Record("hideAllNewsBanner");
	}

	// ---- offerwall ----

	/// <summary>No offerwall service here.</summary>
	public static bool getOfferwallEnabled() { return false; }
	public static void ShowOfferScreen() { Record("ShowOfferScreen"); }

	// ---- achievements ----

	public static void achievement_Novice_Chef() { Record("achievement_Novice_Chef"); }
	public static void achievement_Apprentice_Chef() { Record("achievement_Apprentice_Chef"); }
	public static void achievement_Regular_Chef() { Record("achievement_Regular_Chef"); }
	public static void achievement_Capable_Chef() { Record("achievement_Capable_Chef"); }
	public static void achievement_Skilled_Chef() { Record("achievement_Skilled_Chef"); }
	public static void achievement_Master_Chef() { Record("achievement_Master_Chef"); }
	public static void achievement_Novice_Networker() { Record("achievement_Novice_Networker"); }
	public static void achievement_Apprentice_Networker() { Record("achievement_Apprentice_Networker"); }
	public static void achievement_Regular_Networker() { Record("achievement_Regular_Networker"); }
	public static void achievement_Capable_Networker() { Record("achievement_Capable_Networker"); }
	public static void achievement_Skilled_Networker() { Record("achievement_Skilled_Networker"); }
	public static void achievement_Master_Networker() { Record("achievement_Master_Networker"); }
	public static void achievement_A_Spacious_Globe1() { Record("achievement_A_Spacious_Globe1"); }
	public static void achievement_A_Spacious_Globe2() { Record("achievement_A_Spacious_Globe2"); }
	public static void achievement_A_Spacious_Globe3() { Record("achievement_A_Spacious_Globe3"); }
	public static void achievement_A_Spacious_Globe4() { Record("achievement_A_Spacious_Globe4"); }
	public static void achievement_A_Spacious_Globe5() { Record("achievement_A_Spacious_Globe5"); }

	// ---- helpers ----

	static PurchaseInfo TakePayNext()
	{
		lock (s_Lock)
		{
			PurchaseInfo info = s_PayNext;
			s_PayNext = null;
			return info;
		}
	}

	static PurchaseInfo Copy(PurchaseInfo info)
	{
		if (info == null) throw new ArgumentNullException(nameof(info));
		return new PurchaseInfo { mItemId = info.mItemId, mPayload = info.mPayload, mToken = info.mToken, mSignature = info.mSignature };
	}

	/// <summary>The device: PHONE_DEVICE_ID when set (another phone), else one stable id per machine and user.</summary>
	static string MachineDeviceId()
	{
		string id = Environment.GetEnvironmentVariable("PHONE_DEVICE_ID");
		return string.IsNullOrEmpty(id) ? "dev-" + HexOf(Environment.MachineName + "/" + Environment.UserName, 16) : id;
	}

	/// <summary>A stable number made from a device id and a service name.</summary>
	static ulong Hash(string service, string device)
	{
		byte[] h = SHA256.HashData(Encoding.UTF8.GetBytes(service + ":" + device));
		return BitConverter.ToUInt64(h, 0);
	}

	static string Hex(string service, int length) { return HexOf(service + ":" + DeviceId, length); }

	static string HexOf(string text, int length)
	{
		return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(text))).ToLowerInvariant().Substring(0, length);
	}
}
