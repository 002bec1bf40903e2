/// <summary>
/// Logs in with the device and the linked sign-ins: the account type the player chose (eLCA),
/// the device UUID, the sign-in IDs ("0" / 0 when not linked) and the client version.
/// </summary>
public class PK_CM_LOGIN :PACKET
{
	public CUserIndex m_cUserIdx;
	public byte byLastConnectedAccount;
	public string szUUID;
	public string szRalratiaID;
	public string szGP_UKey;
	public long i64FB_UKey;
	public string szApp_Ver;

	public PK_CM_LOGIN()
	{
		ptcl = (int)PROTOCOL.CM_LOGIN;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
		szApp_Ver = Global.Get_GameVersion();
	}

	public void Send(byte _LCA, string _UUID, string _RalratiaID, string _GP_UKey, long _FB_UKey)
	{
		byLastConnectedAccount = _LCA;
		szUUID = _UUID;
		szRalratiaID = _RalratiaID;
		szGP_UKey = _GP_UKey;
		i64FB_UKey = _FB_UKey;

		Send ();
	}

	public override void Send()
	{
		Initialize_REQ ();

		if (Util.IsLoging)
			Util.Log ("PK_CM_LOGIN Send\n LCA : " + byLastConnectedAccount + "\n UUID : " + szUUID +
				"\n RalratiaID : " + szRalratiaID + "\n GP_UKey : " + szGP_UKey + "\n FB_UKey : " + i64FB_UKey + "\n Ver : " + szApp_Ver);

		SetData (ref m_cUserIdx);
		SetData (ref byLastConnectedAccount);
		SetData (ref szUUID, 64);
		SetData (ref szRalratiaID, 64);
		SetData (ref szGP_UKey, 64);
		SetData (ref i64FB_UKey);
		SetData (ref szApp_Ver, 16);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
