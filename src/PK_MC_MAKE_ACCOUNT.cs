using System;
using UnityEngine;

/// <summary>
/// Answer to CM_NEW_MAKE_ACCOUNT (the server answers it under MC_MAKE_ACCOUNT): the new account goes on
/// to GameMain; a refused nickname shows why and opens the sign-up again.
/// </summary>
public class PK_MC_MAKE_ACCOUNT : PACKET
{
	public byte m_AnsCode;
	public Int32 m_iUserKey;
	public string m_szNickName;

	public PK_MC_MAKE_ACCOUNT(ref PACKET data)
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
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + " / UKey : " + m_iUserKey + " / Nick : " + m_szNickName);

		C_ui_login c_ui = GameObject.Find("ui_login").GetComponent<C_ui_login>();
		if (m_AnsCode == (byte)eAnsCode.eSUCCESS)
		{
			PK_MC_LOGIN.Enter(c_ui, m_iUserKey, m_szNickName, true);
			return;
		}

		if (m_AnsCode == (byte)eAnsCode.eFAIL_OVERLAP_NICK)
			MsgBox.Popup(70000185);
		else
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
		c_ui.Show_SignIn(true);
	}
}
