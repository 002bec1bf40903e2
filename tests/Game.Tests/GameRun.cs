using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;

/// <summary>
/// Runs the game as a user does: the stand-in servers (here, in the test's process, so a test can look at
/// their state) and the player (example/Player), a new program each run, fed commands on its standard input.
/// </summary>
static class GameRun
{
	static bool s_ServersUp;

	public static string PatchDir { get { return Path.Combine(AppContext.BaseDirectory, "patch"); } }

	public static StandInServer.World World { get { return StandInServer.Servers.Game.World; } }

	/// <summary>The clock file (GAME_CLOCK) that the servers here and every player started share.</summary>
	static readonly string s_Clock = Path.Combine(Path.GetTempPath(), "game-clock-" + Environment.ProcessId);

	/// <summary>Starts the servers if they are down; with a patch folder, starts them anew on it, their clock
	/// at real time again.</summary>
	public static void Servers(string patchDir = null)
	{
		if (s_ServersUp && patchDir == null) return;
		StopServers();
		File.Delete(s_Clock);
		Environment.SetEnvironmentVariable("GAME_CLOCK", s_Clock);
		StandInServer.Servers.Start(patchDir ?? PatchDir);
		s_ServersUp = true;
	}

	public static void StopServers()
	{
		if (!s_ServersUp) return;
		StandInServer.Servers.Stop();
		s_ServersUp = false;
	}

	/// <summary>A guest account on that device, with the starting shop; past the tutorial unless asked, today's
	/// daily check and login-hour rewards already taken.</summary>
	public static StandInServer.Account Account(string nick, string device, bool inTutorial = false)
	{
		lock (World)
		{
			StandInServer.Account a = World.Create(nick, 0, 0, new StandInServer.SignIn { Lca = 1, Uuid = device });
			if (!inTutorial) a.TutorialFlag = 0;
			a.TodaysEventsTaken();
			return a;
		}
	}

	/// <summary>The commands that log a known guest account in and wait until its shop has loaded.</summary>
	public const string LogIn = "wait 5\nclick ui_touchTo_bt_touchTo\nwait 2\nclick ui_touchTo_bt_touchTo\nwait 2\nclick ui_account_guest\nwait 8\n";

	/// <summary>The commands that sign a new guest account up and wait until its shop has loaded.</summary>
	public static string SignUp(string nick)
	{
		return "wait 5\nclick ui_touchTo_bt_touchTo\nwait 2\nclick ui_touchTo_bt_touchTo\nwait 2\nclick ui_account_guest\nwait 2\n"
			+ "type ui_nickname_bt_nickname " + nick + "\nclick ui_nickname_bt_sign\nwait 8\n";
	}

	/// <summary>The player started on this device with these options (and these friends' devices, comma-separated),
	/// running the commands (one a line); a command that it could not carry out fails the test.</summary>
	public static Run Play(string device, string commands, string options = "", string friends = "")
	{
		ProcessStartInfo psi = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Player.dll") + "\" " + options)
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			RedirectStandardError = true,
			UseShellExecute = false,
		};
		psi.Environment["PHONE_DEVICE_ID"] = device;
		psi.Environment["PHONE_FRIENDS"] = friends;
		using (Process p = Process.Start(psi))
		{
			var err = p.StandardError.ReadToEndAsync();
			var output = p.StandardOutput.ReadToEndAsync();
			p.StandardInput.Write(commands.Replace("\r", "") + "\n");
			p.StandardInput.Close();
			if (!p.WaitForExit(180000)) p.Kill();
			Match failed = Regex.Match(output.Result, @"^\? .*$", RegexOptions.Multiline);
			if (failed.Success) throw new InvalidOperationException("the player could not: " + failed.Value.Substring(2));
			return new Run { Out = output.Result, Log = err.Result };
		}
	}

	/// <summary>
	/// A player that keeps running between steps, so that a test can act in between (stop a server,
	/// change an account). Step runs commands and returns what they printed, with a `show` at the end.
	/// </summary>
	public sealed class Session : IDisposable
	{
		readonly Process m_Process;
		readonly System.Text.StringBuilder m_Log = new System.Text.StringBuilder();

		public Session(string device, string options = "")
		{
			ProcessStartInfo psi = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Player.dll") + "\" " + options)
			{
				RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false,
			};
			psi.Environment["PHONE_DEVICE_ID"] = device;
			m_Process = Process.Start(psi);
			m_Process.ErrorDataReceived += (o, e) => { lock (m_Log) m_Log.AppendLine(e.Data); };
			m_Process.BeginErrorReadLine();
		}

		/// <summary>The game's log so far.</summary>
		public string Log { get { lock (m_Log) return m_Log.ToString(); } }

		public string Step(string commands)
		{
			m_Process.StandardInput.Write(commands.Replace("\r", "").TrimEnd('\n') + "\nshow\nwait 0\n");
			m_Process.StandardInput.Flush();
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			string line;
			while ((line = m_Process.StandardOutput.ReadLine()) != null && line != "> wait 0")
				sb.AppendLine(line);
			string output = sb.ToString();
			if (output.Contains("\n? ") || output.StartsWith("? "))
				throw new InvalidOperationException("the player could not carry out a command:\n" + output);
			return output.Substring(output.LastIndexOf("> show\n") + 7);
		}

		public void Dispose()
		{
			if (!m_Process.HasExited) m_Process.Kill();
			m_Process.Dispose();
		}
	}

	public sealed class Run
	{
		public string Out, Log;

		/// <summary>What the n-th `show` printed (from 0; -1 for the last).</summary>
		public string Shown(int n = -1)
		{
			MatchCollection m = Regex.Matches(Out, @"^> show\n(.*?)(?=^> |\z)", RegexOptions.Multiline | RegexOptions.Singleline);
			return m[n < 0 ? m.Count + n : n].Groups[1].Value;
		}
	}
}
