// Loading a shop: the join, the user data, the store pages (floor, wall, normal, shared menu, coop;
// 10 slots a page), the chefs, the store base, the friend list with levels, the player's coops at
// friends' shops, a friend's side-panel info, the sleeping-friend check, the quests and the ping.
// Joining counts as playing (Account.LastPlayed).
// Each answer is computed from the state of the account it names.
using System;
using System.Collections.Generic;

namespace StandInServer
{
	public sealed partial class GameServer
	{
		const int PAGE = 10;

		static long Now() { return Clock.Now(); }

		/// <summary>The items of one page: page 1 is the first 10.</summary>
		static List<T> PageOf<T>(List<T> all, int page)
		{
			int from = Math.Max(0, (page - 1) * PAGE);
			return from >= all.Count ? new List<T>() : all.GetRange(from, Math.Min(PAGE, all.Count - from));
		}

		/// <summary>The account that this connection joined as, else the one the request names.</summary>
		Account Me(Client c, int ukey)
		{
			return c.User ?? World.ByKey(ukey);
		}

		void CM_NATIVE_SERVER_USER_JOIN(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			string id = r.Str(13);
			Account a = World.ByKey(ukey);
			if (a == null)
			{
				Log.Write("join: no account " + ukey + " (" + id + ")");
				Answer(c, PROTOCOL.MC_NATIVE_SERVER_USER_JOIN, new BodyWriter().Byte(NOT_EXIST_USER).Int(0).Str("", 13).Long(Now()).Long(0));	// no option flags: 8 zero bytes
				return;
			}
			c.User = a;
			a.LastPlayed = Now();
			Log.Write("join: " + a.Nick + " (" + a.UKey + ")");
			BodyWriter w = new BodyWriter().Byte(SUCCESS).Int(a.UKey).Str(a.Nick, 13).Long(Now());
			foreach (byte b in a.Options) w.Byte(b);
			Answer(c, PROTOCOL.MC_NATIVE_SERVER_USER_JOIN, w);
		}

		void CM_LOAD_USERDATA_INFO(Client c, BodyReader r)
		{
			r.UserIndex();
			Account a = World.ByKey(r.Int());
			// An unknown user is answered with the whole layout, its fields empty.
			BodyWriter w = new BodyWriter().Byte(a == null ? NOT_EXIST_USER : SUCCESS);
			if (a == null) a = new Account();
			w.Byte(a.Sex).Byte(a.Age)
				.Int(a.Coin).Int(a.Candy).Int(a.Powder).Int(a.MaxPowder).Int(a.DecoPoint).Int(a.Heart).Int(a.Exp).Byte(a.Level)
				.Int(a.ManagerId).Long(a.ManagerMiddleTime).Int(a.MiddleSumCoin).Int(a.MiddleSumExp).Long(a.ManagerHarvestTime)
				.Int(a.BackImage).Int(a.BackMusic).Int(a.Globe).Int(a.GlobeScale).Int(a.LastPosUserUID)
				.Byte(a.StarPopupFlag).Byte(a.MaxPowderUpgradeCount).Byte(a.OpeningFlag).Byte(a.PictureFlag)
				.Byte(a.TutorialFlag).Byte(a.ShowPictureFlag).Byte(a.FirstPaymentFlag).Byte(a.DailyEventCount)
				.Byte(a.RoseSendAble).Int(a.RoseCount);
			Answer(c, PROTOCOL.MC_LOAD_USERDATA_INFO, w);
		}

		/// <summary>The page header of every store page: the shop's key, the page and how many slots are used.</summary>
		BodyWriter StorePage(BodyReader r, byte dbType, out Account shop, out List<Placed> items)
		{
			r.UserIndex();
			int move = r.Int();
			byte page = r.Byte();
			shop = World.ByKey(move);
			items = shop == null ? new List<Placed>() : PageOf(shop.ObjectsOf(dbType), page);
			return new BodyWriter().Byte(shop == null ? NOT_EXIST_USER : SUCCESS).Int(move).Byte(page).Byte(items.Count);
		}

