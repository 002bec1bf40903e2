// Guestbooks, roses and rankings: a guestbook's or favour board's pages, writing and deleting an entry,
// giving a rose (free once, or bought at rose_item_attribute's price), and the rose, exp and social
// point rankings of all users and of the player's friends, with the player's own place. Each answer is
// computed from the accounts.
using System;
using System.Collections.Generic;

namespace StandInServer
{
	public sealed partial class GameServer
	{
		const int BOOK_PAGE = 5, RANK_PAGE = 10;
		const byte NOT_EXIST_ENTRY = 20, NOT_YOUR_ENTRY = 21, NO_FREE_ROSE = 22, NOT_ENOUGH_PRICE = 23, NO_ROSE_ITEM = 24;

		static D_rose_item_attribute s_RoseTable;

		static List<T> PageBy<T>(List<T> all, int page, int size)
		{
			int from = Math.Max(0, (page - 1) * size);
			return from >= all.Count ? new List<T>() : all.GetRange(from, Math.Min(size, all.Count - from));
		}

		/// <summary>
		/// A page of 5 entries of a user's guestbook (rose flag 0) or favour board (1), newest first:
		/// the page, the flag, the user, how many, then the entries (CGuestBook).
		/// </summary>
		void CM_LOAD_GUESTBOOK(Client c, BodyReader r)
		{
			r.UserIndex();
			byte page = r.Byte();
			byte roseFlag = r.Byte();
			int view = r.Int();
			Account owner = World.ByKey(view);
			List<BookEntry> list = owner == null ? new List<BookEntry>() : PageBy(roseFlag == 1 ? owner.RoseBook : owner.GuestBook, page, BOOK_PAGE);
			BodyWriter w = new BodyWriter().Byte(owner == null ? NOT_EXIST_USER : SUCCESS).Byte(page).Byte(roseFlag).Int(view).Byte(list.Count);
			foreach (BookEntry e in list)
			{
				Account a = World.ByKey(e.Writer) ?? new Account();
				w.Int(e.Key).Int(e.Writer).Str(a.Nick, 13).Byte(a.PictureFlag).Str(e.Message, 40).Byte(0).Byte(a.ShowPictureFlag).Long(e.Time).Byte(a.Level);
			}
			Answer(c, PROTOCOL.MC_LOAD_GUESTBOOK, w);
		}

		/// <summary>The player writes in a user's guestbook; the game reloads the page itself.</summary>
		void CM_SEND_GUESTBOOK(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			int friendKey = r.Int();
			r.Byte();
			string message = r.Str(40);
			Account me = Me(c, ukey), owner = World.ByKey(friendKey);
			if (me != null && owner != null) World.Write(owner.GuestBook, me, message);
			Answer(c, PROTOCOL.MC_SEND_GUESTBOOK, new BodyWriter().Byte(me == null || owner == null ? NOT_EXIST_USER : SUCCESS).Int(friendKey));
		}

		/// <summary>An entry goes when the guestbook's owner or its writer deletes it.</summary>
		void CM_DELETE_GUESTBOOK(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			int key = r.Int();
			r.Byte();
			Account me = Me(c, ukey);
			Account owner = World.GuestBookOf(key, out BookEntry e);
			byte ans = me == null ? NOT_EXIST_USER : owner == null ? NOT_EXIST_ENTRY : owner != me && e.Writer != me.UKey ? NOT_YOUR_ENTRY : SUCCESS;
			if (ans == SUCCESS) owner.GuestBook.Remove(e);
			Answer(c, PROTOCOL.MC_DELETE_GUESTBOOK, new BodyWriter().Byte(ans).Int(key));
		}

		/// <summary>
		/// A rose of rose_item_attribute for a user: the free one while today's is unused, else paid
		/// with the item's price in its currency. The user gets the roses it gives and an entry on the
		/// favour board. The answer carries the user's roses, the free rose flag and the player's
		/// coin, candy and hearts after.
		/// </summary>
		void CM_GIVE_ROSE(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			int friendKey = r.Int();
			int itemId = r.Int();
			if (s_RoseTable == null) s_RoseTable = new D_rose_item_attribute("rose_item_attribute");
			Account me = Me(c, ukey), to = World.ByKey(friendKey);
			s_RoseTable.mDic.TryGetValue(itemId, out D_rose_item_attribute._Data rose);
			byte ans = me == null || to == null ? NOT_EXIST_USER : rose == null ? NO_ROSE_ITEM : SUCCESS;
			if (ans == SUCCESS)
			{
				switch (rose.mBuyType)
				{
				case D_rose_item_attribute.BuyType.Free:	if (me.RoseSendAble != 0) ans = NO_FREE_ROSE; break;
				case D_rose_item_attribute.BuyType.Coin:	if (me.Coin < rose.mPrice) ans = NOT_ENOUGH_PRICE; break;
				case D_rose_item_attribute.BuyType.Candy:	if (me.Candy < rose.mPrice) ans = NOT_ENOUGH_PRICE; break;
				case D_rose_item_attribute.BuyType.Heart:	if (me.Heart < rose.mPrice) ans = NOT_ENOUGH_PRICE; break;
				}
			}
			if (ans == SUCCESS)
			{
				switch (rose.mBuyType)
				{
				case D_rose_item_attribute.BuyType.Free:	me.FreeRoseDay = Account.Today(); break;
				case D_rose_item_attribute.BuyType.Coin:	me.Coin -= rose.mPrice; break;
				case D_rose_item_attribute.BuyType.Candy:	me.Candy -= rose.mPrice; break;
				case D_rose_item_attribute.BuyType.Heart:	me.Heart -= rose.mPrice; break;
				}
				to.RoseCount += rose.mGiveRoseCount;
				World.Write(to.RoseBook, me, rose.mGiveRoseCount + (rose.mGiveRoseCount == 1 ? " rose" : " roses"));
				Log.Write("roses: " + me.Nick + " gave " + to.Nick + " " + rose.mGiveRoseCount + " (item " + itemId + ")");
			}
			if (me == null) me = new Account();
			Answer(c, PROTOCOL.MC_GIVE_ROSE, new BodyWriter().Byte(ans).Int(friendKey).Int(itemId).Int(to != null ? to.RoseCount : 0)
				.Byte(me.RoseSendAble).Int(me.Coin).Int(me.Candy).Int(me.Heart));
		}

