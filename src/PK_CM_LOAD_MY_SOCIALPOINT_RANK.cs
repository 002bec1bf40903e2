/// <summary>
/// The player's own place in the social point ranking.
/// </summary>
public class PK_CM_LOAD_MY_SOCIALPOINT_RANK :PACKET
{
	public CUserIndex m_cUserIdx;

	public PK_CM_LOAD_MY_SOCIALPOINT_RANK()
	{
		ptcl = (int)PROTOCOL.CM_LOAD_MY_SOCIALPOINT_RANK;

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
