using System;
using UnityEngine;

/// <summary>
/// Answer to CM_LOGIN. A known account goes on to GameMain; an account the server doesn't know opens
/// the sign-up; a sign-in ID that belongs to another account asks which to keep; an old client is
/// sent to the store.
/// </summary>
public class PK_MC_LOGIN : PACKET
{
	public byte m_AnsCode;
	public Int32 m_iUserKey;
	public string m_szNickName;

	public PK_MC_LOGIN(ref PACKET data)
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
		c_ui.Received_MC_LOGIN();

		switch ((eAnsCode)m_AnsCode)
		{
			case eAnsCode.eSUCCESS:
				Enter(c_ui, m_iUserKey, m_szNickName, false);
				break;
			case eAnsCode.eFAIL_NOT_EXIST_USER:
				c_ui.Show_Loading(false);
				c_ui.Show_SignIn(true);
				break;
			case eAnsCode.eFAIL_OVERLAP_ID:
				c_ui.Show_Loading(false);
				c_ui.Show_Popup_Overlap_ID();
				break;
			case eAnsCode.eFAIL_OLD_VERSION:
				c_ui.Show_Popup_GoToAppStore();
				break;
			default:
				MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
				break;
		}
	}

	/// <summary>
	/// The account is mine from now on: the globals that GameMain's join reads, then the loading.
	/// </summary>
	public static void Enter(C_ui_login _ui, int _UserKey, string _Nick, bool _IsMakeChar)
	{
		Global.m_MyUserIndex.Set_Value(_UserKey);
		Global.m_MyNickName = _Nick;
		Global.Set_VisitedUserKey(_UserKey);
		_ui.LoadingProgress_GoTo_GameMain(_IsMakeChar);
	}
}
