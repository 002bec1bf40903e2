/*
 * Shows the current manager's name and description, how far its harvest has run, the coins and exp
 * gathered, and the time left. Open fills the title and description once, from the string item row
 * keyed by the manager ID, then calls Refresh. Refresh rereads the manager attribute and the
 * ManagerEventMgr values, and Process calls it again once a second.
 */
using UnityEngine;

/// <summary>
/// Info popup of the manager: its name, what it gathers per count time, how far the current
/// harvest is (ManagerEventMgr) and the coins and exp gathered so far.
/// </summary>
public class C_ui_infoManager : UiBase
{
	UILabel		m_Txt_Title;
	UILabel		m_Txt_Data;
	UILabel		m_Txt_Coin;
	UILabel		m_Txt_Exp;
	UILabel		m_Txt_Time;
	UISlider	m_Slider;

	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		m_Txt_Title	= Get_Label("ui_infoManager_txt_title");
		m_Txt_Data	= Get_Label("ui_infoManager_txt_data");
		m_Txt_Coin	= Get_Label("ui_infoManager_txt_coin");
		m_Txt_Exp	= Get_Label("ui_infoManager_txt_exp");
		m_Txt_Time	= Get_Label("ui_infoManager_txt_time");
		m_Slider	= Util.FindChild(m_pGO, "ui_infoManager_img_prog").GetComponent<UISlider>();

		Initialize_text(m_pGO, "ui_infoManager_txt_close", 70000235);
	}

	UILabel Get_Label(string _Name)
	{
		return Util.FindChild(m_pGO, _Name).GetComponent<UILabel>();
	}

	public void Open()
	{
		int id = Global.m_MyManagerInfo.GetManager_ID();

		D_string_item._Data item = csvLoader.m_string_item.GetData(id);
		m_Txt_Title.text = (item != null) ? item.Name : string.Empty;
		m_Txt_Data.text = (item != null) ? item.Desc : string.Empty;

		Refresh();
	}

	public override void Refresh()
	{
		D_manager_attribute._Data attr = csvLoader.m_manager_attribute.GetData(Global.m_MyManagerInfo.GetManager_ID());
		// Without a manager in use or an attribute row, the slider and the time both show zero,
		// and attr is never read.
		bool isUse = Global.m_MyManagerInfo.m_IsUse && attr != null;

		// The value is used as the part of the harvest already done, clamped to 0..1.
		float rate = isUse ? ManagerEventMgr.GetRemainTime() : 0f;
		m_Slider.sliderValue = Mathf.Clamp01(rate);

		m_Txt_Coin.text	= ManagerEventMgr.GetHarvest_Coin().ToString();
		m_Txt_Exp.text	= ManagerEventMgr.GetHarvest_Exp().ToString();

		// For example, Harvest_Time 3600 and a rate of 0.25 give 3600 * 0.75 = 2700 left.
		int remain = isUse ? (int)(attr.Harvest_Time * (1f - Mathf.Clamp01(rate))) : 0;
		m_Txt_Time.text = Global.Get_RemainTimeString_ByHour_min(remain);
	}

	public override void Process(float _deltaTime)
	{
		// Redraws only on frames where Util's one-second moment fires.
		if (Util.GetMomment(Util.eMoment.T_1s))
			Refresh();
	}

	public void ui_infoManager_bt_close()
	{
		Hide();
	}
}
