/// <summary>
/// The player's option switches that the server keeps (COptionFlag); the answer is MC_UPDATE_OPTION.
/// </summary>
public class PK_CM_UPDATE_OPTION :PACKET
{
	public CUserIndex m_cUserIdx;
	public COptionFlag m_cOption;

	public PK_CM_UPDATE_OPTION()
	{
		ptcl = (int)PROTOCOL.CM_UPDATE_OPTION;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
		m_cOption = new COptionFlag();
	}

	public override void Send()
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		SetData (ref m_cOption);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
