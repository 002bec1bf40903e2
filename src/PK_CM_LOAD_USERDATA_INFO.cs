/// <summary>
/// Asks for the profile of the user whose shop is loaded (own or visited); its answer,
/// MC_LOAD_USERDATA_INFO, starts the shop load chain.
/// </summary>
public class PK_CM_LOAD_USERDATA_INFO :PACKET
{
	public CUserIndex m_cUserIdx;
	public int iView_UserKey;

	public PK_CM_LOAD_USERDATA_INFO()
	{
		ptcl = (int)PROTOCOL.CM_LOAD_USERDATA_INFO;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		SetData (ref iView_UserKey);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
