/// <summary>
/// Asks a one-time code before an Android purchase. iRecv_UserKey and szMessage are set for a
/// gift (0 and empty for the player's own purchase).
/// </summary>
public class PK_CM_REQUEST_AUTHENTICODE :PACKET
{
	public CUserIndex m_cUserIdx;
	public int iShopCode;
	public int iRecv_UserKey;
	public string szMessage;

	public PK_CM_REQUEST_AUTHENTICODE()
	{
		ptcl = (int)PROTOCOL.CM_REQUEST_AUTHENTICODE;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		SetData (ref iShopCode);
		SetData (ref iRecv_UserKey);
		SetData (ref szMessage, 121);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
