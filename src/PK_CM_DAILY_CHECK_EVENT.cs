/// <summary>
/// The daily check: the server counts today's visit, once a day.
/// </summary>
public class PK_CM_DAILY_CHECK_EVENT :PACKET
{
	public CUserIndex m_cUserIdx;

	public PK_CM_DAILY_CHECK_EVENT()
	{
		ptcl = (int)PROTOCOL.CM_DAILY_CHECK_EVENT;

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
