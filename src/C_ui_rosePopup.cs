using UnityEngine;

/// <summary>
/// Popup giving the visited player the day's free rose (prefab ui_rosePopup): whom it goes to and
/// how many roses the free rose gives; ok sends it.
/// </summary>
public class C_ui_rosePopup : UiBase
{
	private UILabel	m_LB_NickName;
	private UILabel	m_LB_Count;

	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		m_LB_NickName	= Util.FindChild(m_pGO, "ui_rosePopup_txt_id").GetComponent<UILabel>();
		m_LB_Count		= Util.FindChild(m_pGO, "ui_rosePopup_txt_count").GetComponent<UILabel>();

		Initialize_text(m_pGO, "ui_rosePopup_txt_ok",		70000235);
		Initialize_text(m_pGO, "ui_rosePopup_txt_cancel",	70000236);
	}

	public override void Show()
	{
		base.Show();

		m_LB_NickName.text = Global.m_VisitUser.NickName;

		D_rose_item_attribute._Data rose = csvLoader.m_rose_item_attribute.GetFree();
		m_LB_Count.text = (rose != null) ? rose.mGiveRoseCount.ToString() : string.Empty;
	}

	void ui_rosePopup_bt_ok()
	{
		Hide();
		RoseMgr.Send_Free_Rose();
	}

	void ui_rosePopup_bt_cancel()
	{
		Hide();
	}
}
