using System;
using System.IO;
using StandInServer;
using UnityEngine;
using Xunit;

/// <summary>
/// Cash purchases, the DrateRel purchase count and gift codes (job 23). The store stand-in answers
/// every purchase unpaid; only PayNextPurchaseForTest makes one pay, and only in this process, so
/// the tests that follow a paid purchase or a gift code run the player here.
/// </summary>
public class BillingTests : IDisposable
{
	const int RoyalTable = 60000353, RoyalTableItem = 30000022;
	/// <summary>The shop's interior tab, tables: the Royal Table ($1.99) is the last of its list.</summary>
	const string ToRoyalTable = "click ui_mainBt0_bt_shop\nwait 2\nclick ui_shop_bt_mainBt1\nwait 2\nclick ui_shop_scroll_bt_nomal\nwait 1\n";
	const string BuyRoyalTable = ToRoyalTable + "click ui_systemPopup_bt_ok\nwait 3\n";
	static readonly D_string_common s_Strings = new D_string_common("string_common_en");

	readonly TextWriter m_OldLog = PlayerLoop.Log;
	readonly string m_OldDevice = PhonePlugin.DeviceId;
	readonly StringWriter m_Log = new StringWriter();

	public BillingTests() { GameRun.Servers(); }

	public void Dispose()
	{
		PlayerLoop.Reset();
		PlayerLoop.Log = m_OldLog;
		PhonePlugin.DeviceId = m_OldDevice;
		NetMgr.DisConnect(0);
		NetMgr.m_pServer = null;
		GameRun.Servers(GameRun.PatchDir);
	}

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

	/// <summary>The player's part in this process: the login scene on the device, then the commands,
	/// as the player runs them; the game's log goes to m_Log. Returns the screen.</summary>
	string PlayHere(string device, string commands)
	{
		PlayerLoop.Log = m_Log;
		PhonePlugin.DeviceId = device;
		if (PlayerLoop.LoadedScene == "")
			Player.Scenes.Start("MiberaLogin");
		foreach (string line in commands.Split('\n'))
			if (line.Trim().Length > 0)
				Assert.True(Player.Program.Run(line.Trim()), "the player could not: " + line);
		return PlayerLoop.Show();
	}

	[Fact]
	public void CashItem_TheStoreAnswersUnpaid_TheFailureShows_NothingIsGranted()
	{
		Account a = Account("Unpaid", "dev-unpaid");
		int counted = Counted(RoyalTable);
		GameRun.Run run = GameRun.Play("dev-unpaid", GameRun.LogIn + BuyRoyalTable + "show");
		Assert.Contains("PhonePlugin: PurchaseAndroid(cash_table_06, " + new System.Collections.Generic.List<string>(a.PurchaseCodes.Keys)[0] + ")", run.Log);
		Assert.Contains(Label(70000182), run.Shown());
		Assert.DoesNotContain("ui_serverBuy_txt_txt", run.Shown());
		Assert.Contains("ui_shop_txt_userCash  \"30\"", run.Shown());
		Assert.Empty(a.GrantedPurchases);
		Assert.Empty(a.Payments);
		Assert.Equal(counted, Counted(RoyalTable));
	}

	[Fact]
	public void PaidPurchase_ReceiptGrantsTheItem_LogsThePayment_DrateRelCountsIt()
	{
		Account a = Account("Payer", "dev-payer");
		int counted = Counted(RoyalTable);
		PhonePlugin.PayNextPurchaseForTest(new PurchaseInfo { mSignature = "store-signature", mToken = "store-token" });
		string screen = PlayHere("dev-payer", GameRun.LogIn + ToRoyalTable + "click ui_systemPopup_bt_ok");
		Assert.Contains("ui_serverBuy_txt_txt  " + Label(70000457), screen);
		screen = PlayHere("dev-payer", "wait 3");
		Assert.DoesNotContain("ui_serverBuy_txt_txt", screen);
		Assert.Contains(Label(70000485), screen);
		Assert.Contains("ui_mainBt0_img_gift", screen);
		Assert.Contains(a.Inven(StandInServer.Account.INTERIOR), it => it.Item == RoyalTableItem);
		Assert.Single(a.GrantedPurchases);
		Assert.Contains("PhonePlugin: ConsumePurchasedItem()", m_Log.ToString());
		PaymentLog log = Assert.Single(a.Payments);
		Assert.Equal(RoyalTableItem, log.ItemId);
		Assert.Equal(1.99f, log.Amount);

		PlayHere("dev-payer", "wait 5");
		Assert.Equal(counted + 1, Counted(RoyalTable));
		Assert.Contains("PK_PG_SC_BUY_ITEM_REQ_V4 byResult : 0 / iShopCode : " + RoyalTable, m_Log.ToString());
	}

	[Fact]
	public void PurchaseLeftUnconsumed_IsGrantedWhenTheShopHasLoaded()
	{
		Account a = Account("Returner", "dev-returner");
		// A purchase code issued before the game closed; the store kept its purchase.
		a.PurchaseCodes["code-before-close"] = 60000236;
		PhonePlugin.QueueNotConsumedPurchaseForTest(new PurchaseInfo { mItemId = "candy_pack_01", mPayload = "code-before-close", mSignature = "store-signature" });
		string screen = PlayHere("dev-returner", GameRun.LogIn);
		Assert.Contains("PhonePlugin: ConsumeNotConsumedItem()", m_Log.ToString());
		Assert.Contains(Label(70000175), screen);
		Assert.Contains("ui_userInfo0_txt_candy  \"40\"", screen);
		Assert.Equal(40, a.Candy);
		Assert.Contains("code-before-close", a.GrantedPurchases);
	}

	[Fact]
	public void GiftCode_OpeningTheShopRedeemsItsCoinsAndCandy_Once()
	{
		Account a = Account("Gifted", "dev-gifted");
		string[] gift = { "{\"code\":\"SPRING\"}" };
		PhonePlugin.GiftsForTest = new System.Collections.Generic.List<GvGift> { new GvGift { mName = "VC1", mValue = 5, mSequence = 71 }, new GvGift { mName = "VC2", mValue = 100, mSequence = 72 } };
		PhonePlugin.GiftCodesForTest = new System.Collections.Generic.List<string>(gift);
		string screen = PlayHere("dev-gifted", GameRun.LogIn + "click ui_mainBt0_bt_shop\nwait 2\n");
		Assert.Contains("ui_shop_txt_userCoin  \"1100\"", screen);
		Assert.Contains("ui_shop_txt_userCash  \"35\"", screen);
		Assert.Contains("ui_rewardPopup_txt_data  \"100 coins\"", screen);
		Assert.Equal(new[] { 1100, 35 }, new[] { a.Coin, a.Candy });

		PhonePlugin.GiftsForTest = new System.Collections.Generic.List<GvGift> { new GvGift { mName = "VC1", mValue = 5, mSequence = 71 } };
		PhonePlugin.GiftCodesForTest = new System.Collections.Generic.List<string>(gift);
		screen = PlayHere("dev-gifted", "click ui_shop_bt_end\nwait 1\nclick ui_mainBt0_bt_shop\nwait 2\n");
		Assert.Equal(new[] { 1100, 35 }, new[] { a.Coin, a.Candy });
	}
}
