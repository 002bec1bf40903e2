// Placed buildings: coop production (start with powder or candy, harvest), cooking at a table (start,
// harvest, the recipes' harvest counts), candy speed-ups of a construction, a production or a cook,
// selling, moving (place, direction, scale), upgrading, and the reward of a claimed guest event or bonus box. Each answer is computed from the account's objects, their
// timers and the account's balances, with the item tables of the game.
//
// The server takes the player's word on when a timer is up: a run starts on an object that is not
// producing, a harvest is taken from one that is. The times it sends are its own (seconds since 1970, on
// the clock that follows the player's game time, Clock), as in the store pages.
using System;
using System.Collections.Generic;

namespace StandInServer
{
	public sealed partial class GameServer
	{
		const byte NO_SUCH_OBJECT = 8, TOO_LITTLE = 9, BAD_STATE = 10;
		const byte BUILD_NORMAL = 0, BUILD_BUILDING = 1, BUILD_PRODUCING = 2;
		/// <summary>A speed-up costs one candy for each started block of this many seconds left, plus one.</summary>
		const int FAST_SECONDS = 1200;

		static D_item_i_attribute s_BuildingItems;
		static D_guest_event_attribute s_GuestEvents;
		static readonly Random s_Luck = new Random();

		static D_item_i_attribute._Data ItemData(int item)
		{
			if (s_BuildingItems == null) s_BuildingItems = new D_item_i_attribute("item_i_attribute");
			return s_BuildingItems.GetData(item);
		}

		static bool Lucky(int percent) { return s_Luck.Next(100) < percent; }

		/// <summary>The candy that finishing a timer at once costs: nothing when it is up (the game's Get_Fast_Producing_Cost).</summary>
		static int FastCost(long harvestTime)
		{
			long remain = harvestTime - Now();
			return remain <= 0 ? 0 : (int)(remain / FAST_SECONDS) + 1;
		}

		/// <summary>The placed object of that type and key, or null.</summary>
		static Placed PlacedObject(Account a, byte dbType, int key)
		{
			return a == null ? null : a.Objects.Find(o => o.DbType == dbType && o.UKey == key);
		}

		/// <summary>Skips the BaseTileInfo (item, x, y, direction) that the requests carry.</summary>
		static void SkipTile(BodyReader r) { r.Int(); r.Short(); r.Short(); r.Byte(); }

		//============================================================
		// coop production
		//============================================================
		void CM_ACTIVE_STORE_COOP_OBJECT(Client c, BodyReader r) { StartProducing(c, r, false); }
		void CM_ACTIVE_FROM_CANDY_COOP_OBJECT(Client c, BodyReader r) { StartProducing(c, r, true); }

		/// <summary>A run starts, paid with the item's Require_Powder, or by candy with its Need_Candy; it ends Harvest_Time from now.</summary>
		void StartProducing(Client c, BodyReader r, bool byCandy)
		{
			int ukey = r.UserIndex();
			int key = r.Int();
			SkipTile(r);
			Account me = Me(c, ukey);
			Placed p = PlacedObject(me, Placed.COOP, key);
			D_item_i_attribute._Data d = p != null ? ItemData(p.Item) : null;
			byte ans = me == null ? NOT_EXIST_USER : d == null ? NO_SUCH_OBJECT : p.BuildState == BUILD_PRODUCING ? BAD_STATE
				: (byCandy ? me.Candy < d.Need_Candy : me.Powder < d.Require_Powder) ? TOO_LITTLE : SUCCESS;
			if (ans == SUCCESS)
			{
				if (byCandy) me.Candy -= d.Need_Candy;
				else me.Powder -= d.Require_Powder;
				p.BuildState = BUILD_PRODUCING;
				p.HarvestTime = Now() + d.Harvest_Time;
			}
			Answer(c, byCandy ? PROTOCOL.MC_ACTIVE_FROM_CANDY_COOP_OBJECT : PROTOCOL.MC_ACTIVE_STORE_COOP_OBJECT, new BodyWriter().Byte(ans)
				.Int(key).Long(p != null ? p.HarvestTime : 0).Int(me != null ? me.Powder : 0).Int(me != null ? me.Candy : 0));
		}

