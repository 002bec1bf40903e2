using UnityEngine;

/// <summary>
/// Answer to CM_RECOMMENDER_CHECK: a known referrer is kept for the sign-up and named on the screen,
/// and the referrer button is done; an unknown one is said so and the referrer popup opens again.
/// </summary>
public class PK_MC_RECOMMENDER_CHECK : PACKET
{
	public byte m_AnsCode;
	public string m_strNick;

	public PK_MC_RECOMMENDER_CHECK(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out m_strNick, 13);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + " / Nick : " + m_strNick);

		C_ui_login c_ui = GameObject.Find("ui_login").GetComponent<C_ui_login>();
		if (m_AnsCode == (byte)eAnsCode.eSUCCESS)
		{
			Global.m_Recommender_Nick = m_strNick;
			c_ui.Set_Recommender_Name(m_strNick);
			c_ui.Enable_Button_RC_ok(false);
		}
		else
		{
			MsgBox.Popup(70000467);
			c_ui.Show_Popup_recommand(true);
		}
	}
}
