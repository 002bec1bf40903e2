/// <summary>
/// Asks the load balancer which game server to use; the answer is PK_LbC_SEND_NEW_GAMESERVER_INFO.
/// Not a game-server request, so no CUserIndex.
/// </summary>
public class PK_CLb_SEND_NEW_GAMESERVER_INFO :PACKET
{
	public int m_iCheckVersion = 2;

	public PK_CLb_SEND_NEW_GAMESERVER_INFO()
	{
		ptcl = (int)PROTOCOL.CLb_SEND_NEW_GAMESERVER_INFO;
	}

	public override void Send()
	{
		Initialize_REQ ();
		SetData (ref m_iCheckVersion);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
