using UnityEngine;

/// <summary>
/// Answer to CM_CHECK_LOGIN: the game server knows this client. Normally the touch screen comes back
/// for the account choice; after a logout that picked an account (a direct link) the login goes on at
/// once. An old client is sent to the store.
/// </summary>
public class PK_MC_CHECK_LOGIN : PACKET
{
	public byte m_AnsCode;

	public PK_MC_CHECK_LOGIN(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + " / Direct_Link : " + Global.m_Direct_Link);

		C_ui_login c_ui = GameObject.Find("ui_login").GetComponent<C_ui_login>();
		if (m_AnsCode == (byte)eAnsCode.eFAIL_OLD_VERSION)
		{
			c_ui.Show_Popup_GoToAppStore();
			return;
		}
		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		if (Global.m_Direct_Link == eLCA.none)
			c_ui.Show_Button_TouchToScreen(true);
		else
			c_ui.Connect_By_Last_Linked();
	}
}
