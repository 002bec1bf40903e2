// The player's side of the clock file that it shares with the stand-in servers (GAME_CLOCK names it). Game
// time here is simulated and runs apart from real time, and the game counts time as the server's time at
// login plus its own elapsed game time; so the player writes how far its time stands ahead of real time
// (seconds, text), and the servers keep real time plus that skew. It starts from the skew already in the
// file, so that a player started again goes on from the servers' clock, and writes when the skew has changed
// by a second or more: after each command (so the file holds its time when it ends), and from a timer during
// a command and while it waits for the next one (its time stands still then).
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using UnityEngine;

namespace Player
{
	static class GameClock
	{
		static readonly object s_Lock = new object();
		static string s_File;
		static double s_Start, s_Written;
		static Stopwatch s_Real;
		static Timer s_Timer;

		/// <summary>Starts with the engine's clock, at time 0.</summary>
		public static void Start()
		{
			s_File = Environment.GetEnvironmentVariable("GAME_CLOCK");
			if (string.IsNullOrEmpty(s_File)) return;
			string text = File.Exists(s_File) ? File.ReadAllText(s_File) : "";
			if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out s_Start)) s_Start = 0;
			s_Written = s_Start;
			s_Real = Stopwatch.StartNew();
			s_Timer = new Timer(_ => Write(), null, 50, 50);
		}

		public static void Write()
		{
			if (s_Real == null) return;
			lock (s_Lock)
			{
				double skew = s_Start + Time.realtimeSinceStartup - s_Real.Elapsed.TotalSeconds;
				if (Math.Abs(skew - s_Written) < 1) return;
				string part = s_File + "." + Environment.ProcessId;
				File.WriteAllText(part, skew.ToString("R", CultureInfo.InvariantCulture));
				File.Move(part, s_File, true);
				s_Written = skew;
			}
		}
	}
}
