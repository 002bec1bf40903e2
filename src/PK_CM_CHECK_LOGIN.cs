/// <summary>
/// First request on the game server: is this device known? The client version lets the server
/// turn away an old client.
/// </summary>
public class PK_CM_CHECK_LOGIN :PACKET
{
	public CUserIndex m_cUserIdx;
	public string m_tstrRalraTia_UDID;
	public string m_tstrApp_Ver;

	public PK_CM_CHECK_LOGIN()
	{
		ptcl = (int)PROTOCOL.CM_CHECK_LOGIN;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
		m_tstrApp_Ver = Global.Get_GameVersion();
	}

	public override void Send()
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		SetData (ref m_tstrRalraTia_UDID, 64);
		SetData (ref m_tstrApp_Ver, 16);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
