/// <summary>
/// Joins the game scene on the connection the login scene opened.
/// </summary>
public class PK_CM_NATIVE_SERVER_USER_JOIN :PACKET
{
	public CUserIndex m_cUserIdx;
	public string UserID;

	public PK_CM_NATIVE_SERVER_USER_JOIN()
	{
		ptcl = (int)PROTOCOL.CM_NATIVE_SERVER_USER_JOIN;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		SetData (ref UserID, 13);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