		/// <summary>
		/// A run is collected: Harvest_Get_Coin and Harvest_Get_Candy, each by its chance in percent, and
		/// Harvest_Get_Exp; with a friend's accepted coop on it also Harvest_Coop_F_Get_Coin and
		/// Harvest_Coop_F_Get_exp, and the friend's coop goes onto her finish list, harvested. The object is
		/// Normal again and free of any friend's coop. The answer carries the balances after.
		/// </summary>
		void CM_HARVEST_STORE_COOP_OBJECT(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			int key = r.Int();
			SkipTile(r);
			Account me = Me(c, ukey);
			Placed p = PlacedObject(me, Placed.COOP, key);
			D_item_i_attribute._Data d = p != null ? ItemData(p.Item) : null;
			byte ans = me == null ? NOT_EXIST_USER : d == null ? NO_SUCH_OBJECT : p.BuildState != BUILD_PRODUCING ? BAD_STATE : SUCCESS;
			List<BodyWriter> ups = new List<BodyWriter>();
			if (ans == SUCCESS)
			{
				if (Lucky(d.Harvest_Get_Coin_Probability)) me.Coin += d.Harvest_Get_Coin;
				if (Lucky(d.Harvest_Get_Candy_Probability)) me.Candy += d.Harvest_Get_Candy;
				int exp = d.Harvest_Get_Exp;
				Account helper = p.CoopState == TABLE_ACCEPTED ? World.ByKey(p.CoopUserKey) : null;
				CoopAtFriend coop = helper == null ? null : helper.CoopStates.Find(s => s.FriendKey == me.UKey && s.ObjectKey == key && s.State == COOP_ACCEPTED);
				if (coop != null)
				{
					me.Coin += d.Harvest_Coop_F_Get_Coin;
					exp += d.Harvest_Coop_F_Get_exp;
					EndCoop(helper, coop, p, COOP_HARVESTED);
					Log.Write("coop: " + me.Nick + " harvests " + key + " with " + helper.Nick);
				}
				ups = GainExp(me, exp);
				p.BuildState = BUILD_NORMAL;
				p.HarvestTime = Now();
				p.CoopUserKey = 0;
				p.CoopLevel = 0;
				p.CoopState = 0;
			}
			Answer(c, PROTOCOL.MC_HARVEST_STORE_COOP_OBJECT, new BodyWriter().Byte(ans).Int(key).Long(p != null ? p.HarvestTime : 0)
				.Int(me != null ? me.Coin : 0).Int(me != null ? me.Exp : 0).Int(me != null ? me.Candy : 0));
			SendLevelUps(c, ups);
		}

		//============================================================
		// speed-ups
		//============================================================
		/// <summary>A coop's construction ends now; the object is Normal.</summary>
		void CM_INTERIOR_FAST_BUILDING(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			int key = r.Int();
			SkipTile(r);
			r.Long();
			Account me = Me(c, ukey);
			Placed p = PlacedObject(me, Placed.COOP, key);
			byte ans = me == null ? NOT_EXIST_USER : p == null ? NO_SUCH_OBJECT : p.BuildState != BUILD_BUILDING ? BAD_STATE
				: me.Candy < FastCost(p.HarvestTime) ? TOO_LITTLE : SUCCESS;
			if (ans == SUCCESS)
			{
				me.Candy -= FastCost(p.HarvestTime);
				p.BuildState = BUILD_NORMAL;
				p.HarvestTime = Now();
			}
			Answer(c, PROTOCOL.MC_INTERIOR_FAST_BUILDING, new BodyWriter().Byte(ans).Int(key).Long(p != null ? p.HarvestTime : 0).Int(me != null ? me.Candy : 0));
		}

