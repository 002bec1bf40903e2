// The game server stand-in. It keeps every account's state in memory and answers each request that
// the game sends with the packet that the game's handler reads, computed from the request and that
// state. The handlers for each area of the game are in the GameServer.*.cs files.
using System;
using System.Collections.Generic;

namespace StandInServer
{
	public sealed partial class GameServer : FrameService
	{
		public readonly World World = new World();
		readonly Dictionary<int, Action<Client, BodyReader>> m_Handlers = new Dictionary<int, Action<Client, BodyReader>>();

		public GameServer() : base("game server", 8, 4, 6)
		{
			foreach (System.Reflection.MethodInfo m in GetType().GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic))
				if (m.Name.StartsWith("CM_") && Enum.TryParse(m.Name, out PROTOCOL p))
					m_Handlers[(int)p] = (Action<Client, BodyReader>)Delegate.CreateDelegate(typeof(Action<Client, BodyReader>), this, m);
		}

		protected override void Handle(Client c, int cmd, BodyReader r)
		{
			Log.Write("game server: " + (PROTOCOL)cmd + (c.User != null ? " from " + c.User.Nick : ""));
			if (!m_Handlers.TryGetValue(cmd, out Action<Client, BodyReader> h))
			{
				Log.Write("game server: no handler for " + (PROTOCOL)cmd);
				return;
			}
			lock (World) h(c, r);
		}

		protected override void Closed(Client c) { Log.Write("game server: connection closed" + (c.User != null ? " (" + c.User.Nick + ")" : "")); }

		static void Answer(Client c, PROTOCOL ptcl, BodyWriter w) { c.Send(w.Frame((int)ptcl)); }
	}
}
