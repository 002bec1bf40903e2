// The servers' one clock. The player's game time is simulated and runs apart from real time, while the game
// counts time as the server's time at login plus its own elapsed game time; so the servers keep real UTC
// time plus the skew (seconds, text) that the player writes into the clock file that GAME_CLOCK names. The
// file is read again when it changes. Without GAME_CLOCK, or before the player writes, the skew is 0.
using System;
using System.Globalization;
using System.IO;

namespace StandInServer
{
	public static class Clock
	{
		static readonly object s_Lock = new object();
		static string s_File;
		static DateTime s_Stamp;
		static double s_Skew;

		public static DateTime UtcNow { get { return DateTime.UtcNow.AddSeconds(Skew()); } }

		/// <summary>Seconds since 1970, as the game's times are sent.</summary>
		public static long Now() { return new DateTimeOffset(UtcNow).ToUnixTimeSeconds(); }

		/// <summary>The local time of the servers' clock (the yyyyMMddHHmmss times that messages carry).</summary>
		public static DateTime LocalNow { get { return UtcNow.ToLocalTime(); } }

		static double Skew()
		{
			string file = Environment.GetEnvironmentVariable("GAME_CLOCK");
			if (string.IsNullOrEmpty(file)) return 0;
			lock (s_Lock)
			{
				DateTime stamp = File.GetLastWriteTimeUtc(file);
				if (file != s_File || stamp != s_Stamp)
				{
					s_File = file;
					s_Stamp = stamp;
					string text = File.Exists(file) ? File.ReadAllText(file) : "";
					if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out s_Skew)) s_Skew = 0;
				}
				return s_Skew;
			}
		}
	}
}
