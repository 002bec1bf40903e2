/// <summary>
/// Answers the ID-overlap popup with yes: log in to the account already linked to this sign-in,
/// from this device.
/// </summary>
public class PK_CM_OVERLAP_RALRATIA_ID :PACKET
{
	public CUserIndex m_cUserIdx;
	public byte byLastConnectedAccount;
	public string szUUID;
	public string szRalratiaID;

	public PK_CM_OVERLAP_RALRATIA_ID()
	{
		ptcl = (int)PROTOCOL.CM_OVERLAP_RALRATIA_ID;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
		byLastConnectedAccount = (byte)Global.m_Last_Connected_Account;
		szUUID = Global.m_My_UUID;
		szRalratiaID = PhonePlugin.Gv_getLiveID();
	}

	public override void Send()
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		SetData (ref byLastConnectedAccount);
		SetData (ref szUUID, 64);
		SetData (ref szRalratiaID, 64);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