		static BodyWriter Tile(BodyWriter w, Placed p)
		{
			return w.Int(p.UKey).Int(p.Item).Short(p.X).Short(p.Y).Byte(p.Dir);
		}

		/// <summary>Slots past the used ones are sent empty: every page carries all 10.</summary>
		static void Empty(BodyWriter w, int used, int bytesPerSlot)
		{
			for (int i = used; i < PAGE; i++)
				for (int b = 0; b < bytesPerSlot; b++) w.Byte(0);
		}

		void CM_LOAD_STORE_FLOOR_TILE(Client c, BodyReader r)
		{
			BodyWriter w = StorePage(r, Placed.FLOOR, out Account shop, out List<Placed> items);
			foreach (Placed p in items) Tile(w, p);
			Empty(w, items.Count, 13);
			Answer(c, PROTOCOL.MC_LOAD_STORE_FLOOR_TILE, w);
		}

		void CM_LOAD_STORE_WALL_OBJECT(Client c, BodyReader r)
		{
			BodyWriter w = StorePage(r, Placed.WALL, out Account shop, out List<Placed> items);
			foreach (Placed p in items) Tile(w, p).Byte(p.Scale);
			Empty(w, items.Count, 14);
			Answer(c, PROTOCOL.MC_LOAD_STORE_WALL_OBJECT, w);
		}

		void CM_LOAD_STORE_NORMAL_OBJECT(Client c, BodyReader r)
		{
			BodyWriter w = StorePage(r, Placed.NORMAL, out Account shop, out List<Placed> items);
			foreach (Placed p in items) Tile(w, p).Byte(p.Scale);
			Empty(w, items.Count, 14);
			Answer(c, PROTOCOL.MC_LOAD_STORE_NORMAL_OBJECT, w);
		}

		void CM_LOAD_STORE_COOP_OBJECT(Client c, BodyReader r)
		{
			BodyWriter w = StorePage(r, Placed.COOP, out Account shop, out List<Placed> items);
			foreach (Placed p in items)
			{
				Account friend = p.CoopUserKey != 0 ? World.ByKey(p.CoopUserKey) : null;
				Tile(w, p).Byte(p.Scale).Int(p.CoopUserKey).Byte(p.CoopLevel).Byte(p.CoopState).Byte(p.BuildState).Long(p.HarvestTime)
					.Byte(friend != null ? friend.PictureFlag : 0);
			}
			Empty(w, items.Count, 30);
			foreach (Placed p in items)
			{
				Account friend = p.CoopUserKey != 0 ? World.ByKey(p.CoopUserKey) : null;
				w.Byte(friend != null ? friend.ShowPictureFlag : 0);
			}
			Empty(w, items.Count, 1);
			Answer(c, PROTOCOL.MC_LOAD_STORE_COOP_OBJECT, w);
		}

		void CM_LOAD_STORE_MEPA_OBJECT(Client c, BodyReader r)
		{
			BodyWriter w = StorePage(r, Placed.MEPA, out Account shop, out List<Placed> items);
			foreach (Placed p in items)
			{
				Account friend = p.MepaUserKey != 0 ? World.ByKey(p.MepaUserKey) : null;
				Tile(w, p).Byte(p.Scale).Int(p.MenuId).Int(p.MepaUserKey).Byte(p.MepaState).Long(p.HarvestTime)
					.Byte(friend != null ? friend.PictureFlag : 0);
			}
			Empty(w, items.Count, 32);
			foreach (Placed p in items)
			{
				Account friend = p.MepaUserKey != 0 ? World.ByKey(p.MepaUserKey) : null;
				w.Byte(friend != null ? friend.ShowPictureFlag : 0);
			}
			Empty(w, items.Count, 1);
			Answer(c, PROTOCOL.MC_LOAD_STORE_MEPA_OBJECT, w);
		}

