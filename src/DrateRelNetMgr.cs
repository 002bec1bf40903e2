/// <summary>
/// The short-lived connection to the DrateRel purchase counter, driven by CheckkingDrateRelMgr.
/// Process() runs every frame from GameMain.
/// </summary>
public static class DrateRelNetMgr
{
	public static NetServer m_pServer = null;

	const int CONNECT_TIMEOUT_MS = 3000;
	const int CONNECT_TRY_COUNT = 3;

	public static bool Connect_ReTry(string _ip, int _port)
	{
		DisConnect();

		m_pServer = new NetServer("DrateRel");
		for (int i = 0; i < CONNECT_TRY_COUNT; i++)
		{
			if (m_pServer.Connect(_ip, _port, CONNECT_TIMEOUT_MS))
				return true;
		}
		return false;
	}

	public static void DisConnect()
	{
		if (m_pServer == null)
			return;

		m_pServer.Close();
		m_pServer = null;
	}

	public static bool IsConnected()
	{
		return m_pServer != null && m_pServer.IsConnected();
	}

	public static void Send(byte[] _Data)
	{
		if (IsConnected() == false)
		{
			Util.Log("DrateRelNetMgr not connected, command dropped");
			return;
		}
		m_pServer.Send(_Data, _Data.Length);
	}

	/// <summary>
	/// Hands every whole message that has arrived to DrateRelPacketProcess; stops when a handler
	/// closes the connection.
	/// </summary>
	public static void Process()
	{
		NetServer server = m_pServer;
		if (server == null)
			return;

		server.Receive();

		while (server == m_pServer)
		{
			byte[] frame = server.PopFrame(DRATEREL_PACKET.HEADER_SIZE_OFFSET, DRATEREL_PACKET.HEADER_SIZE);
			if (frame == null)
				break;

			DRATEREL_PACKET p = new DRATEREL_PACKET(frame);
			if (Util.IsLoging)
				Util.Log("<<---- DrateRel " + (DrateRelProtocol.eCOMMAND)p.sCommand);

			DrateRelPacketProcess.execute(ref p);
		}
	}
}
