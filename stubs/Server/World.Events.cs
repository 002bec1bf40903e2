// The events' state of an account: the daily check, the login-hour rewards, the mystery letter.
using System;

namespace StandInServer
{
	public sealed partial class Account
	{
		/// <summary>The server's day (yyyymmdd, UTC) of the last daily check, 0 never.</summary>
		public int LastDailyCheck;

		/// <summary>The day (yyyymmdd, UTC) and the last slot (1-3) of the login-hour rewards taken.</summary>
		public int LoginEventDay;
		public byte LoginEventSlot;

		/// <summary>The mystery letter: its state (1 before the next, 2 arrived, 3 arrived without a
		/// recommendation), when the last one came (server seconds, 0 never), and the connection that
		/// asked for it last (a connection asks again only when the game's 12-hour timer has run).</summary>
		public byte LetterState;
		public long LetterTime;
		public object LetterAskedBy;

		public static int Today() { DateTime d = Clock.UtcNow; return d.Year * 10000 + d.Month * 100 + d.Day; }

		/// <summary>Today's daily check and all three login-hour rewards count as taken.</summary>
		public void TodaysEventsTaken()
		{
			LastDailyCheck = LoginEventDay = Today();
			LoginEventSlot = 3;
		}
	}
}