		/// <summary>A coop's run ends now; it stays producing until it is harvested.</summary>
		void CM_INTERIOR_FAST_HARVEST(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			int key = r.Int();
			SkipTile(r);
			r.Long();
			Account me = Me(c, ukey);
			Placed p = PlacedObject(me, Placed.COOP, key);
			byte ans = me == null ? NOT_EXIST_USER : p == null ? NO_SUCH_OBJECT : p.BuildState != BUILD_PRODUCING ? BAD_STATE
				: me.Candy < FastCost(p.HarvestTime) ? TOO_LITTLE : SUCCESS;
			if (ans == SUCCESS)
			{
				me.Candy -= FastCost(p.HarvestTime);
				p.HarvestTime = Math.Min(p.HarvestTime, Now());
			}
			Answer(c, PROTOCOL.MC_INTERIOR_FAST_HARVEST, new BodyWriter().Byte(ans).Int(key).Long(p != null ? p.HarvestTime : 0).Int(me != null ? me.Candy : 0));
		}

		/// <summary>The cook on a table (its menu) ends now.</summary>
		void CM_COOK_FAST_HARVEST(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			int key = r.Int();
			int cook = r.Int();
			SkipTile(r);
			r.Long();
			Account me = Me(c, ukey);
			Placed p = PlacedObject(me, Placed.MEPA, key);
			byte ans = me == null ? NOT_EXIST_USER : p == null ? NO_SUCH_OBJECT : p.MenuId == 0 || p.MenuId != cook ? BAD_STATE
				: me.Candy < FastCost(p.HarvestTime) ? TOO_LITTLE : SUCCESS;
			if (ans == SUCCESS)
			{
				me.Candy -= FastCost(p.HarvestTime);
				p.HarvestTime = Math.Min(p.HarvestTime, Now());
			}
			Answer(c, PROTOCOL.MC_COOK_FAST_HARVEST, new BodyWriter().Byte(ans).Int(key).Int(cook).Long(p != null ? p.HarvestTime : 0)
				.Int(me != null ? me.Candy : 0));
		}

		//============================================================
		// cooking
		//============================================================
		/// <summary>
		/// A recipe of cook_attribute starts on a free table, paid with its Buy_Value in its Buy_Type (1 coins,
		/// 2 candy); it is the table's menu until its Harvest_Time from now. Answer: the result, the table, the
		/// recipe, when it is done, coins and candy.
		/// </summary>
		void CM_SELECT_MAKE_COOKING(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			int key = r.Int();
			r.Byte();
			int cook = r.Int();
			r.Byte(); r.Byte();
			SkipTile(r);
			Account me = Me(c, ukey);
			Placed p = PlacedObject(me, Placed.MEPA, key);
			string[] row = ShopTables.Row("cook_attribute", cook);
			ShopRow price = row == null ? null : new ShopRow { IsSale = 1, PayType = ShopTables.Int(row, 1), Price = ShopTables.Int(row, 2) };
			byte ans = me == null ? NOT_EXIST_USER : p == null || row == null ? NO_SUCH_OBJECT : p.MenuId != 0 ? BAD_STATE : Refusal(me, price);
			if (ans == SUCCESS)
			{
				Pay(me, price);
				p.MenuId = cook;
				p.HarvestTime = Now() + ShopTables.Int(row, 3);
			}
			Answer(c, PROTOCOL.MC_SELECT_MAKE_COOKING, new BodyWriter().Byte(ans).Int(key).Int(cook).Long(p != null ? p.HarvestTime : 0)
				.Int(me != null ? me.Coin : 0).Int(me != null ? me.Candy : 0));
		}

		/// <summary>
		/// A cook is collected: its row's Harvest_Get_Coin and Harvest_Get_Candy, each by its chance in percent,
		/// Harvest_Get_Exp and Harvest_Get_Powder. The table is free, and the recipe's harvest count goes up by
		/// one. Answer: the result, the table, the recipe, the time, coins, exp, candy, powder and the count.
		/// </summary>
		void CM_HARVEST_STORE_COOKING_OBJECT(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			int key = r.Int();
			int cook = r.Int();
			SkipTile(r);
			Account me = Me(c, ukey);
			Placed p = PlacedObject(me, Placed.MEPA, key);
			string[] row = ShopTables.Row("cook_attribute", cook);
			byte ans = me == null ? NOT_EXIST_USER : p == null || row == null ? NO_SUCH_OBJECT : p.MenuId != cook ? BAD_STATE : SUCCESS;
			List<BodyWriter> ups = new List<BodyWriter>();
			int count = 0;
			if (ans == SUCCESS)
			{
				if (Lucky(ShopTables.Int(row, 5))) me.Coin += ShopTables.Int(row, 6);
				if (Lucky(ShopTables.Int(row, 8))) me.Candy += ShopTables.Int(row, 9);
				me.Powder += ShopTables.Int(row, 11);
				ups = GainExp(me, ShopTables.Int(row, 4));
				me.RecipeExp.TryGetValue(cook, out count);
				me.RecipeExp[cook] = ++count;
				p.MenuId = 0;
				p.HarvestTime = Now();
			}
			Answer(c, PROTOCOL.MC_HARVEST_STORE_COOKING_OBJECT, new BodyWriter().Byte(ans).Int(key).Int(cook).Long(p != null ? p.HarvestTime : 0)
				.Int(me != null ? me.Coin : 0).Int(me != null ? me.Exp : 0).Int(me != null ? me.Candy : 0).Int(me != null ? me.Powder : 0).Int(count));
			SendLevelUps(c, ups);
		}

