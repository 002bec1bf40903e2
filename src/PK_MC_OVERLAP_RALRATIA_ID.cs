using System;
using UnityEngine;

/// <summary>
/// Answer to CM_OVERLAP_RALRATIA_ID: the sign-in ID's account is kept, and the login goes on with it.
/// </summary>
public class PK_MC_OVERLAP_RALRATIA_ID : PACKET
{
	public byte m_AnsCode;
	public Int32 m_iUserKey;
	public string m_szNickName;

	public PK_MC_OVERLAP_RALRATIA_ID(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out m_iUserKey);
		GetData(out m_szNickName, 13);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + " / UKey : " + m_iUserKey);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}
		PK_MC_LOGIN.Enter(GameObject.Find("ui_login").GetComponent<C_ui_login>(), m_iUserKey, m_szNickName, false);
	}
}
