using UnityEngine;

/// <summary>
/// Talk window of the social tutorial in the model house: Refresh shows SocialTutorialMgr's current
/// line, the next button moves the tutorial on (SocialTutorialMgr.Click_Button_Next).
/// </summary>
public class C_ui_tutorialTextModel : UiBase
{
	UILabel		m_Txt_Data;
	Animation	m_Ani;

	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		m_Txt_Data = Util.FindChild(m_pGO, "ui_tutorialTextModel_txt_data").GetComponent<UILabel>();
		m_Ani = m_pGO.GetComponent<Animation>();
	}

	public override void Just_Show(bool _IsShow)
	{
		IsShowing = _IsShow;

		if (_IsShow)
			ObjLoader.SetLayer_UI_PopUp(m_pGO);
		else
			ObjLoader.SetLayer_Not_Render(m_pGO);
	}

	public override void Refresh()
	{
		m_Txt_Data.text = SocialTutorialMgr.GetText();

		if (m_Ani != null && m_Ani.GetClip("ui_tutorialTextModel") != null)
			m_Ani.Play("ui_tutorialTextModel");
	}

	public void ui_tutorialTextModel_bt_next()
	{
		SocialTutorialMgr.Click_Button_Next();
	}
}