		/// <summary>Answer: the result, then each recipe harvested at least once with its count.</summary>
		void CM_LOAD_CHEF_MENU_STATE(Client c, BodyReader r)
		{
			Account me = Me(c, r.UserIndex());
			BodyWriter w = new BodyWriter().Byte(me == null ? NOT_EXIST_USER : SUCCESS).Byte((byte)(me != null ? me.RecipeExp.Count : 0));
			if (me != null)
				foreach (KeyValuePair<int, int> e in me.RecipeExp)
					w.Int(e.Key).Int(e.Value);
			Answer(c, PROTOCOL.MC_LOAD_CHEF_MENU_STATE, w);
		}

		//============================================================
		// sell, move, upgrade
		//============================================================
		void CM_SELL_STORE_FLOOR_TILE(Client c, BodyReader r) { SellObject(c, r, Placed.FLOOR); }
		void CM_SELL_STORE_WALL_OBJECT(Client c, BodyReader r) { SellObject(c, r, Placed.WALL); }
		void CM_SELL_STORE_NORMAL_OBJECT(Client c, BodyReader r) { SellObject(c, r, Placed.NORMAL); }
		void CM_SELL_STORE_COOP_OBJECT(Client c, BodyReader r) { SellObject(c, r, Placed.COOP); }
		void CM_SELL_STORE_MEPA_OBJECT(Client c, BodyReader r) { SellObject(c, r, Placed.MEPA); }

		/// <summary>The object leaves the shop for its Sale_Coin_Value; the answer carries the coins after.</summary>
		void SellObject(Client c, BodyReader r, byte dbType)
		{
			int ukey = r.UserIndex();
			int key = r.Int();
			SkipTile(r);
			Account me = Me(c, ukey);
			Placed p = PlacedObject(me, dbType, key);
			D_item_i_attribute._Data d = p != null ? ItemData(p.Item) : null;
			byte ans = me == null ? NOT_EXIST_USER : d == null ? NO_SUCH_OBJECT : SUCCESS;
			if (ans == SUCCESS)
			{
				me.Objects.Remove(p);
				me.Coin += d.Sale_Coin_Value;
			}
			Answer(c, PROTOCOL.MC_SELL_STORE_FLOOR_TILE + 2 * dbType, new BodyWriter().Byte(ans).Int(key).Int(me != null ? me.Coin : 0));
		}

		void CM_MOVE_STORE_FLOOR_TILE(Client c, BodyReader r) { MoveObject(c, r, Placed.FLOOR); }
		void CM_MOVE_STORE_WALL_OBJECT(Client c, BodyReader r) { MoveObject(c, r, Placed.WALL); }
		void CM_MOVE_STORE_NORMAL_OBJECT(Client c, BodyReader r) { MoveObject(c, r, Placed.NORMAL); }
		void CM_MOVE_STORE_COOP_OBJECT(Client c, BodyReader r) { MoveObject(c, r, Placed.COOP); }
		void CM_MOVE_STORE_MEPA_OBJECT(Client c, BodyReader r) { MoveObject(c, r, Placed.MEPA); }

