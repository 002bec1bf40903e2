/// <summary>
/// Purchase log after a paid purchase went through.
/// </summary>
public class PK_CM_LOG_PAYMENT :PACKET
{
	public CUserIndex m_cUserIdx;
	public CLog_LspPayment cLog;

	public PK_CM_LOG_PAYMENT()
	{
		ptcl = (int)PROTOCOL.CM_LOG_PAYMENT;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
		cLog = new CLog_LspPayment();
	}

	public override void Send()
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		SetData (ref cLog);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
