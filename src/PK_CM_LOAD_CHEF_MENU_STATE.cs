/// <summary>
/// Asks for the own recipes' harvest counts (PK_MC_LOAD_CHEF_MENU_STATE).
/// </summary>
public class PK_CM_LOAD_CHEF_MENU_STATE : PACKET
{
	public CUserIndex m_cUserIdx;

	public PK_CM_LOAD_CHEF_MENU_STATE()
	{
		ptcl = (int)PROTOCOL.CM_LOAD_CHEF_MENU_STATE;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ();
		SetData(ref m_cUserIdx);
		Release_REQ(ref NetMgr.m_pServer);
	}
}