		/// <summary>The object takes the tile, direction and scale step sent; the answer repeats where it stands.</summary>
		void MoveObject(Client c, BodyReader r, byte dbType)
		{
			int ukey = r.UserIndex();
			int key = r.Int();
			r.Int();
			short x = r.Short(), y = r.Short();
			byte dir = r.Byte();
			byte scale = r.Byte();
			Account me = Me(c, ukey);
			Placed p = PlacedObject(me, dbType, key);
			byte ans = me == null ? NOT_EXIST_USER : p == null ? NO_SUCH_OBJECT : SUCCESS;
			if (ans == SUCCESS)
			{
				p.X = x;
				p.Y = y;
				p.Dir = dir;
				p.Scale = scale;
			}
			Answer(c, PROTOCOL.MC_MOVE_STORE_FLOOR_TILE + 2 * dbType, new BodyWriter().Byte(ans).Int(key)
				.Int(p != null ? p.Item : 0).Short(p != null ? p.X : x).Short(p != null ? p.Y : y).Byte(p != null ? p.Dir : dir).Byte(p != null ? p.Scale : scale));
		}

		/// <summary>
		/// The object becomes its Upgrade_Item_ID, Normal, for Upgrade_Buy_Value coins (Upgrade_Buy_Type 1)
		/// or candy (2). The answer carries the new item and the balances after.
		/// </summary>
		void CM_INTERIOR_UPGRADE(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			byte type = r.Byte();
			int key = r.Int();
			SkipTile(r);
			Account me = Me(c, ukey);
			Placed p = PlacedObject(me, type, key);
			D_item_i_attribute._Data d = p != null ? ItemData(p.Item) : null;
			bool byCoin = d != null && d.Upgrade_Buy_Type == 1;
			byte ans = me == null ? NOT_EXIST_USER : d == null ? NO_SUCH_OBJECT : d.Is_Upgrade == 0 || ItemData(d.Upgrade_Item_ID) == null ? BAD_STATE
				: (byCoin ? me.Coin : me.Candy) < d.Upgrade_Buy_Value ? TOO_LITTLE : SUCCESS;
			if (ans == SUCCESS)
			{
				if (byCoin) me.Coin -= d.Upgrade_Buy_Value;
				else me.Candy -= d.Upgrade_Buy_Value;
				p.Item = d.Upgrade_Item_ID;
				p.BuildState = BUILD_NORMAL;
				p.HarvestTime = 0;
			}
			Answer(c, PROTOCOL.MC_INTERIOR_UPGRADE, new BodyWriter().Byte(ans).Byte(type).Int(key).Int(p != null ? p.Item : 0)
				.Int(me != null ? me.Coin : 0).Int(me != null ? me.Candy : 0));
		}

		//============================================================
		// guest events and bonus boxes
		//============================================================
		/// <summary>
		/// The reward of a guest event (type 0, a visitor) or a bonus box (type 1), by its row of
		/// guest_event_attribute: coins between its min and max, candy and hearts, each by its chance.
		/// The answer carries what was won.
		/// </summary>
		void CM_HARVEST_GUEST_EVENT(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			byte type = r.Byte();
			int key = r.Int();
			Account me = Me(c, ukey);
			if (s_GuestEvents == null) s_GuestEvents = new D_guest_event_attribute("guest_event_attribute");
			D_guest_event_attribute._Data d = s_GuestEvents.GetData(type);
			int coin = 0, candy = 0, heart = 0;
			byte ans = me == null ? NOT_EXIST_USER : d == null ? NO_SUCH_OBJECT : SUCCESS;
			if (ans == SUCCESS)
			{
				if (Lucky(d.Get_Coin_Probability)) coin = s_Luck.Next(d.Event_Get_Min_Coin, d.Event_Get_Max_Coin + 1);
				if (Lucky(d.Get_Candy_Probability)) candy = d.Event_Get_Candy;
				if (Lucky(d.Get_Heart_Probability)) heart = d.Get_Heart_Value;
				me.Coin += coin;
				me.Candy += candy;
				me.Heart += heart;
			}
			Answer(c, PROTOCOL.MC_HARVEST_GUEST_EVENT, new BodyWriter().Byte(ans).Byte(type).Int(key).Int(coin).Int(candy).Int(heart));
		}
	}
}