		/// <summary>The chefs bought in the shop: a count, then 10 chef-id slots.</summary>
		void CM_LOAD_CHEF_STATE(Client c, BodyReader r)
		{
			r.UserIndex();
			int move = r.Int();
			Account shop = World.ByKey(move);
			BodyWriter w = new BodyWriter().Byte(shop == null ? NOT_EXIST_USER : SUCCESS).Int(move);
			List<byte> chefs = shop == null ? new List<byte>() : shop.Chefs.GetRange(0, Math.Min(PAGE, shop.Chefs.Count));
			w.Byte(chefs.Count);
			foreach (byte id in chefs) w.Byte(id);
			Empty(w, chefs.Count, 1);
			Answer(c, PROTOCOL.MC_LOAD_CHEF_STATE, w);
		}

		/// <summary>The coop and shared-menu counters of a shop; with the friend flag, a friend-list probe.</summary>
		void CM_LOAD_STORE_BASE(Client c, BodyReader r)
		{
			r.UserIndex();
			int move = r.Int();
			byte friendFlag = r.Byte();
			Account shop = World.ByKey(move);
			BodyWriter w = new BodyWriter().Byte(shop == null ? NOT_EXIST_USER : SUCCESS).Int(move).Byte(friendFlag);
			if (shop == null) shop = new Account();
			int coopBusy = shop.ObjectsOf(Placed.COOP).FindAll(o => o.CoopUserKey != 0).Count;
			int mepaBusy = shop.ObjectsOf(Placed.MEPA).FindAll(o => o.MepaUserKey != 0).Count;
			w.Short(shop.MaxTotalCoop).Short(shop.CurTotalCoop)
				.Short(shop.MaxCoopObject).Short(coopBusy)
				.Short(shop.MaxMepaObject).Short(mepaBusy)
				.Byte(shop.InsertHeartCount).Byte(shop.ReceiveHeartCount).Byte(shop.MaxHeartCount).Long(shop.CoopRefillTime);
			Answer(c, PROTOCOL.MC_LOAD_STORE_BASE, w);
		}

		/// <summary>A page of the users the player added: key, nickname, level, friend state (World.FriendState), hearts given, new flag.</summary>
		void CM_LOAD_FRIEND_LEVEL_LIST(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			byte page = r.Byte();
			Account me = Me(c, ukey);
			List<int> friends = me == null ? new List<int>() : PageOf(me.Friends, page);
			BodyWriter w = new BodyWriter().Byte(me == null ? NOT_EXIST_USER : SUCCESS).Byte(page).Byte(friends.Count);
			foreach (int key in friends)
			{
				Account f = World.ByKey(key);
				w.Int(key).Str(f != null ? f.Nick : "", 13).Byte(f != null ? f.Level : 1).Byte(World.FriendState(me, key)).Byte(me.HeartsGivenTo(key)).Byte(0);
			}
			Empty(w, friends.Count, 4 + 26 + 4);
			Answer(c, PROTOCOL.MC_LOAD_FRIEND_LEVEL_LIST, w);
		}

		static void CoopPage(BodyWriter w, List<CoopAtFriend> list, bool withTimes)
		{
			foreach (CoopAtFriend s in list)
			{
				w.Int(s.FriendKey).Int(s.ObjectKey).Int(s.Item).Byte(s.State);
				if (withTimes) w.Long(s.FirstFailTime).Long(s.SecondFailTime);
			}
			Empty(w, list.Count, withTimes ? 29 : 13);
		}

		void CM_LOAD_COOPSTATE(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			byte page = r.Byte();
			Account me = Me(c, ukey);
			List<CoopAtFriend> list = me == null ? new List<CoopAtFriend>() : PageOf(me.CoopStates, page);
			BodyWriter w = new BodyWriter().Byte(me == null ? NOT_EXIST_USER : SUCCESS).Byte(page).Byte(list.Count);
			CoopPage(w, list, true);
			Answer(c, PROTOCOL.MC_LOAD_COOPSTATE, w);
		}

