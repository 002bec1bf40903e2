// Guestbooks, roses and the values the rankings order by: each account's guestbook (what visitors wrote)
// and favour board (the roses given to it), its roses and its social points.
using System;
using System.Collections.Generic;

namespace StandInServer
{
	/// <summary>An entry of a guestbook or favour board: its key, who wrote it, the text, when.</summary>
	public sealed class BookEntry
	{
		public int Key, Writer;
		public string Message = "";
		public long Time;			// yyyyMMddHHmmss, the game's time value
	}

	public sealed partial class Account
	{
		/// <summary>The guestbook and the favour board, newest first.</summary>
		public readonly List<BookEntry> GuestBook = new List<BookEntry>(), RoseBook = new List<BookEntry>();
		public int SocialPoint;
	}

	public sealed partial class World
	{
		int m_NextBookKey = 1;

		public BookEntry Write(List<BookEntry> book, Account writer, string message)
		{
			BookEntry e = new BookEntry { Key = m_NextBookKey++, Writer = writer.UKey, Message = message,
				Time = long.Parse(Clock.LocalNow.ToString("yyyyMMddHHmmss")) };
			book.Insert(0, e);
			return e;
		}

		/// <summary>The account whose guestbook holds the entry, and the entry.</summary>
		public Account GuestBookOf(int key, out BookEntry entry)
		{
			foreach (Account a in Accounts)
			{
				entry = a.GuestBook.Find(e => e.Key == key);
				if (entry != null) return a;
			}
			entry = null;
			return null;
		}

		/// <summary>
		/// The accounts in ranking order: by the value (roses, exp or social points), highest first;
		/// equal values by the older account first. A rank is the place in this order, from 1.
		/// </summary>
		public static List<Account> Ranked(List<Account> accounts, Func<Account, int> value)
		{
			List<Account> list = new List<Account>(accounts);
			list.Sort((x, y) => value(x) != value(y) ? value(y).CompareTo(value(x)) : x.UKey.CompareTo(y.UKey));
			return list;
		}
	}
}
