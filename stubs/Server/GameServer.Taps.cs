// The social window's tabs: a user's info (self-introduction, picture, friend count), the owner's
// answer to a coop request on a table, the option switches, the gift box and the messages. Each
// answer is computed from the accounts.
using System;
using System.Collections.Generic;

namespace StandInServer
{
	public sealed partial class GameServer
	{
		const int TAP_PAGE = 5;
		/// <summary>eCoopState of an owner's table whose coop is accepted.</summary>
		const byte TABLE_ACCEPTED = 2;

		/// <summary>The items of one page of 5, newest first.</summary>
		static List<T> NewestPage<T>(List<T> all, int page)
		{
			List<T> list = new List<T>(all);
			list.Reverse();
			int from = Math.Max(0, (page - 1) * TAP_PAGE);
			return from >= list.Count ? new List<T>() : list.GetRange(from, Math.Min(TAP_PAGE, list.Count - from));
		}

		void CM_LOAD_INTRODUCE_INFO(Client c, BodyReader r)
		{
			Account me = Me(c, r.UserIndex());
			int view = r.Int();
			Account a = World.ByKey(view);
			BodyWriter w = new BodyWriter().Byte(me == null || a == null ? NOT_EXIST_USER : SUCCESS).Int(view);
			byte state = me == null ? World.UNKNOWN : World.FriendState(me, view);
			if (a == null) a = new Account();
			w.Str(a.Nick, 13).Byte(a.Level).Byte(state).Byte(a.PictureFlag).Byte(a.ShowPictureFlag).Str(a.Introduce, 121);
			Answer(c, PROTOCOL.MC_LOAD_INTRDUCE_INFO, w);
		}

		/// <summary>The users the viewed user added: the friend list that user's game shows.</summary>
		void CM_LOAD_FRIENDCOUNT_INFO(Client c, BodyReader r)
		{
			r.UserIndex();
			long view = r.Long();
			Account a = World.ByKey((int)view);
			Answer(c, PROTOCOL.MC_LOAD_FRIENDCOUNT_INFO, new BodyWriter().Byte(a == null ? NOT_EXIST_USER : SUCCESS).Long(view).Int(a != null ? a.Friends.Count : 0));
		}

		void CM_SET_MYINTRODUCE(Client c, BodyReader r)
		{
			Account me = Me(c, r.UserIndex());
			string text = r.Str(121);
			if (me != null) me.Introduce = text;
			Answer(c, PROTOCOL.MC_SET_MYINTRODUCE, new BodyWriter().Byte(me == null ? NOT_EXIST_USER : SUCCESS).Str(me != null ? me.Introduce : "", 121));
		}

		void CM_SET_MYPICTURE(Client c, BodyReader r)
		{
			Account me = Me(c, r.UserIndex());
			byte flag = r.Byte();
			if (me != null) me.PictureFlag = flag;
			Answer(c, PROTOCOL.MC_SET_MYPICTURE, new BodyWriter().Byte(me == null ? NOT_EXIST_USER : SUCCESS).Byte(me != null ? me.PictureFlag : 0));
		}

		/// <summary>
		/// The owner's table that holds the friend's request, and the friend's coop on it, when they
		/// still match; the answer code says why not.
		/// </summary>
		byte CoopRequestOn(Account owner, int friendKey, int objectKey, out Placed table, out Account friend, out CoopAtFriend coop)
		{
			table = owner == null ? null : owner.Objects.Find(o => o.DbType == Placed.COOP && o.UKey == objectKey);
			friend = World.ByKey(friendKey);
			coop = friend == null || owner == null ? null : friend.CoopStates.Find(s => s.FriendKey == owner.UKey && s.ObjectKey == objectKey);
			if (owner == null || friend == null) return NOT_EXIST_USER;
			if (table == null || table.CoopUserKey != friendKey || table.CoopState != COOP_REQUEST || coop == null || coop.State != COOP_REQUEST) return REFUSED;
			return SUCCESS;
		}

		/// <summary>The friend works on the table now; the friend's coop is harvested two days on at the latest.</summary>
		void CM_ACCEPT_COOP(Client c, BodyReader r)
		{
			Account me = Me(c, r.UserIndex());
			int friendKey = r.Int(), objectKey = r.Int(), item = r.Int();
			byte ans = CoopRequestOn(me, friendKey, objectKey, out Placed table, out Account friend, out CoopAtFriend coop);
			if (ans == SUCCESS)
			{
				table.CoopState = TABLE_ACCEPTED;
				coop.State = COOP_ACCEPTED;
				coop.SecondFailTime = Now() + 2 * DAY;
				Log.Write("coop: " + me.Nick + " accepts " + friend.Nick + " on " + objectKey);
			}
			Answer(c, PROTOCOL.MC_ACCEPT_COOP, new BodyWriter().Byte(ans).Int(friendKey).Int(objectKey).Int(item));
		}

