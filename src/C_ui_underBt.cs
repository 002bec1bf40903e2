using UnityEngine;
using System;

/// <summary>
/// Action bar under a clicked building. Refresh clears it; the building then adds one button per
/// action (edit, sell, info, inven, candy ...) and Refresh_Animation lays the shown buttons out in
/// a row and plays the bar's animation. A button hides the bar and runs its action.
/// Also holds the visit to a friend's (or the own) house.
/// </summary>
public class C_ui_underBt : UiBase
{
	const float BUTTON_GAP = 110f;

	GameObject[]	m_Buttons = new GameObject[(int)eUnderBt.Max];
	Action[]		m_Actions = new Action[(int)eUnderBt.Max];

	// The building whose candy speed-up is offered: the candy button shows its cost and the time left.
	BuildingType	m_BuildingType = null;
	UILabel			m_CandyLabel = null;
	UILabel			m_TimeLabel = null;

	Animation		m_Ani = null;

	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		for (int i = 0; i < (int)eUnderBt.Max; ++i)
		{
			m_Buttons[i] = Util.FindChild(m_pGO, "ui_underBt_bt_" + (eUnderBt)i);
		}

		GameObject go = Util.FindChild(m_pGO, "ui_underBt_txt_candy");
		if (go != null)	m_CandyLabel = go.GetComponent<UILabel>();

		go = Util.FindChild(m_pGO, "ui_underBt_txt_time");
		if (go != null)	m_TimeLabel = go.GetComponent<UILabel>();

		m_Ani = m_pGO.GetComponent<Animation>();

		Initialize_text(m_pGO, "ui_underBt_txt_inven",	70000241);
		Clear();
	}

	/// <summary>
	/// Empties the bar; the caller adds the buttons it needs next.
	/// </summary>
	public override void Refresh()
	{
		Clear();
	}

	public override void Just_Show(bool _IsShow)
	{
		base.Just_Show(_IsShow);

		// Buttons not added stay hidden while the bar shows.
		if (_IsShow)
			Show_Added_Buttons();
	}

	void Clear()
	{
		m_BuildingType = null;

		for (int i = 0; i < (int)eUnderBt.Max; ++i)
		{
			m_Actions[i] = null;
			ObjLoader.SetLayer_Not_Render(m_Buttons[i]);
		}

		if (m_CandyLabel != null)	m_CandyLabel.text = string.Empty;
		if (m_TimeLabel != null)	m_TimeLabel.text = string.Empty;
	}

	public void AddButton(eUnderBt _Type, Action _Func)
	{
		m_Actions[(int)_Type] = _Func;

		if (IsShowing)
			ObjLoader.SetLayer_UI(m_Buttons[(int)_Type]);
	}

	public void SetBuildingType(BuildingType _BuildingType)
	{
		m_BuildingType = _BuildingType;
		Refresh_CandyInfo();
	}

	void Show_Added_Buttons()
	{
		for (int i = 0; i < (int)eUnderBt.Max; ++i)
		{
			if (m_Actions[i] != null)
				ObjLoader.SetLayer_UI(m_Buttons[i]);
			else
				ObjLoader.SetLayer_Not_Render(m_Buttons[i]);
		}
	}

	/// <summary>
	/// Centres the added buttons in a row, in eUnderBt order, and plays the bar's appear animation.
	/// </summary>
	public void Refresh_Animation()
	{
		int count = 0;
		for (int i = 0; i < (int)eUnderBt.Max; ++i)
		{
			if (m_Actions[i] != null && m_Buttons[i] != null)
				++count;
		}

		float x = -(count - 1) * BUTTON_GAP * 0.5f;
		for (int i = 0; i < (int)eUnderBt.Max; ++i)
		{
			if (m_Actions[i] == null || m_Buttons[i] == null)
				continue;

			Vector3 pos = m_Buttons[i].transform.localPosition;
			pos.x = x;
			m_Buttons[i].transform.localPosition = pos;
			x += BUTTON_GAP;
		}

		if (IsShowing)
			Show_Added_Buttons();

		Refresh_CandyInfo();

		if (m_Ani != null && m_Ani.GetClip("ui_underBt") != null)
			m_Ani.Play("ui_underBt");
	}

	public override void Process(float _deltaTime)
	{
		// The time left and the cost go down while the bar shows.
		if (Util.GetMomment(Util.eMoment.T_1s))
			Refresh_CandyInfo();
	}

	void Refresh_CandyInfo()
	{
		if (m_BuildingType == null || m_Actions[(int)eUnderBt.candy] == null)
		{
			if (m_CandyLabel != null)	m_CandyLabel.text = string.Empty;
			if (m_TimeLabel != null)	m_TimeLabel.text = string.Empty;
			return;
		}

		if (m_CandyLabel != null)
			m_CandyLabel.text = m_BuildingType.Get_Fast_Producing_Cost().ToString();

		if (m_TimeLabel != null)
		{
			int remain = (int)m_BuildingType.m_remainTime;
			m_TimeLabel.text = Global.Get_RemainTimeString_ByHour_min(remain < 0 ? 0 : remain);
		}
	}

	/// <summary>
	/// The bar goes away first, so an action that opens another panel is not covered by it.
	/// </summary>
	void Run(eUnderBt _Type)
	{
		Action func = m_Actions[(int)_Type];

		UiMain.Hide_UnderBt();

		if (func != null)
			func();
	}

	public void ui_underBt_bt_inven()	{ Run(eUnderBt.inven); }
	public void ui_underBt_bt_candy()	{ Run(eUnderBt.candy); }
	public void ui_underBt_bt_info()	{ Run(eUnderBt.info); }
	public void ui_underBt_bt_edit()	{ Run(eUnderBt.edit); }
	public void ui_underBt_bt_sell()	{ Run(eUnderBt.sell); }
	public void ui_underBt_bt_photo()	{ Run(eUnderBt.photo); }
	public void ui_underBt_bt_scale()	{ Run(eUnderBt.scale); }
	public void ui_underBt_bt_recipe()	{ Run(eUnderBt.recipe); }

	/// <summary>
	/// Leaves the current house for the user's house (the own one when the key is the player's).
	/// </summary>
	public void VisitToFriend_byUKey(int _UKey)
	{
		if (_UKey == Global.m_MyUserIndex.m_UKey)
			Visit(eHouseType.My, _UKey);
		else
			Visit(eHouseType.Other, _UKey);
	}

	/// <summary>
	/// The house type and visited key are set, the panels cleared, and the Visit_to_Friend state
	/// reloads the house; the loading overlay shows until it opens.
	/// </summary>
	public void Visit(eHouseType _HouseType, int _UKey)
	{
		Util.Log("Visit : " + _HouseType + " / " + _UKey);

		UiMain.Clear_PopUp_Alarm();
		BonusBoxMgr.Release();
		EGMgr.Release();
		HGMgr.Release();

		Global.m_HouseType = _HouseType;
		Global.Set_VisitedUserKey(_UKey);
		Global.Refresh_MepaCount_ByFriend(_UKey);

		UiMain.HideAll();

		GameStateMgr.SetState(eGameState.Visit_to_Friend);

		UiMain.Show_Loading(true, false, true);

		if (m_GameMain != null)
		{
			m_GameMain.ChangeControl(Global.m_HouseType);
			m_GameMain.Cancel_Load_Coop_State();
		}
	}
}
