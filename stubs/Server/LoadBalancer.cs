// The load balancer ("center server"): answers the client's request for a game server
// (PK_CLb_SEND_NEW_GAMESERVER_INFO, 24003) with this machine's game server (24004).
namespace StandInServer
{
	public sealed class LoadBalancer : FrameService
	{
		readonly int m_GamePort;
		public LoadBalancer(int gamePort) : base("load balancer", 8, 4, 6) { m_GamePort = gamePort; }

		protected override void Handle(Client c, int cmd, BodyReader r)
		{
			if (cmd != (int)PROTOCOL.CLb_SEND_NEW_GAMESERVER_INFO) { Log.Write("load balancer: unknown request " + cmd); return; }
			int checkVersion = r.Int();
			Log.Write("load balancer: game server asked (check version " + checkVersion + ")");
			// result 1 = found; version 0 = the live service.
			c.Send(new BodyWriter().Byte(1).Byte(0).Str("127.0.0.1", 32).Int(m_GamePort).Frame((int)PROTOCOL.LbC_SEND_NEW_GAMESERVER_INFO));
		}
	}
}
