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

	/// <summary>Starts the servers if they are down; with a patch folder, starts them anew on it.</summary>
	public static void Servers(string patchDir = null)
	{
		if (s_ServersUp && patchDir == null) return;
		StopServers();
		StandInServer.Servers.Start(patchDir ?? PatchDir);
		s_ServersUp = true;
	}

	public static void StopServers()
	{
		if (!s_ServersUp) return;
		StandInServer.Servers.Stop();
		s_ServersUp = false;
	}

	public static StandInServer.Account Account(string nick, string device)
	{
		lock (World) return World.Create(nick, 0, 0, new StandInServer.SignIn { Lca = 1, Uuid = device });
	}

	/// <summary>The player started on this device with these options, running the commands (one a line);
	/// a command that it could not carry out fails the test.</summary>
	public static Run Play(string device, string commands, string options = "")
	{
		ProcessStartInfo psi = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Player.dll") + "\" " + options)
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			RedirectStandardError = true,
			UseShellExecute = false,
		};
		psi.Environment["PHONE_DEVICE_ID"] = device;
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
