/// <summary>
/// Ping. byPingType 1 asks the answer to hide the loading overlay (after a reconnect).
/// </summary>
public class PK_CM_TEST_PING :PACKET
{
	public CUserIndex m_cUserIdx;
	public byte byPingType;

	public PK_CM_TEST_PING()
	{
		ptcl = (int)PROTOCOL.CM_TEST_PING;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		SetData (ref byPingType);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
