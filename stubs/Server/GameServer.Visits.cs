// Visits to friends' houses: giving hearts there (up to 3 a friend a day, only to a user the
// player added) and collecting at home the hearts that friends left (a heart given earns the giver
// one and leaves one for the friend; a heart collected earns one); asking to join the production of
// a friend's coop table, and the ends of such coops (the requester's game reports the deadlines
// that passed: not accepted in a day, rejected; accepted, harvested after two) and their finish list,
// where a harvested one pays the helper her share.
using System;
using System.Collections.Generic;

namespace StandInServer
{
	public sealed partial class GameServer
	{
		void CM_GIVE_HEART_FRIEND(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			int friendKey = r.Int();
			int npcKey = r.Int();
			r.Byte();
			Account me = Me(c, ukey);
			Account friend = World.ByKey(friendKey);
			if (me == null || friend == null)
			{
				Answer(c, PROTOCOL.MC_GIVE_HEART_FRIEND, new BodyWriter().Byte(NOT_EXIST_USER).Int(npcKey).Int(0).Int(me != null ? me.Heart : 0));
				return;
			}
			byte state = World.FriendState(me, friendKey);
			int earn = 0;
			if ((state == World.BUDDY || state == World.SUPPORT) && me.HeartsGivenTo(friendKey) < Account.HEARTS_A_DAY)
			{
				me.CountHeartGiven(friendKey);
				World.LeaveHeart(me, friend);
				me.Heart++;
				earn = 1;
			}
			Answer(c, PROTOCOL.MC_GIVE_HEART_FRIEND, new BodyWriter().Byte(SUCCESS).Int(npcKey).Int(earn).Int(me.Heart));
		}

		/// <summary>A page of the hearts waiting in the player's house: 10 slots of heart key and friend key.</summary>
		void CM_LOAD_HEART_FROM_FRIEND(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			byte page = r.Byte();
			Account me = Me(c, ukey);
			List<LeftHeart> list = me == null ? new List<LeftHeart>() : PageOf(me.LeftHearts, page);
			BodyWriter w = new BodyWriter().Byte(me == null ? NOT_EXIST_USER : SUCCESS).Byte(page).Byte(list.Count);
			foreach (LeftHeart h in list) w.Int(h.Key).Int(h.FromKey);
			Empty(w, list.Count, 8);
			Answer(c, PROTOCOL.MC_LOAD_HEART_FROM_FRIEND, w);
		}

		void CM_GET_HEART_FROM_FRIEND(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			int heartKey = r.Int();
			r.Int();
			r.Int();
			Account me = Me(c, ukey);
			LeftHeart h = me == null ? null : me.LeftHearts.Find(x => x.Key == heartKey);
			int earn = 0;
			if (h != null)
			{
				me.LeftHearts.Remove(h);
				me.Heart++;
				earn = 1;
			}
			Answer(c, PROTOCOL.MC_GET_HEART_FROM_FRIEND, new BodyWriter().Byte(me == null ? NOT_EXIST_USER : SUCCESS).Int(heartKey).Int(earn).Int(me != null ? me.Heart : 0));
		}

		const byte COOP_REQUEST = 1, COOP_REJECTED = 2, COOP_ACCEPTED = 3, COOP_HARVESTED = 4, PRODUCING = 2;
		const byte REFUSED = 5;
		const long DAY = 24 * 3600;

		/// <summary>Joining a friend's producing coop table that has no coop yet, one coop a friend.</summary>
		void CM_REQUEST_COOP(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			int friendKey = r.Int();
			int objectKey = r.Int();
			int item = r.Int();
			Account me = Me(c, ukey);
			Account owner = World.ByKey(friendKey);
			Placed table = owner == null ? null : owner.Objects.Find(o => o.DbType == Placed.COOP && o.UKey == objectKey);
			byte ans = SUCCESS;
			if (me == null || table == null) ans = NOT_EXIST_USER;
			else
			{
				byte state = World.FriendState(me, friendKey);
				bool friends = state == World.BUDDY || state == World.SUPPORT;
				if (!friends || table.BuildState != PRODUCING || table.CoopUserKey != 0 || me.CoopStates.Exists(s => s.FriendKey == friendKey))
					ans = REFUSED;
			}
			if (ans == SUCCESS)
			{
				table.CoopUserKey = me.UKey;
				table.CoopLevel = me.Level;
				table.CoopState = COOP_REQUEST;
				me.CoopStates.Add(new CoopAtFriend { FriendKey = friendKey, ObjectKey = objectKey, Item = table.Item, State = COOP_REQUEST, FirstFailTime = Now() + DAY });
				Log.Write("coop: " + me.Nick + " asks " + owner.Nick + " to coop on " + objectKey);
			}
			Answer(c, PROTOCOL.MC_REQUEST_COOP, new BodyWriter().Byte(ans).Int(friendKey).Int(objectKey).Int(item));
		}