		void CM_LOAD_FINISH_COOP(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			byte page = r.Byte();
			Account me = Me(c, ukey);
			List<CoopAtFriend> list = me == null ? new List<CoopAtFriend>() : PageOf(me.FinishedCoops, page);
			BodyWriter w = new BodyWriter().Byte(me == null ? NOT_EXIST_USER : SUCCESS).Byte(page).Byte(list.Count);
			CoopPage(w, list, false);
			Answer(c, PROTOCOL.MC_LOAD_FINISH_COOP, w);
		}

		/// <summary>A user's side-panel info: nickname, level, roses and the support point (not kept here: 0).</summary>
		void CM_LOAD_FRIEND_BASEINFO(Client c, BodyReader r)
		{
			r.UserIndex();
			int friendKey = r.Int();
			byte flag = r.Byte();
			int objectKey = r.Int();
			Account f = World.ByKey(friendKey);
			BodyWriter w = new BodyWriter().Byte(f == null ? NOT_EXIST_USER : SUCCESS).Int(friendKey).Byte(flag).Int(objectKey);
			if (f == null) f = new Account();
			w.Str(f.Nick, 13).Byte(f.Level).Int(f.RoseCount).Int(0);
			Answer(c, PROTOCOL.MC_LOAD_FRIEND_BASEINFO, w);
		}

		/// <summary>
		/// How long an account has not played when it sleeps: 2 days, when the first of the game's
		/// come-back notices ("We miss you", string_notice 23, Global.Push_Inactivity_User) reaches it.
		/// </summary>
		const long SLEEP_SECONDS = 2 * 86400;

		/// <summary>Whether the account is there and played within SLEEP_SECONDS.</summary>
		bool Plays(Account a) { return a != null && Now() - a.LastPlayed < SLEEP_SECONDS; }

		/// <summary>
		/// Whether the messenger friend (the Facebook key their account signed in with) plays here and
		/// sleeps, and whether I invited them back already; an unknown key is not sleeping.
		/// </summary>
		void CM_LOAD_CHECK_SLEEP_USER(Client c, BodyReader r)
		{
			Account me = Me(c, r.UserIndex());
			r.Long();
			long friendKakao = r.Long();
			Account f = World.BySignIn(new SignIn { Lca = 2, FbKey = friendKakao });
			BodyWriter w = new BodyWriter().Byte(f == null ? NOT_EXIST_USER : SUCCESS).Long(friendKakao).Int(f != null ? f.UKey : 0);
			w.Byte(f != null && !Plays(f) ? 1 : 0).Byte(me != null && me.SleepInvites.Contains(friendKakao) ? 1 : 0).Str(f != null ? f.Nick : "", 13);
			Answer(c, PROTOCOL.MC_LOAD_CHECK_SLEEP_USER, w);
		}

		/// <summary>The held quest of each giver (ids, states, counts, targets), the repeat quest, then the finished ones.</summary>
		void CM_LOAD_ING_QUEST(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			Account me = Me(c, ukey);
			BodyWriter w = new BodyWriter().Byte(me == null ? NOT_EXIST_USER : SUCCESS);
			QuestSlot[] q = me != null ? me.Quests : new[] { new QuestSlot(), new QuestSlot(), new QuestSlot(), new QuestSlot(), new QuestSlot() };
			foreach (QuestSlot s in q) w.Int(s.Id);
			foreach (QuestSlot s in q) w.Byte(s.State);
			foreach (QuestSlot s in q) w.Short(s.Count);
			foreach (QuestSlot s in q) w.Short(s.Max);
			w.Int(0).Byte(0).Short(0).Short(0);
			foreach (QuestSlot s in q) w.Int(s.FinishedId);
			Answer(c, PROTOCOL.MC_LOAD_ING_QUEST, w);
		}

		void CM_TEST_PING(Client c, BodyReader r)
		{
			r.UserIndex();
			byte type = r.Byte();
			Answer(c, PROTOCOL.MC_TEST_PING, new BodyWriter().Byte(SUCCESS).Byte(type));
		}
	}
}
