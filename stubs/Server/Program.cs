// Starts the stand-in servers on 127.0.0.1: the load balancer on the center-server port, the game
// server, the DrateRel listeners and the patch file server; they run until the process is stopped.
using System;
using System.IO;
using System.Threading;

namespace StandInServer
{
	public static class Servers
	{
		public const int CenterPort = 13100;
		public const int GamePort = 12101;
		public const int PatchPort = 80;
		public const int DrateRelFirstPort = 10110;

		static LoadBalancer s_Balancer;
		static GameServer s_Game;
		static PatchServer s_Patch;
		static DrateRelServer[] s_DrateRel;

		public static GameServer Game { get { return s_Game; } }

		/// <summary>Starts every server; patchDir is the folder the patch server serves. GAME_MIN_VERSION, when
		/// set, is the oldest client version that the game server lets log in.</summary>
		public static void Start(string patchDir)
		{
			s_Game = new GameServer();
			string minVersion = Environment.GetEnvironmentVariable("GAME_MIN_VERSION");
			if (!string.IsNullOrEmpty(minVersion)) s_Game.World.MinVersion = minVersion;
			s_Game.Start(GamePort);
			s_Balancer = new LoadBalancer(GamePort);
			s_Balancer.Start(CenterPort);
			s_DrateRel = new DrateRelServer[5];
			for (int i = 0; i < s_DrateRel.Length; i++)
			{
				s_DrateRel[i] = new DrateRelServer();
				s_DrateRel[i].Start(DrateRelFirstPort + i);
			}
			s_Patch = new PatchServer(patchDir);
			s_Patch.Start(PatchPort);
		}

		public static void Stop()
		{
			s_Balancer?.Stop();
			s_Game?.Stop();
			s_Patch?.Stop();
			if (s_DrateRel != null) foreach (DrateRelServer d in s_DrateRel) d.Stop();
		}

		public static void Main(string[] args)
		{
			string patch = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "patch");
			Start(patch);
			Log.Write("ready");
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
