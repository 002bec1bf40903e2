// The social state: friendships between accounts, the message board's comments, when each account last
// played and whom it invited back.
using System;
using System.Collections.Generic;

namespace StandInServer
{
	/// <summary>A comment on the message board: who wrote it, in which language board (255 all), when.</summary>
	public sealed class Comment
	{
		public int Key, UserKey;
		public string Message = "";
		public byte Language;
		public long Time;			// yyyyMMddHHmmss, the game's time value
	}

	public sealed partial class Account
	{
		/// <summary>When the account last entered its shop (unix seconds; 0 never).</summary>
		public long LastPlayed;
		/// <summary>The Facebook keys of the sleeping friends this account invited back.</summary>
		public readonly List<long> SleepInvites = new List<long>();
	}

	public sealed partial class World
	{
		/// <summary>eFriendState as the friend records carry it.</summary>
		public const byte BUDDY = 0, SUPPORT = 1, FAN = 2, UNKNOWN = 3;

		/// <summary>The board, oldest first.</summary>
		public readonly List<Comment> Comments = new List<Comment>();

		/// <summary>
		/// What the other account is to me. Account.Friends holds the keys an account added: both
		/// added each other, buddies; only I added them, I support them; only they added me, a fan.
		/// </summary>
		public byte FriendState(Account me, int other)
		{
			Account o = ByKey(other);
			bool mine = me.Friends.Contains(other), theirs = o != null && o.Friends.Contains(me.UKey);
			return mine ? (theirs ? BUDDY : SUPPORT) : (theirs ? FAN : UNKNOWN);
		}

		public Comment AddComment(Account a, string message, byte language)
		{
			Comment c = new Comment { Key = Comments.Count + 1, UserKey = a.UKey, Message = message, Language = language,
				Time = long.Parse(Clock.LocalNow.ToString("yyyyMMddHHmmss")) };
			Comments.Add(c);
			return c;
		}
	}
}
