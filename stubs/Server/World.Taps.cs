// The state behind the social window's tabs: each account's self-introduction, the gifts waiting in
// its gift box and the messages users sent it.
using System;
using System.Collections.Generic;

namespace StandInServer
{
	/// <summary>A gift in a gift box: who sent which item with what message, and when.</summary>
	public sealed class Gift
	{
		public int Key, FromKey, Item;
		public string Message = "";
		public long Time;			// yyyyMMddHHmmss, the game's time value
	}

	/// <summary>A message a user sent: who, the text, when, and whether the receiver has read it (1).</summary>
	public sealed class Letter
	{
		public int Key, FromKey;
		public string Message = "";
		public long Time;			// yyyyMMddHHmmss, the game's time value
		public byte Confirm;
	}

	public sealed partial class Account
	{
		public string Introduce = "";
		/// <summary>Oldest first.</summary>
		public readonly List<Gift> Gifts = new List<Gift>();
		/// <summary>Oldest first.</summary>
		public readonly List<Letter> Letters = new List<Letter>();
	}

	public sealed partial class World
	{
		int m_NextGiftKey = 1, m_NextLetterKey = 1;

		static long TimeValue() { return long.Parse(Clock.LocalNow.ToString("yyyyMMddHHmmss")); }

		public Gift SendGift(Account from, Account to, int item, string message)
		{
			Gift g = new Gift { Key = m_NextGiftKey++, FromKey = from.UKey, Item = item, Message = message, Time = TimeValue() };
			to.Gifts.Add(g);
			return g;
		}

		public Letter SendLetter(Account from, Account to, string message)
		{
			Letter l = new Letter { Key = m_NextLetterKey++, FromKey = from.UKey, Message = message, Time = TimeValue() };
			to.Letters.Add(l);
			return l;
		}
	}
}