		/// <summary>The request leaves the table and goes onto the friend's finish list, rejected.</summary>
		void CM_REJECT_COOP(Client c, BodyReader r)
		{
			Account me = Me(c, r.UserIndex());
			int friendKey = r.Int(), objectKey = r.Int(), item = r.Int();
			byte ans = CoopRequestOn(me, friendKey, objectKey, out Placed table, out Account friend, out CoopAtFriend coop);
			if (ans == SUCCESS)
			{
				EndCoop(friend, coop, table, COOP_REJECTED);
				Log.Write("coop: " + me.Nick + " rejects " + friend.Nick + " on " + objectKey);
			}
			Answer(c, PROTOCOL.MC_REJECT_COOP, new BodyWriter().Byte(ans).Int(friendKey).Int(objectKey).Int(item));
		}

		/// <summary>The eight switches of COptionFlag; the last one is the shown-picture flag of the user data.</summary>
		void CM_UPDATE_OPTION(Client c, BodyReader r)
		{
			Account me = Me(c, r.UserIndex());
			byte[] options = new byte[8];
			for (int i = 0; i < options.Length; i++) options[i] = r.Byte();
			if (me != null)
			{
				options.CopyTo(me.Options, 0);
				me.ShowPictureFlag = options[7];
			}
			BodyWriter w = new BodyWriter().Byte(me == null ? NOT_EXIST_USER : SUCCESS);
			foreach (byte b in me != null ? me.Options : options) w.Byte(b);
			Answer(c, PROTOCOL.MC_UPDATE_OPTION, w);
		}

		void CM_LOAD_GIFT(Client c, BodyReader r)
		{
			Account me = Me(c, r.UserIndex());
			byte page = r.Byte();
			List<Gift> list = me == null ? new List<Gift>() : NewestPage(me.Gifts, page);
			BodyWriter w = new BodyWriter().Byte(me == null ? NOT_EXIST_USER : SUCCESS).Byte(page).Byte(list.Count);
			foreach (Gift g in list)
			{
				Account from = World.ByKey(g.FromKey) ?? new Account();
				w.Int(g.Key).Int(g.FromKey).Str(from.Nick, 13).Int(g.Item).Str(g.Message, 121).Long(g.Time);
			}
			Answer(c, PROTOCOL.MC_LOAD_GIFT, w);
		}

		/// <summary>The gift leaves the box and its item goes into the inventory the game names, new.</summary>
		void CM_RECEIVE_GIFT(Client c, BodyReader r)
		{
			Account me = Me(c, r.UserIndex());
			int giftKey = r.Int(), product = r.Int();
			byte invenType = r.Byte(), scale = r.Byte();
			Gift g = me == null ? null : me.Gifts.Find(x => x.Key == giftKey && x.Item == product);
			byte ans = me == null ? NOT_EXIST_USER : g == null || invenType >= Account.InvenBasic.Length ? NOT_EXIST_ITEM : SUCCESS;
			int invenKey = 0;
			if (ans == SUCCESS)
			{
				me.Gifts.Remove(g);
				invenKey = me.AddInven(invenType, g.Item, scale).Key;
				Log.Write("gift: " + me.Nick + " takes " + g.Item + " into inventory " + invenType);
			}
			Answer(c, PROTOCOL.MC_RECEIVE_GIFT, new BodyWriter().Byte(ans).Int(giftKey).Int(product).Byte(invenType).Int(invenKey));
		}

		void CM_LOAD_MESSAGE(Client c, BodyReader r)
		{
			Account me = Me(c, r.UserIndex());
			byte page = r.Byte();
			List<Letter> list = me == null ? new List<Letter>() : NewestPage(me.Letters, page);
			BodyWriter w = new BodyWriter().Byte(me == null ? NOT_EXIST_USER : SUCCESS).Byte(page).Byte(list.Count);
			foreach (Letter l in list)
			{
				Account from = World.ByKey(l.FromKey) ?? new Account();
				w.Int(l.Key).Int(l.FromKey).Str(from.Nick, 13).Str(l.Message, 121).Long(l.Time).Byte(l.Confirm);
			}
			Answer(c, PROTOCOL.MC_LOAD_MESSAGE, w);
		}

		void CM_SEND_MESSAGE(Client c, BodyReader r)
		{
			Account me = Me(c, r.UserIndex());
			int friendKey = r.Int();
			string message = r.Str(121);
			Account to = World.ByKey(friendKey);
			if (me != null && to != null)
			{
				World.SendLetter(me, to, message);
				Log.Write("message: " + me.Nick + " to " + to.Nick);
			}
			Answer(c, PROTOCOL.MC_SEND_MESSAGE, new BodyWriter().Byte(me == null || to == null ? NOT_EXIST_USER : SUCCESS).Int(friendKey));
		}

		/// <summary>The message's read flag, as the game sets it.</summary>
		void CM_CONFIRM_MESSAGE(Client c, BodyReader r)
		{
			Account me = Me(c, r.UserIndex());
			int key = r.Int();
			byte flag = r.Byte();
			Letter l = me == null ? null : me.Letters.Find(x => x.Key == key);
			if (l != null) l.Confirm = flag;
			Answer(c, PROTOCOL.MC_CONFIRM_MESSAGE, new BodyWriter().Byte(me == null ? NOT_EXIST_USER : l == null ? NOT_EXIST_ITEM : SUCCESS).Int(key).Byte(l != null ? l.Confirm : flag));
		}
	}
}
