/// <summary>
/// Asks for the free chef draws left (MC_LOAD_FREE_GOTCHA), in the own house's opening.
/// </summary>
public class PK_CM_LOAD_FREE_GOTCHA :PACKET
{
	public CUserIndex m_cUserIdx;

	public PK_CM_LOAD_FREE_GOTCHA()
	{
		ptcl = (int)PROTOCOL.CM_LOAD_FREE_GOTCHA;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
