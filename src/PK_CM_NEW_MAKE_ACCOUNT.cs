/// <summary>
/// Creates the character of a new player: account type (eLCA), device UUID, nickname, sex and age
/// (eAge).
/// </summary>
public class PK_CM_NEW_MAKE_ACCOUNT :PACKET
{
	public CUserIndex m_cUserIdx;
	public byte byLastConnectedAccount;
	public string szUUID;
	public string szNickName;
	public byte bySex;
	public byte byAge;

	public PK_CM_NEW_MAKE_ACCOUNT()
	{
		ptcl = (int)PROTOCOL.CM_NEW_MAKE_ACCOUNT;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	/// <summary>
	/// Copies the arguments into the fields, then sends; calling the parameterless Send directly
	/// sends whatever the fields already hold.
	/// </summary>
	public void Send(byte _LCA, string _UUID, string _NickName, byte _Sex, byte _Age)
	{
		byLastConnectedAccount = _LCA;
		szUUID = _UUID;
		szNickName = _NickName;
		bySex = _Sex;
		byAge = _Age;

		Send ();
	}

	public override void Send()
	{
		Initialize_REQ ();

		// Logging runs after Initialize_REQ but before any field is written, and only while
		// Util.IsLoging is set.
		if (Util.IsLoging)
			Util.Log ("PK_CM_NEW_MAKE_ACCOUNT Send\n LCA : " + byLastConnectedAccount + "\n UUID : " + szUUID +
				"\n Nick : " + szNickName + "\n Sex : " + bySex + "\n Age : " + byAge);

		SetData (ref m_cUserIdx);
		SetData (ref byLastConnectedAccount);
		// Strings go out with fixed sizes, 64 for the UUID and 13 for the nickname, each size
		// passed to SetData with its string.
		SetData (ref szUUID, 64);
		SetData (ref szNickName, 13);
		SetData (ref bySex);
		SetData (ref byAge);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
