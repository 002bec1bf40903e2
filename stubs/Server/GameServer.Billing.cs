// Cash purchases: the purchase code asked before a store purchase (CM_REQUEST_AUTHENTICODE), the
// store's receipt checked against what this server issued and its purchase granted
// (CM_REQUEST_RECEIPT), the game's payment log (CM_LOG_PAYMENT), and gift codes
// (CM_REQUEST_RALRATIA_CPI). No store stands behind it: a receipt comes only from a purchase that
// the phone plugin stand-in was made to pay.
using System;
using System.Collections.Generic;

namespace StandInServer
{
	public sealed partial class GameServer
	{
		const byte PURCHASE_REFUSED = 11;

		/// <summary>A code for one store purchase of a cash item of the shop, kept until its receipt
		/// comes. Answer: the result, the shop code, the code (64 characters).</summary>
		void CM_REQUEST_AUTHENTICODE(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			int shopCode = r.Int();
			r.Int();
			r.Str(121);
			Account me = Me(c, ukey);
			ShopRow s = ShopRow.Get(shopCode);
			byte ans = me == null ? NOT_EXIST_USER : s == null || s.IsSale != 1 || s.PayType != ShopRow.CASH ? NO_SHOP_ITEM : SUCCESS;
			string code = "";
			if (ans == SUCCESS)
			{
				code = Guid.NewGuid().ToString("N");
				me.PurchaseCodes[code] = shopCode;
			}
			Answer(c, PROTOCOL.MC_REQUEST_AUTHENTICODE, new BodyWriter().Byte(ans).Int(shopCode).Str(code, 64));
		}

		/// <summary>
		/// A store receipt. Android: the payload must be a purchase code issued to the account for that
		/// shop code; iOS: the receipt itself names the purchase. A purchase already granted is
		/// answered with the fail flag set (the game consumes it without a reward). Granted: a candy
		/// pack (item_c type 1) adds its candy, the manager (type 0) is hired, a cash building goes
		/// into the inventory. Answer: the result, shop code, fail flag, bonus candy, bonus item, candy
		/// held.
		/// </summary>
		void CM_REQUEST_RECEIPT(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			byte os = r.Byte();
			r.Byte();
			int shopCode = r.Int();
			string receipt = r.Str(8192), payload = r.Str(1024);
			Account me = Me(c, ukey);
			ShopRow s = ShopRow.Get(shopCode);
			string purchase = os == 0 ? payload : receipt;
			byte ans = SUCCESS, fail = 0;
			int bonusCandy = 0, bonusItem = 0;
			if (me == null) ans = NOT_EXIST_USER;
			else if (s == null || s.PayType != ShopRow.CASH || receipt.Length == 0) ans = PURCHASE_REFUSED;
			else if (os == 0 && (!me.PurchaseCodes.TryGetValue(payload, out int issuedFor) || issuedFor != shopCode)) ans = PURCHASE_REFUSED;
			else if (me.GrantedPurchases.Contains(purchase)) fail = 1;
			else
			{
				me.GrantedPurchases.Add(purchase);
				string[] itemC = s.Type1 == 4 ? ShopTables.Row("item_c_attribute", s.Item) : null;
				string[] itemI = ShopTables.Row("item_i_attribute", s.Item);
				if (itemC != null && ShopTables.Int(itemC, 1) == 1)
				{
					bonusCandy = ShopTables.Int(itemC, 2);
					me.Candy += bonusCandy;
				}
				else if (itemC != null && ShopTables.Int(itemC, 1) == 0)
				{
					// The hired manager's settlement starts now.
					me.ManagerId = ShopTables.Int(itemC, 2);
					me.ManagerHarvestTime = Now();
					me.ManagerMiddleTime = 0;
					me.MiddleSumCoin = me.MiddleSumExp = 0;
				}
				else if (itemI != null)
				{
					me.AddInven(InvenOf(s.Item), s.Item);
					bonusItem = s.Item;
				}
				Log.Write("billing: " + me.Nick + " was granted shop item " + shopCode);
			}
			Answer(c, PROTOCOL.MC_REQUEST_RECEIPT, new BodyWriter().Byte(ans).Int(shopCode).Byte(fail).Int(bonusCandy).Int(bonusItem).Int(me != null ? me.Candy : 0));
		}

		/// <summary>Keeps the game's log of a purchase that went through (CLog_LspPayment). Answer: the result.</summary>
		void CM_LOG_PAYMENT(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			PaymentLog p = new PaymentLog
			{
				UKey = r.Int(), Market = r.Byte(), Currency = r.Short(), Transaction = r.Str(128), ItemId = r.Int(), ItemCount = r.Int(),
				Amount = r.Float(), PhoneNumber = r.Str(64), PhoneModel = r.Str(30), AppVersion = r.Str(10),
			};
			Account me = Me(c, ukey);
			if (me != null) me.Payments.Add(p);
			Answer(c, PROTOCOL.MC_LOG_PAYMENT, new BodyWriter().Byte(me == null ? NOT_EXIST_USER : SUCCESS));
		}

		/// <summary>
		/// A gift code's coins and candy, once per gift sequence and only for the account that the code
		/// names ("game_account"). Answer: the result, coins and candy added, coins and candy held.
		/// </summary>
		void CM_REQUEST_RALRATIA_CPI(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			int addCoin = r.Int(), addCandy = r.Int();
			byte count = r.Byte();
			List<int> sequences = new List<int> { r.Int(), r.Int(), r.Int() }.GetRange(0, Math.Min((int)count, 3));
			string code = r.Str(512);
			Account me = Me(c, ukey);
			byte ans = me == null ? NOT_EXIST_USER
				: count == 0 || !code.Contains("\"game_account\":\"" + me.UKey + "\"") || sequences.Exists(me.GiftSequences.Contains) ? PURCHASE_REFUSED : SUCCESS;
			if (ans == SUCCESS)
			{
				me.Coin += addCoin;
				me.Candy += addCandy;
				me.GiftSequences.UnionWith(sequences);
				Log.Write("gift code: " + me.Nick + " got " + addCoin + " coins, " + addCandy + " candy");
			}
			else addCoin = addCandy = 0;
			Answer(c, PROTOCOL.MC_REQUEST_RALRATIA_CPI, new BodyWriter().Byte(ans).Int(addCoin).Int(addCandy).Int(me != null ? me.Coin : 0).Int(me != null ? me.Candy : 0));
		}
	}
}
