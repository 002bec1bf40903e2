using UnityEngine;

/// <summary>
/// Ok / cancel popup naming one friend (prefab 1_common/ui_textBoxPopup). Opened to invite a
/// messenger friend to the game (ok sends the game request through the linked account), or to
/// invite a come-back friend (ok calls the opener back).
/// </summary>
public class C_ui_textBoxPopup : UiBase
{
	private enum eOpenType
	{
		Invite,
		ComeBack,
	}

	private UILabel		m_LB_NickName;
	private eOpenType	m_OpenType;
	private string		m_KT_Ukey;
	private _CallBack	m_CallBack;

	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		m_LB_NickName = Util.FindChild(m_pGO, "ui_textBoxPopup_txt_id").GetComponent<UILabel>();

		Initialize_text(m_pGO, "ui_textBoxPopup_txt_ok",		70000566);
		Initialize_text(m_pGO, "ui_textBoxPopup_txt_cancel",	70000236);
	}

	/// <summary>
	/// Shown on the popup layer, above the social window it is opened from.
	/// </summary>
	public override void Just_Show(bool _IsShow)
	{
		IsShowing = _IsShow;

		if (_IsShow)
			ObjLoader.SetLayer_UI_PopUp(m_pGO);
		else
			ObjLoader.SetLayer_Not_Render(m_pGO);
	}

	public void Open_by_Invite(string _KT_Ukey, string _nick)
	{
		m_OpenType			= eOpenType.Invite;
		m_KT_Ukey			= _KT_Ukey;
		m_CallBack			= null;
		m_LB_NickName.text	= _nick;
	}

	public void Open_by_ComeBack(string _nick, _CallBack _Func)
	{
		m_OpenType			= eOpenType.ComeBack;
		m_KT_Ukey			= string.Empty;
		m_CallBack			= _Func;
		m_LB_NickName.text	= _nick;
	}

	void ui_textBoxPopup_bt_ok()
	{
		Hide();

		switch (m_OpenType)
		{
		case eOpenType.Invite :
			Util.Log("Invite : " + m_KT_Ukey);
			string Str_Msg = csvLoader.m_string_common.GetName(70000797);
			if (Global.m_Last_Connected_Account == eLCA.facebook)
				PhonePlugin.FB_RequestGame(Str_Msg);
			else if (Global.m_Last_Connected_Account == eLCA.google)
				PhonePlugin.GP_RequestGame(Str_Msg);
			break;

		case eOpenType.ComeBack :
			if (m_CallBack != null)
				m_CallBack();
			break;
		}
	}

	void ui_textBoxPopup_bt_cancel()
	{
		Hide();
	}
}
