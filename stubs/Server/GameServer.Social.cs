// Friends and the message board: search by ID, the recommended users, adding or removing a friend,
// the board's pages by language, writing a comment and inviting a sleeping friend back. Each answer is computed from the accounts and
// the board.
using System;
using System.Collections.Generic;

namespace StandInServer
{
	public sealed partial class GameServer
	{
		const int SEARCH_PAGE = 8, RECOMMEND_COUNT = 6, BOARD_PAGE = 5;
		const byte ALL_LANGUAGES = 255, ACTION_ADD_FRIEND = 0, ACTION_REMOVE_FRIEND = 1;
		static readonly Random s_Random = new Random();

		/// <summary>
		/// Users whose ID holds the text, 8 a page, one a packet. A page that reaches the end of the
		/// results ends with a packet of user key 0; the last packet of the answer has the finish flag.
		/// </summary>
		void CM_SEARCH_FRIEND_ID(Client c, BodyReader r)
		{
			r.UserIndex();
			byte page = r.Byte();
			string id = r.Str(13);
			List<Account> found = World.Accounts.FindAll(a => a.Nick.IndexOf(id, StringComparison.OrdinalIgnoreCase) >= 0);
			int from = Math.Max(0, (page - 1) * SEARCH_PAGE);
			List<Account> list = from >= found.Count ? new List<Account>() : found.GetRange(from, Math.Min(SEARCH_PAGE, found.Count - from));
			bool end = from + list.Count >= found.Count;
			for (int i = 0; i < list.Count; i++)
			{
				bool last = i == list.Count - 1 && !end;
				Answer(c, PROTOCOL.MC_SEARCH_FRIEND_ID, new BodyWriter().Byte(SUCCESS).Byte(last ? 1 : 0).Int(list[i].UKey).Str(list[i].Nick, 13));
			}
			if (end) Answer(c, PROTOCOL.MC_SEARCH_FRIEND_ID, new BodyWriter().Byte(SUCCESS).Byte(1).Int(0).Str("", 13));
		}

		/// <summary>Up to 6 users who are not the player or already added, closest in level first, ties in random order.</summary>
		void CM_RECOMMEND_FRIEND(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			byte level = r.Byte();
			byte flag = r.Byte();
			Account me = Me(c, ukey);
			List<Account> order = Recommended(me, level, RECOMMEND_COUNT);
			BodyWriter w = new BodyWriter().Byte(me == null ? NOT_EXIST_USER : SUCCESS).Byte(flag).Byte(order.Count);
			foreach (Account a in order) w.Int(a.UKey).Str(a.Nick, 13);
			Answer(c, PROTOCOL.MC_RECOMMEND_FRIEND, w);
		}

		/// <summary>Up to that many users who are not the player or already added, closest to the level first.</summary>
		List<Account> Recommended(Account me, int level, int count)
		{
			List<Account> list = World.Accounts.FindAll(a => me != null && a != me && !me.Friends.Contains(a.UKey));
			List<(int, int, Account)> order = list.ConvertAll(a => (Math.Abs(a.Level - level), s_Random.Next(), a));
			order.Sort((x, y) => x.Item1 != y.Item1 ? x.Item1.CompareTo(y.Item1) : x.Item2.CompareTo(y.Item2));
			if (order.Count > count) order.RemoveRange(count, order.Count - count);
			return order.ConvertAll(o => o.Item3);
		}

		/// <summary>
		/// Adding a user: the player supports them, and they are buddies once both have added each other;
		/// removing one the player added. The answer tells what the user is to the player now.
		/// </summary>
		void CM_ACTION_FRIEND(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			byte action = r.Byte();
			r.Str(13);
			int friendKey = r.Int();
			Account me = Me(c, ukey);
			byte ans = me == null || World.ByKey(friendKey) == null ? NOT_EXIST_USER : SUCCESS;
			if (ans == SUCCESS && action == ACTION_ADD_FRIEND && friendKey != me.UKey && !me.Friends.Contains(friendKey))
			{
				me.Friends.Add(friendKey);
				Log.Write("friends: " + me.Nick + " added " + World.ByKey(friendKey).Nick);
			}
			else if (ans == SUCCESS && action == ACTION_REMOVE_FRIEND && me.Friends.Remove(friendKey))
				Log.Write("friends: " + me.Nick + " removed " + World.ByKey(friendKey).Nick);
			else if (ans == SUCCESS)
				ans = REFUSED;
			Answer(c, PROTOCOL.MC_ACTION_FRIEND, new BodyWriter().Byte(ans).Byte(action).Int(friendKey).Byte(me != null ? World.FriendState(me, friendKey) : World.UNKNOWN));
		}

		/// <summary>A page of 5 comments of the language board (255: every board), newest first.</summary>
		void CM_LOAD_COMMENT(Client c, BodyReader r)
		{
			r.UserIndex();
			byte page = r.Byte();
			byte language = r.Byte();
			List<Comment> all = World.Comments.FindAll(m => language == ALL_LANGUAGES || m.Language == language);
			all.Reverse();
			int from = Math.Max(0, (page - 1) * BOARD_PAGE);
			List<Comment> list = from >= all.Count ? new List<Comment>() : all.GetRange(from, Math.Min(BOARD_PAGE, all.Count - from));
			BodyWriter w = new BodyWriter().Byte(SUCCESS).Byte(list.Count);
			foreach (Comment m in list)
			{
				Account a = World.ByKey(m.UserKey) ?? new Account();
				w.Int(m.Key).Int(m.UserKey).Str(a.Nick, 13).Byte(a.PictureFlag).Str(m.Message, 50).Long(m.Time).Byte(a.ShowPictureFlag).Byte(a.Level);
			}
			Answer(c, PROTOCOL.MC_LOAD_COMMENT, w);
		}

		/// <summary>A comment on the board of its language; the game reloads the page itself.</summary>
		void CM_SEND_COMMENT(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			string message = r.Str(121);
			byte language = r.Byte();
			Account me = Me(c, ukey);
			if (me != null) World.AddComment(me, message, language);
		}

		/// <summary>Keeps the invite of a sleeping friend (by Facebook key); the game reads no answer.</summary>
		void CM_SEND_SLEEP_USER_INVITE(Client c, BodyReader r)
		{
			Account me = Me(c, r.UserIndex());
			r.Long();
			long friendKakao = r.Long();
			if (me != null && !me.SleepInvites.Contains(friendKakao)) me.SleepInvites.Add(friendKakao);
		}
	}
}
