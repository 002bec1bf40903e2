using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using StandInServer;
using Xunit;

/// <summary>
/// Cash purchases, the DrateRel purchase count and gift codes. The store stand-in answers
/// every purchase unpaid; only a test's own call on it makes one pay, and only in the test's process,
/// so the tests that follow a paid purchase or a gift code run the player here (PlayerHere).
/// </summary>
public class BillingTests : IDisposable
{
	const int RoyalTable = 60000350, RoyalTableItem = 30000022;
	/// <summary>The shop's interior tab, tables: the Royal Table ($1.99) is the last of its list.</summary>
	const string ToRoyalTable = "click ui_mainBt0_bt_shop\nwait 2\nclick ui_shop_bt_mainBt1\nwait 2\nclick ui_shop_scroll_bt_nomal\nwait 1\n";
	const string BuyRoyalTable = ToRoyalTable + "click ui_systemPopup_bt_ok\nwait 3\n";
	static readonly D_string_common s_Strings = new D_string_common("string_common_en");

	public BillingTests() { GameRun.Servers(); }
	public void Dispose() { GameRun.Servers(GameRun.PatchDir); }

	static string Label(int text) { return "\"" + s_Strings.GetName(text).Replace("\n", "\\n") + "\""; }

	static Account Account(string nick, string device)
	{
		Account a = GameRun.Account(nick, device);
		a.TodaysEventsTaken();
		return a;
	}

	static int Counted(int shopCode)
	{
		lock (DrateRelServer.PurchaseCount)
			return DrateRelServer.PurchaseCount.TryGetValue(shopCode, out int n) ? n : 0;
	}

	/// <summary>
	/// The player run in this process on a device, its commands as the player takes them. The engine,
	/// the game and the player are loaded afresh for it, so their static state is that of a process's
	/// start whatever the other tests here did, and theirs stays as it was.
	/// </summary>
	sealed class PlayerHere : AssemblyLoadContext, IDisposable
	{
		readonly StringWriter m_Log = new StringWriter();

		public PlayerHere(string device) : base(true)
		{
			Type("Engine", "PhonePlugin").GetField("DeviceId").SetValue(null, device);
			Type("Engine", "UnityEngine.PlayerLoop").GetField("Log").SetValue(null, m_Log);
			Call("Player", "Player.Scenes", "Start", "MiberaLogin");
		}

		protected override Assembly Load(AssemblyName name)
		{
			if (name.Name != "Engine" && name.Name != "Game" && name.Name != "Player") return null;
			return LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll"));
		}

		Type Type(string assembly, string type) { return LoadFromAssemblyName(new AssemblyName(assembly)).GetType(type, true); }
		object Call(string assembly, string type, string method, params object[] args) { return Type(assembly, type).GetMethod(method).Invoke(null, args); }

		/// <summary>The game's log so far.</summary>
		public string Log { get { lock (m_Log) return m_Log.ToString(); } }

		/// <summary>Runs the commands (one a line); returns the screen as `show` prints it.</summary>
		public string Run(string commands)
		{
			foreach (string line in commands.Split('\n'))
				if (line.Trim().Length > 0)
					Assert.True((bool)Call("Player", "Player.Program", "Run", line.Trim()), "the player could not: " + line);
			return (string)Call("Engine", "UnityEngine.PlayerLoop", "Show");
		}

		object Info(string mItemId, string mPayload, string mSignature)
		{
			Type t = Type("Engine", "PurchaseInfo");
			object info = Activator.CreateInstance(t);
			t.GetField("mItemId").SetValue(info, mItemId);
			t.GetField("mPayload").SetValue(info, mPayload);
			t.GetField("mSignature").SetValue(info, mSignature);
			return info;
		}

		/// <summary>The store stand-in's test call: the next purchase pays, signed so.</summary>
		public void PayNextPurchase(string signature) { Call("Engine", "PhonePlugin", "PayNextPurchaseForTest", Info(null, null, signature)); }

