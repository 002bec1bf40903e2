// The shop's purchases: a product placed from the shop (CM_BUY_STORE_*, one request per item type:
// floor, wall, normal, coop, mepa), a consumable of the candy tab (CM_BUY_DOLLAR_ITEM: coins, magic
// powder) and a snow-globe item (CM_BUY_ETC_ITEM: a bigger globe, or a globe, background or music into
// the inventory). Prices, locks and what an item gives come from the game's tables; a refused purchase
// changes nothing. Every answer carries the balances after it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace StandInServer
{
	/// <summary>Rows of the game's data tables (Resources/Attribute), by their first column, read once.
	/// The tables lie beside the program (the tests) or in the source tree above it (the server alone).</summary>
	public static class ShopTables
	{
		static readonly Dictionary<string, Dictionary<int, string[]>> s_Tables = new Dictionary<string, Dictionary<int, string[]>>();

		public static string[] Row(string table, int id)
		{
			lock (s_Tables)
			{
				if (!s_Tables.TryGetValue(table, out Dictionary<int, string[]> rows))
				{
					rows = new Dictionary<int, string[]>();
					string file = Path.Combine(Dir() ?? "", table + ".csv");
					if (File.Exists(file))
						foreach (string line in File.ReadAllLines(file))
						{
							string[] cols = line.Split(',');
							if (int.TryParse(cols[0], out int key)) rows[key] = cols;
						}
					else Log.Write("no table " + file);
					s_Tables[table] = rows;
				}
				rows.TryGetValue(id, out string[] row);
				return row;
			}
		}

		static string Dir()
		{
			for (string d = AppContext.BaseDirectory; !string.IsNullOrEmpty(d); d = Path.GetDirectoryName(d))
			{
				string a = Path.Combine(d, "Resources", "Attribute");
				if (Directory.Exists(a)) return a;
			}
			return null;
		}

		public static int Int(string[] row, int col) { return (int)double.Parse(row[col], CultureInfo.InvariantCulture); }
		public static float Num(string[] row, int col) { return float.Parse(row[col], CultureInfo.InvariantCulture); }
	}

	/// <summary>A row of shop_new_attribute: tab (Type1), list (Type2), kind (Type3), item, sale, the two
	/// buy limits (1 level, 2 deco points), pay type (0 free, 1 coin, 2 candy, 3 cash, 4 heart), price.</summary>
	public sealed class ShopRow
	{
		public int Id, Type1, Type2, Type3, Item, IsSale, LimType, LimValue, LimTypeA, LimValueA, PayType;
		public float Price;

		public const int FREE = 0, COIN = 1, CANDY = 2, CASH = 3, HEART = 4;

		public static ShopRow Get(int shopCode)
		{
			string[] r = ShopTables.Row("shop_new_attribute_en", shopCode);
			if (r == null) return null;
			return new ShopRow
			{
				Id = shopCode, Type1 = ShopTables.Int(r, 1), Type2 = ShopTables.Int(r, 2), Type3 = ShopTables.Int(r, 3), Item = ShopTables.Int(r, 4),
				IsSale = ShopTables.Int(r, 5), LimType = ShopTables.Int(r, 6), LimValue = ShopTables.Int(r, 7), LimTypeA = ShopTables.Int(r, 8),
				LimValueA = ShopTables.Int(r, 9), PayType = ShopTables.Int(r, 10), Price = ShopTables.Num(r, 11),
			};
		}

		/// <summary>The price in the row's currency; the magic powder upgrade costs more with each one.</summary>
		public int PriceFor(Account a)
		{
			if (Type1 == 4 && Type2 == 3 && Type3 == 0) return 15 * a.MaxPowderUpgradeCount + 15;
			return (int)Price;
		}
	}

	public sealed partial class GameServer
	{
		const byte NO_SHOP_ITEM = 5, LACK_OF_MONEY = 8, ITEM_LOCKED = 9, ALREADY_HELD = 10;

		/// <summary>Why the account may not buy the row paying in the game's currencies, or SUCCESS.</summary>
		static byte Refusal(Account a, ShopRow s)
		{
			if (s == null || s.IsSale != 1 || s.PayType == ShopRow.CASH) return NO_SHOP_ITEM;
			if ((s.LimType == 1 && s.LimValue > a.Level) || (s.LimTypeA == 2 && s.LimValueA > a.DecoPoint)) return ITEM_LOCKED;
			int price = s.PriceFor(a);
			switch (s.PayType)
			{
				case ShopRow.COIN: return a.Coin < price ? LACK_OF_MONEY : SUCCESS;
				case ShopRow.CANDY: return a.Candy < price ? LACK_OF_MONEY : SUCCESS;
				case ShopRow.HEART: return a.Heart < price ? LACK_OF_MONEY : SUCCESS;
				default: return SUCCESS;
			}
		}

		static void Pay(Account a, ShopRow s)
		{
			int price = s.PriceFor(a);
			switch (s.PayType)
			{
				case ShopRow.COIN: a.Coin -= price; break;
				case ShopRow.CANDY: a.Candy -= price; break;
				case ShopRow.HEART: a.Heart -= price; break;
			}
		}

		static BodyWriter Balances(BodyWriter w, Account a)
		{
			return w.Int(a != null ? a.Coin : 0).Int(a != null ? a.Candy : 0).Int(a != null ? a.Heart : 0);
		}

		/// <summary>
		/// The product of the shop code stands on the tile sent, of the type the request names; an item
		/// with a building time (item_i Building_Time) is under construction until then. Answer: the
		/// result, shop code, the object's key, its tile (item, x, y, direction), scale, build state
		/// (eBS_ByServer), when it is built, then coins, candy and hearts.
		/// </summary>
		void BuyStore(Client c, BodyReader r, byte dbType, PROTOCOL answer)
		{
			int ukey = r.UserIndex();
			int shopCode = r.Int();
			int item = r.Int();
			short x = r.Short(), y = r.Short();
			byte dir = r.Byte(), scale = r.Byte();
			Account me = Me(c, ukey);
			ShopRow s = ShopRow.Get(shopCode);
			string[] itemRow = ShopTables.Row("item_i_attribute", item);
			byte ans = me == null ? NOT_EXIST_USER : s == null || s.Item != item || s.Type1 == 3 || itemRow == null || ShopTables.Int(itemRow, 2) != dbType ? NO_SHOP_ITEM : Refusal(me, s);
			Placed p = null;
			if (ans == SUCCESS)
			{
				Pay(me, s);
				p = me.Place(dbType, item, x, y, dir, scale);
				int buildTime = ShopTables.Int(itemRow, 4);
				if (buildTime > 0)
				{
					p.BuildState = 1;
					p.HarvestTime = Now() + buildTime;
				}
				Log.Write("shop: " + me.Nick + " bought " + item + " (shop " + shopCode + ") at " + x + "," + y);
			}
			BodyWriter w = new BodyWriter().Byte(ans).Int(shopCode).Int(p != null ? p.UKey : 0).Int(item).Short(x).Short(y).Byte(dir).Byte(scale)
				.Byte(p != null ? p.BuildState : 0).Long(p != null ? p.HarvestTime : 0);
			Answer(c, answer, Balances(w, me));
		}

		void CM_BUY_STORE_FLOOR_TILE(Client c, BodyReader r) { BuyStore(c, r, Placed.FLOOR, PROTOCOL.MC_BUY_STORE_FLOOR_TILE); }
		void CM_BUY_STORE_WALL_OBJECT(Client c, BodyReader r) { BuyStore(c, r, Placed.WALL, PROTOCOL.MC_BUY_STORE_WALL_OBJECT); }
		void CM_BUY_STORE_NORMAL_OBJECT(Client c, BodyReader r) { BuyStore(c, r, Placed.NORMAL, PROTOCOL.MC_BUY_STORE_NORMAL_OBJECT); }
		void CM_BUY_STORE_COOP_OBJECT(Client c, BodyReader r) { BuyStore(c, r, Placed.COOP, PROTOCOL.MC_BUY_STORE_COOP_OBJECT); }
		void CM_BUY_STORE_MEPA_OBJECT(Client c, BodyReader r) { BuyStore(c, r, Placed.MEPA, PROTOCOL.MC_BUY_STORE_MEPA_OBJECT); }

		/// <summary>
		/// A consumable of the candy tab, by its item_c row: a coin pack (type 2) adds its Value in
		/// coins, the magic powder upgrade (type 4) raises the powder cap by its Value. Answer: the
		/// result, shop code, coins, candy, hearts, powder, powder cap, upgrades so far.
		/// </summary>
		void CM_BUY_DOLLAR_ITEM(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			int shopCode = r.Int();
			Account me = Me(c, ukey);
			ShopRow s = ShopRow.Get(shopCode);
			string[] itemRow = s != null ? ShopTables.Row("item_c_attribute", s.Item) : null;
			int type = itemRow != null ? ShopTables.Int(itemRow, 1) : -1;
			byte ans = me == null ? NOT_EXIST_USER : s == null || s.Type1 != 4 || (type != 2 && type != 4) ? NO_SHOP_ITEM : Refusal(me, s);
			if (ans == SUCCESS)
			{
				Pay(me, s);
				int value = ShopTables.Int(itemRow, 2);
				if (type == 2) me.Coin += value;
				else
				{
					me.MaxPowder += value;
					me.MaxPowderUpgradeCount++;
				}
				Log.Write("shop: " + me.Nick + " bought " + s.Item + " (shop " + shopCode + ")");
			}
			BodyWriter w = Balances(new BodyWriter().Byte(ans).Int(shopCode), me);
			Answer(c, PROTOCOL.MC_BUY_DOLLAR_ITEM, w.Int(me != null ? me.Powder : 0).Int(me != null ? me.MaxPowder : 0).Byte(me != null ? me.MaxPowderUpgradeCount : 0));
		}

		/// <summary>
		/// A snow-globe item, by its item_sg type: 0 the next bigger globe (one Expand_Scale step up),
		/// 1 a globe, 2 a background, 3 music, each into its inventory unless already held. Answer: the
		/// result, shop code, item, inventory type (255 for a bigger globe), inventory key, the globe
		/// size, then coins, candy and hearts.
		/// </summary>
		void CM_BUY_ETC_ITEM(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			int shopCode = r.Int();
			Account me = Me(c, ukey);
			ShopRow s = ShopRow.Get(shopCode);
			string[] sg = s != null && (s.Type1 == 3 || (s.Type1 == 0 && s.Type3 == 5)) ? ShopTables.Row("item_sg_attribute", s.Item) : null;
			int sgType = sg != null ? ShopTables.Int(sg, 1) : -1;
			byte invenType = sgType == 1 ? Account.GLOBE : sgType == 2 ? Account.BACKIMAGE : sgType == 3 ? Account.MUSIC : (byte)255;
			byte ans = me == null ? NOT_EXIST_USER : sg == null ? NO_SHOP_ITEM : Refusal(me, s);
			if (ans == SUCCESS)
			{
				if (sgType == 0)
				{
					string[] now = ShopTables.Row("item_sg_attribute", me.GlobeScale);
					if (now == null || ShopTables.Int(now, 6) + 1 != ShopTables.Int(sg, 6)) ans = ITEM_LOCKED;
				}
				else if (me.Inven(invenType).Exists(it => it.Item == s.Item)) ans = ALREADY_HELD;
			}
			InvenItem got = null;
			if (ans == SUCCESS)
			{
				Pay(me, s);
				if (sgType == 0) me.GlobeScale = s.Item;
				else got = me.AddInven(invenType, s.Item);
				Log.Write("shop: " + me.Nick + " bought " + s.Item + " (shop " + shopCode + ")");
			}
			BodyWriter w = new BodyWriter().Byte(ans).Int(shopCode).Int(s != null ? s.Item : 0).Byte(invenType).Int(got != null ? got.Key : 0)
				.Int(me != null ? me.GlobeScale : 0);
			Answer(c, PROTOCOL.MC_BUY_ETC_ITEM, Balances(w, me));
		}
	}
}