		/// <summary>The player's coop at that friend's table, and the table, when they still match.</summary>
		CoopAtFriend MyCoop(Account me, int friendKey, int objectKey, out Placed table)
		{
			Account owner = World.ByKey(friendKey);
			table = owner == null ? null : owner.Objects.Find(o => o.DbType == Placed.COOP && o.UKey == objectKey && o.CoopUserKey == me.UKey);
			return me.CoopStates.Find(s => s.FriendKey == friendKey && s.ObjectKey == objectKey);
		}

		/// <summary>The coop ends: off the table, onto the player's finish list in that state.</summary>
		static void EndCoop(Account me, CoopAtFriend coop, Placed table, byte finish)
		{
			me.CoopStates.Remove(coop);
			if (table != null) { table.CoopUserKey = 0; table.CoopLevel = 0; table.CoopState = 0; }
			coop.State = finish;
			me.FinishedCoops.Add(coop);
		}

		/// <summary>A request not accepted within a day is rejected.</summary>
		void CM_FIRST_AUTO_REJECT(Client c, BodyReader r)
		{
			Account me = Me(c, r.UserIndex());
			int friendKey = r.Int(), objectKey = r.Int();
			r.Int();
			Placed table = null;
			CoopAtFriend coop = me == null ? null : MyCoop(me, friendKey, objectKey, out table);
			if (coop != null && coop.State == COOP_REQUEST && coop.FirstFailTime <= Now())
				EndCoop(me, coop, table, COOP_REJECTED);
		}

		/// <summary>An accepted coop is harvested when its second deadline has passed.</summary>
		void CM_SECOND_AUTO_HARVEST(Client c, BodyReader r)
		{
			Account me = Me(c, r.UserIndex());
			int friendKey = r.Int(), objectKey = r.Int();
			r.Int();
			Placed table = null;
			CoopAtFriend coop = me == null ? null : MyCoop(me, friendKey, objectKey, out table);
			if (coop != null && coop.State == COOP_ACCEPTED && coop.SecondFailTime <= Now())
				EndCoop(me, coop, table, COOP_HARVESTED);
		}

		/// <summary>
		/// The finish list's entry is seen (rejected) or taken (harvested): it leaves the list. The answer
		/// begins with the request's keys and the friend's name.
		/// </summary>
		CoopAtFriend FinishSeen(Client c, BodyReader r, byte state, out Account me, out BodyWriter w)
		{
			me = Me(c, r.UserIndex());
			int friendKey = r.Int(), objectKey = r.Int(), item = r.Int();
			CoopAtFriend coop = me == null ? null : me.FinishedCoops.Find(s => s.FriendKey == friendKey && s.ObjectKey == objectKey && s.State == state);
			if (coop != null) me.FinishedCoops.Remove(coop);
			Account friend = World.ByKey(friendKey);
			w = new BodyWriter().Byte(me == null ? NOT_EXIST_USER : coop == null ? NO_SUCH_OBJECT : SUCCESS)
				.Int(friendKey).Int(objectKey).Int(item).Str(friend != null ? friend.Nick : "", 13);
			return coop;
		}

		void CM_FINISH_REJECT_COOP(Client c, BodyReader r)
		{
			FinishSeen(c, r, COOP_REJECTED, out _, out BodyWriter w);
			Answer(c, PROTOCOL.MC_FINISH_REJECT_COOP, w);
		}

		/// <summary>The helper's share of the harvested table, Harvest_Coop_Get_Coin and Harvest_Coop_Get_Exp, then the balances after.</summary>
		void CM_FINISH_COOP_HARVEST(Client c, BodyReader r)
		{
			CoopAtFriend coop = FinishSeen(c, r, COOP_HARVESTED, out Account me, out BodyWriter w);
			D_item_i_attribute._Data d = coop != null ? ItemData(coop.Item) : null;
			int coin = d != null ? d.Harvest_Coop_Get_Coin : 0, exp = d != null ? d.Harvest_Coop_Get_Exp : 0;
			List<BodyWriter> ups = new List<BodyWriter>();
			if (d != null)
			{
				me.Coin += coin;
				ups = GainExp(me, exp);
			}
			Answer(c, PROTOCOL.MC_FINISH_COOP_HARVEST, w.Int(coin).Int(exp).Int(me != null ? me.Coin : 0).Int(me != null ? me.Exp : 0));
			SendLevelUps(c, ups);
		}
	}
}