		/// <summary>The store stand-in's test call: a purchase bought and left not consumed.</summary>
		public void LeaveNotConsumed(string product, string payload, string signature) { Call("Engine", "PhonePlugin", "QueueNotConsumedPurchaseForTest", Info(product, payload, signature)); }

		/// <summary>The gift rewards (name, value, sequence) and the code string that the next RequestGift hands over.</summary>
		public void Gift(string code, params (string name, int value, int sequence)[] gifts)
		{
			Type t = Type("Engine", "GvGift");
			IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(t));
			foreach ((string name, int value, int sequence) in gifts)
			{
				object g = Activator.CreateInstance(t);
				t.GetField("mName").SetValue(g, name);
				t.GetField("mValue").SetValue(g, value);
				t.GetField("mSequence").SetValue(g, sequence);
				list.Add(g);
			}
			Type("Engine", "PhonePlugin").GetField("GiftsForTest").SetValue(null, list);
			Type("Engine", "PhonePlugin").GetField("GiftCodesForTest").SetValue(null, new List<string> { code });
		}

		public void Dispose()
		{
			Call("Engine", "UnityEngine.PlayerLoop", "Reset");
			Unload();
		}
	}

	[Fact]
	public void CashItem_TheStoreAnswersUnpaid_TheFailureShows_NothingIsGranted()
	{
		Account a = Account("Unpaid", "dev-unpaid");
		int counted = Counted(RoyalTable);
		GameRun.Run run = GameRun.Play("dev-unpaid", GameRun.LogIn + BuyRoyalTable + "show");
		Assert.Contains("PhonePlugin: PurchaseAndroid(cash_table_03, " + new List<string>(a.PurchaseCodes.Keys)[0] + ")", run.Log);
		Assert.Contains(Label(70000182), run.Shown());
		Assert.DoesNotContain("ui_serverBuy_txt_txt", run.Shown());
		Assert.Contains("ui_shop_txt_userCash  \"30\"", run.Shown());
		Assert.Empty(a.GrantedPurchases);
		Assert.Empty(a.Payments);
		Assert.Equal(counted, Counted(RoyalTable));
	}

	[Fact]
	public void IPhone_CashItem_ReachesTheAppStore_UnpaidShowsTheFailure_ReleasesTheLock()
	{
		Account a = Account("Fruit", "dev-ios-unpaid");
		// The candy tab's first list on iPhone: the iOS Handful of Candy, the App Store's first product.
		GameRun.Run run = GameRun.Play("dev-ios-unpaid", GameRun.LogIn + "click ui_mainBt0_bt_shop\nwait 2\nclick ui_shop_bt_mainBt4\nwait 2\n"
			+ "click ui_shop_scroll_bt_nomal\nwait 1\nclick ui_systemPopup_bt_ok\nwait 3\nshow", "--platform IPhonePlayer");
		Assert.Contains("PhonePlugin: PurchaseIOS(0)", run.Log);
		Assert.Contains(Label(70000182), run.Shown());
		Assert.DoesNotContain("ui_serverBuy_txt_txt", run.Shown());
		Assert.Empty(a.GrantedPurchases);
	}

	[Fact]
	public void PaidPurchase_ReceiptGrantsTheItem_LogsThePayment_DrateRelCountsIt()
	{
		Account a = Account("Payer", "dev-payer");
		int counted = Counted(RoyalTable);
		using (PlayerHere player = new PlayerHere("dev-payer"))
		{
			player.PayNextPurchase("store-signature");
			string screen = player.Run(GameRun.LogIn + ToRoyalTable + "click ui_systemPopup_bt_ok");
			Assert.Contains("ui_serverBuy_txt_txt  " + Label(70000457), screen);

			screen = player.Run("wait 3");
			Assert.DoesNotContain("ui_serverBuy_txt_txt", screen);
			Assert.Contains(Label(70000485), screen);
			Assert.Contains("ui_mainBt0_img_gift", screen);
			Assert.Contains(a.Inven(StandInServer.Account.INTERIOR), it => it.Item == RoyalTableItem);
			Assert.Single(a.GrantedPurchases);
			Assert.Contains("PhonePlugin: ConsumePurchasedItem()", player.Log);
			PaymentLog log = Assert.Single(a.Payments);
			Assert.Equal(RoyalTableItem, log.ItemId);
			Assert.Equal(1.99f, log.Amount);

			player.Run("wait 5");
			Assert.Equal(counted + 1, Counted(RoyalTable));
			Assert.Contains("PK_PG_SC_BUY_ITEM_REQ_V4 byResult : 0 / iShopCode : " + RoyalTable, player.Log);
		}
	}

	[Fact]
	public void HiredManager_ItsSettlementStartsAtTheHire()
	{
		Account a = Account("Hirer", "dev-hire");
		using (PlayerHere player = new PlayerHere("dev-hire"))
		{
			player.PayNextPurchase("store-signature");
			// The candy tab: Golden Ceylon, the manager ($2.99), is the third of its list.
			player.Run(GameRun.LogIn + "click ui_mainBt0_bt_shop\nwait 2\nclick ui_shop_bt_mainBt4\nwait 2\n"
				+ "click ui_shop_scroll_bt_nomal#3\nwait 1\nclick ui_systemPopup_bt_ok\nwait 3");
			Assert.Equal(10000005, a.ManagerId);
			Assert.InRange(a.ManagerHarvestTime, Clock.Now() - 10, Clock.Now());
		}

		// The next start settles the minutes since the hire, not the full 8 hours.
		GameRun.Play("dev-hire", GameRun.LogIn + "wait 130");
		Assert.InRange(a.ManagerMiddleTime, 120, 300);
	}

	[Fact]
	public void PurchaseLeftUnconsumed_IsGrantedWhenTheShopHasLoaded()
	{
		Account a = Account("Returner", "dev-returner");
		// A purchase code issued before the game closed; the store kept its purchase.
		a.PurchaseCodes["code-before-close"] = 60000236;
		using (PlayerHere player = new PlayerHere("dev-returner"))
		{
			player.LeaveNotConsumed("candy_pack_01", "code-before-close", "store-signature");
			string screen = player.Run(GameRun.LogIn);
			Assert.Contains("PhonePlugin: ConsumeNotConsumedItem()", player.Log);
			Assert.Contains(Label(70000175), screen);
			Assert.Contains("ui_userInfo0_txt_candy  \"40\"", screen);
			Assert.Equal(40, a.Candy);
			Assert.Contains("code-before-close", a.GrantedPurchases);
		}
	}

	[Fact]
	public void GiftCode_OpeningTheShopRedeemsItsCoinsAndCandy_Once()
	{
		Account a = Account("Gifted", "dev-gifted");
		const string Code = "{\"code\":\"SPRING\"}";
		using (PlayerHere player = new PlayerHere("dev-gifted"))
		{
			player.Gift(Code, ("VC1", 5, 71), ("VC2", 100, 72));
			string screen = player.Run(GameRun.LogIn + "click ui_mainBt0_bt_shop\nwait 2");
			Assert.Contains("ui_shop_txt_userCoin  \"1100\"", screen);
			Assert.Contains("ui_shop_txt_userCash  \"35\"", screen);
			Assert.Contains("ui_rewardPopup_txt_data  \"100 coins\"", screen);
			Assert.Equal(new[] { 1100, 35 }, new[] { a.Coin, a.Candy });

			player.Gift(Code, ("VC1", 5, 71));
			player.Run("click ui_shop_bt_end\nwait 1\nclick ui_mainBt0_bt_shop\nwait 2");
			Assert.Equal(new[] { 1100, 35 }, new[] { a.Coin, a.Candy });
		}
	}
}
