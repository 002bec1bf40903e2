// Hearts between friends: the hearts an account gave each friend today, and the hearts that friends
// left in its house, waiting to be collected.
using System;
using System.Collections.Generic;

namespace StandInServer
{
	/// <summary>A heart a friend left in a house: its key and who left it.</summary>
	public sealed class LeftHeart
	{
		public int Key, FromKey;
	}

	public sealed partial class Account
	{
		/// <summary>The balloons a visitor may tap in a friend's house a day.</summary>
		public const int HEARTS_A_DAY = 3;

		public readonly List<LeftHeart> LeftHearts = new List<LeftHeart>();
		readonly Dictionary<int, int> m_HeartsGiven = new Dictionary<int, int>();
		DateTime m_HeartsDay = Clock.LocalNow.Date;

		/// <summary>Hearts given to that friend today.</summary>
		public int HeartsGivenTo(int friendKey)
		{
			if (m_HeartsDay != Clock.LocalNow.Date) { m_HeartsGiven.Clear(); m_HeartsDay = Clock.LocalNow.Date; }
			return m_HeartsGiven.TryGetValue(friendKey, out int n) ? n : 0;
		}

		public void CountHeartGiven(int friendKey) { m_HeartsGiven[friendKey] = HeartsGivenTo(friendKey) + 1; }
	}

	public sealed partial class World
	{
		int m_NextHeartKey = 1;

		public LeftHeart LeaveHeart(Account from, Account to)
		{
			LeftHeart h = new LeftHeart { Key = m_NextHeartKey++, FromKey = from.UKey };
			to.LeftHearts.Add(h);
			return h;
		}
	}
}
