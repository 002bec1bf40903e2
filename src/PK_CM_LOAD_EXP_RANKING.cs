/// <summary>
/// One page of the global experience ranking.
/// </summary>
public class PK_CM_LOAD_EXP_RANKING :PACKET
{
	public CUserIndex m_cUserIdx;
	public byte byPage;

	public PK_CM_LOAD_EXP_RANKING()
	{
		ptcl = (int)PROTOCOL.CM_LOAD_EXP_RANKING;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		SetData (ref byPage);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