		static int RoseValue(Account a) { return a.RoseCount; }
		static int ExpValue(Account a) { return a.Exp; }
		static int SocialPointValue(Account a) { return a.SocialPoint; }

		/// <summary>A page of 10 of all users' ranking: the page, how many, then the rows (CRoseRanking, the value in its rose count).</summary>
		void Ranking(Client c, BodyReader r, PROTOCOL answer, Func<Account, int> value)
		{
			r.UserIndex();
			byte page = r.Byte();
			List<Account> all = World.Ranked(World.Accounts, value);
			List<Account> list = PageBy(all, page, RANK_PAGE);
			BodyWriter w = new BodyWriter().Byte(SUCCESS).Byte(page).Byte(list.Count);
			foreach (Account a in list) RankRow(w, all.IndexOf(a) + 1, a, value);
			Answer(c, answer, w);
		}

		static void RankRow(BodyWriter w, int rank, Account a, Func<Account, int> value)
		{
			w.Int(rank).Int(a.UKey).Str(a.Nick, 13).Byte(a.PictureFlag).Byte(a.ShowPictureFlag).Int(value(a));
		}

		/// <summary>
		/// A page of 10 of the ranking among the player and the friends the player added: the page,
		/// how many, then the rows (CFriendRoseRank, the value in its rose count); the rank is the place.
		/// </summary>
		void FriendRanking(Client c, BodyReader r, PROTOCOL answer, Func<Account, int> value)
		{
			int ukey = r.UserIndex();
			byte page = r.Byte();
			Account me = Me(c, ukey);
			List<Account> list = new List<Account>();
			if (me != null)
			{
				List<Account> group = World.Accounts.FindAll(a => a == me || me.Friends.Contains(a.UKey));
				list = PageBy(World.Ranked(group, value), page, RANK_PAGE);
			}
			BodyWriter w = new BodyWriter().Byte(me == null ? NOT_EXIST_USER : SUCCESS).Byte(page).Byte(list.Count);
			foreach (Account a in list)
				w.Int(a.UKey).Str(a.Nick, 13).Byte(World.FriendState(me, a.UKey)).Byte(a.Level).Int(value(a)).Byte(a.PictureFlag).Byte(a.ShowPictureFlag);
			Answer(c, answer, w);
		}

		/// <summary>The player's own row of the ranking (CRoseRanking).</summary>
		void MyRank(Client c, BodyReader r, PROTOCOL answer, Func<Account, int> value)
		{
			int ukey = r.UserIndex();
			Account me = Me(c, ukey);
			BodyWriter w = new BodyWriter().Byte(me == null ? NOT_EXIST_USER : SUCCESS);
			RankRow(w, me == null ? 0 : World.Ranked(World.Accounts, value).IndexOf(me) + 1, me ?? new Account(), value);
			Answer(c, answer, w);
		}

		void CM_LOAD_ROSE_RANKING(Client c, BodyReader r)			{ Ranking(c, r, PROTOCOL.MC_LOAD_ROSE_RANKING, RoseValue); }
		void CM_LOAD_EXP_RANKING(Client c, BodyReader r)			{ Ranking(c, r, PROTOCOL.MC_LOAD_EXP_RANKING, ExpValue); }
		void CM_LOAD_SOCIALPOINT_RANKING(Client c, BodyReader r)	{ Ranking(c, r, PROTOCOL.MC_LOAD_SOCIALPOINT_RANKING, SocialPointValue); }
		void CM_LOAD_FRIEND_ROSERANK(Client c, BodyReader r)		{ FriendRanking(c, r, PROTOCOL.MC_LOAD_FRIEND_ROSERANK, RoseValue); }
		void CM_LOAD_FRIEND_EXPRANK(Client c, BodyReader r)			{ FriendRanking(c, r, PROTOCOL.MC_LOAD_FRIEND_EXPRANK, ExpValue); }
		void CM_LOAD_FRIEND_SOCIALPOINT_RANK(Client c, BodyReader r)	{ FriendRanking(c, r, PROTOCOL.MC_LOAD_FRIEND_SOCIALPOINT_RANK, SocialPointValue); }
		void CM_LOAD_MY_EXP_RANK(Client c, BodyReader r)			{ MyRank(c, r, PROTOCOL.MC_LOAD_MY_EXP_RANK, ExpValue); }
		void CM_LOAD_MY_SOCIALPOINT_RANK(Client c, BodyReader r)	{ MyRank(c, r, PROTOCOL.MC_LOAD_MY_SOCIALPOINT_RANK, SocialPointValue); }
	}
}
