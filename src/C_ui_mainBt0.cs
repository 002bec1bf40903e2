using UnityEngine;

/// <summary>
/// Main buttons of the own house: the side row (shop, inventory, social, ranking, gotcha, recipe
/// book, photo, option, edit mode, model house), the quest icons of the five quest givers and of
/// the time-limited quest in the centre, the gift alarm on the inventory button, the quest
/// guide arrow and the mystery letter with the time to the next one.
/// </summary>
public class C_ui_mainBt0 : UiBase
{
	public const int QUEST_COUNT = 5;		// Chamo, Darje, Sage, Thyme, Mate: the 5th digit of a quest ID

	GameObject		m_Side;
	GameObject		m_Center;
	GameObject		m_Bt_Rotate;
	GameObject		m_Img_Gift;
	GameObject		m_Img_Guide;
	GameObject		m_Bt_Letter;
	UILabel			m_Txt_Letter;

	GameObject[]	m_Bt_Quest = new GameObject[QUEST_COUNT];
	UILabel[]		m_Txt_Quest = new UILabel[QUEST_COUNT];
	GameObject[]	m_Img_QuestNew = new GameObject[QUEST_COUNT];
	GameObject		m_Bt_QuestLimit;
	UILabel			m_Txt_QuestLimit;

	int[]			m_QuestID = new int[QUEST_COUNT];
	bool[]			m_IsNew = new bool[QUEST_COUNT];
	bool			m_IsLimitQuest = false;

	bool			m_IsShow_Buttons = true;
	bool			m_IsShow_Rotate = true;
	bool			m_IsDown_Side = false;
	bool			m_IsDown_Center = false;
	bool			m_IsGuide_1 = false;
	bool			m_IsGuide_1_Hidden = false;

	public bool		m_Is_Alarm_Gift = false;

	Animation		m_Ani;

	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		m_Side		= Util.FindChild(m_pGO, "ui_mainBt0_side");
		m_Center	= Util.FindChild(m_pGO, "ui_mainBt0_center");
		m_Bt_Rotate	= Util.FindChild(m_pGO, "ui_mainBt0_bt_rotate");
		m_Img_Gift	= Util.FindChild(m_pGO, "ui_mainBt0_img_gift");
		m_Img_Guide	= Util.FindChild(m_pGO, "ui_mainBt0_img_guide");
		m_Bt_Letter	= Util.FindChild(m_pGO, "ui_mainBt0_bt_letter");
		m_Txt_Letter	= Util.FindChild(m_pGO, "ui_mainBt0_txt_letter").GetComponent<UILabel>();

		for (int i = 0; i < QUEST_COUNT; ++i)
		{
			m_Bt_Quest[i]		= Util.FindChild(m_pGO, "ui_mainBt0_bt_quest" + i);
			m_Img_QuestNew[i]	= Util.FindChild(m_pGO, "ui_mainBt0_img_questNew" + i);

			GameObject go = Util.FindChild(m_pGO, "ui_mainBt0_txt_quest" + i);
			if (go != null)		m_Txt_Quest[i] = go.GetComponent<UILabel>();
		}

		m_Bt_QuestLimit = Util.FindChild(m_pGO, "ui_mainBt0_bt_questLimit");
		GameObject goLimit = Util.FindChild(m_pGO, "ui_mainBt0_txt_questLimit");
		if (goLimit != null)	m_Txt_QuestLimit = goLimit.GetComponent<UILabel>();

		m_Ani = m_pGO.GetComponent<Animation>();

		Initialize_text(m_pGO, "ui_mainBt0_txt_shop",	70000607);
		Initialize_text(m_pGO, "ui_mainBt0_txt_inven",	70000241);
	}

	/// <summary>
	/// Back to the play layout: every button up and shown, quests and alarms redrawn.
	/// </summary>
	public override void Refresh()
	{
		m_IsShow_Buttons = true;
		m_IsDown_Side = false;
		m_IsDown_Center = false;

		QuestReflesh();
	}

	public override void Just_Show(bool _IsShow)
	{
		base.Just_Show(_IsShow);

		if (_IsShow)
			Refresh_Layer();
	}

	/// <summary>
	/// The parts that are off, down or empty are kept off the screen while the panel shows.
	/// </summary>
	void Refresh_Layer()
	{
		if (!IsShowing)
			return;

		Show_UI(m_Side,		m_IsShow_Buttons && !m_IsDown_Side);
		Show_UI(m_Center,	m_IsShow_Buttons && !m_IsDown_Center);
		Show_UI(m_Bt_Rotate,	m_IsShow_Rotate);

		if (m_IsShow_Buttons && !m_IsDown_Side)
		{
			Show_UI(m_Img_Gift,		m_Is_Alarm_Gift);
			Show_UI(m_Img_Guide,	m_IsGuide_1 && !m_IsGuide_1_Hidden);
		}
		Refresh_Letter();

		if (m_IsShow_Buttons && !m_IsDown_Center)
		{
			for (int i = 0; i < QUEST_COUNT; ++i)
			{
				Show_UI(m_Bt_Quest[i],		m_QuestID[i] != 0);
				Show_UI(m_Img_QuestNew[i],	m_QuestID[i] != 0 && m_IsNew[i]);
			}
			Show_UI(m_Bt_QuestLimit, m_IsLimitQuest);
		}
	}

	/// <summary>
	/// The letter button while a letter waits, the time to the next one while it is counted.
	/// </summary>
	void Refresh_Letter()
	{
		if (!IsShowing || !m_IsShow_Buttons || m_IsDown_Side)
			return;

		Show_UI(m_Bt_Letter,	UnkownLetterEventMgr.m_IsShowIcon);
		Show_UI(m_Txt_Letter.gameObject,	UnkownLetterEventMgr.m_IsShowTime);
	}

	void Show_UI(GameObject _go, bool _Is)
	{
		if (_go == null)
			return;

		ObjLoader.Show_UI(_go, _Is);
	}

	public override void Process(float _deltaTime)
	{
		if (!Util.GetMomment(Util.eMoment.T_1s))
			return;

		if (m_IsLimitQuest && m_Txt_QuestLimit != null)
			m_Txt_QuestLimit.text = TimeLimit_Constant_QuestMgr.GetTime();

		if (UnkownLetterEventMgr.m_IsShowTime)
			m_Txt_Letter.text = Global.Get_RemainTimeString_ByHour_min((int)UnkownLetterEventMgr.GetGapTime());
		Refresh_Letter();
	}

	//==================================================================
	// Layout
	//==================================================================
	public void Show_Buttons(bool _Is)
	{
		m_IsShow_Buttons = _Is;
		Refresh_Layer();
	}

	public void Show_Button_Rotate(bool _Is)
	{
		m_IsShow_Rotate = _Is;
		Refresh_Layer();
	}

	public void Ani_Down_Side()
	{
		m_IsDown_Side = true;
		Play("ui_mainBt0_downSide");
		Refresh_Layer();
	}

	public void Ani_Down_Center()
	{
		m_IsDown_Center = true;
		Play("ui_mainBt0_downCenter");
		Refresh_Layer();
	}

	public void Ani_Up_Center()
	{
		m_IsDown_Center = false;
		Play("ui_mainBt0_upCenter");
		Refresh_Layer();
	}

	void Play(string _Clip)
	{
		if (m_Ani != null && m_Ani.GetClip(_Clip) != null)
			m_Ani.Play(_Clip);
	}

	/// <summary>
	/// A gift went to the inventory: the inventory button wears a mark until it is opened.
	/// </summary>
	public void Show_Alarm_Gift(bool _Is)
	{
		m_Is_Alarm_Gift = _Is;
		Refresh_Layer();
		if (!_Is)
			Show_UI(m_Img_Gift, false);
	}

	//==================================================================
	// Quests
	//==================================================================
	QuestData Get_QuestData(int _Index)
	{
		switch (_Index)
		{
			case (int)Static_Npc_Type.Chamo:	return QuestMgr.m_Chamo;
			case (int)Static_Npc_Type.Darje:	return QuestMgr.m_Darje;
			case (int)Static_Npc_Type.Sage:		return QuestMgr.m_Sage;
			case (int)Static_Npc_Type.Thyme:	return QuestMgr.m_Thyme;
			case (int)Static_Npc_Type.Mate:		return QuestMgr.m_Mate;
		}
		return null;
	}

	static int Get_Index(int _QuestID)
	{
		return (_QuestID / 10000) % 10;
	}

	public void AddQuest(int _QuestID, bool _IsNewFlag)
	{
		int index = Get_Index(_QuestID);
		if (index < 0 || index >= QUEST_COUNT)
			return;

		m_QuestID[index] = _QuestID;
		m_IsNew[index] = _IsNewFlag;
		Refresh_QuestIcon(index);
		Refresh_Layer();
	}

	public void DelQuest(int _QuestID)
	{
		int index = Get_Index(_QuestID);
		if (index < 0 || index >= QUEST_COUNT)
			return;

		if (m_QuestID[index] != _QuestID)
			return;

		m_QuestID[index] = 0;
		m_IsNew[index] = false;
		Refresh_QuestIcon(index);
		Refresh_Layer();
	}

	/// <summary>
	/// The quest was accepted (IsIng) or its count moved (IsChangeValue): no longer new, the counter
	/// shows the progress.
	/// </summary>
	public void SetIngQuest(int _QuestID, bool _IsIng, bool _IsChangeValue)
	{
		int index = Get_Index(_QuestID);
		if (index < 0 || index >= QUEST_COUNT)
			return;

		m_QuestID[index] = _QuestID;
		if (_IsIng)
			m_IsNew[index] = false;

		if (_IsIng || _IsChangeValue)
			Refresh_QuestIcon(index);

		Refresh_Layer();
	}

	/// <summary>
	/// Redraws every quest icon from what QuestMgr holds.
	/// </summary>
	public void QuestReflesh()
	{
		for (int i = 0; i < QUEST_COUNT; ++i)
		{
			QuestData data = Get_QuestData(i);
			if (data == null)
				continue;

			int id = data.GetHaveQuestID();
			QuestData.HaveQuestState state = data.GetHaveQuestState();

			if (id == 0 || state == QuestData.HaveQuestState.HaveQuest_None)
				m_QuestID[i] = 0;
			else
				m_QuestID[i] = id;

			Refresh_QuestIcon(i);
		}

		Refresh_Layer();
	}

	/// <summary>
	/// A quest not accepted yet counts as new.
	/// </summary>
	public void QuestNewReflesh()
	{
		for (int i = 0; i < QUEST_COUNT; ++i)
		{
			QuestData data = Get_QuestData(i);
			if (data == null)
				continue;

			m_IsNew[i] = data.GetHaveQuestID() != 0 &&
				data.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_NotAccept_State;
		}

		QuestReflesh();
	}

	void Refresh_QuestIcon(int _Index)
	{
		UILabel label = m_Txt_Quest[_Index];
		if (label == null)
			return;

		label.text = string.Empty;

		int id = m_QuestID[_Index];
		QuestData data = Get_QuestData(_Index);
		if (id == 0 || data == null || data.GetHaveQuestID() != id)
			return;

		if (data.GetHaveQuestState() != QuestData.HaveQuestState.HaveQuest_Progress_State)
			return;

		D_quest_attribute._Data attr = csvLoader.m_quest_attribute.GetData(id);
		if (attr == null)
			return;

		label.text = data.GetCurrent_Mission_Value() + "/" + attr.Misson_Value;
	}

	public void AddAlwayLimitQuest()
	{
		m_IsLimitQuest = true;
		if (m_Txt_QuestLimit != null)
			m_Txt_QuestLimit.text = TimeLimit_Constant_QuestMgr.GetTime();
		Refresh_Layer();
	}

	public void DelAlwaysQuestReflesh()
	{
		m_IsLimitQuest = false;
		Refresh_Layer();
		if (IsShowing)
			Show_UI(m_Bt_QuestLimit, false);
	}

	void Click_Quest(int _Index)
	{
		Global.PlayEffectSound(eSoundEffType.Quest_Click);

		m_IsNew[_Index] = false;
		Refresh_Layer();

		QuestMgr.Click(_Index);
	}

	public void ui_mainBt0_bt_quest0()		{ Click_Quest(0); }
	public void ui_mainBt0_bt_quest1()		{ Click_Quest(1); }
	public void ui_mainBt0_bt_quest2()		{ Click_Quest(2); }
	public void ui_mainBt0_bt_quest3()		{ Click_Quest(3); }
	public void ui_mainBt0_bt_quest4()		{ Click_Quest(4); }

	public void ui_mainBt0_bt_questLimit()
	{
		Global.PlayEffectSound(eSoundEffType.Quest_Click);
		UiMain.OpenAlway_Limit_Quest();
	}

	//==================================================================
	// Guide type 1: the arrow on the model house button
	//==================================================================
	public void SetGuideType_1()
	{
		m_IsGuide_1 = true;
		m_IsGuide_1_Hidden = false;
		Refresh_Layer();
	}

	public void Hide_GuideType_1()
	{
		m_IsGuide_1_Hidden = true;
		Show_UI(m_Img_Guide, false);
	}

	public void ReSetGuideType_1()
	{
		m_IsGuide_1_Hidden = false;
		Refresh_Layer();
	}

	public void EndGuideType_1()
	{
		m_IsGuide_1 = false;
		m_IsGuide_1_Hidden = false;
		Show_UI(m_Img_Guide, false);
	}

	//==================================================================
	// Buttons
	//==================================================================
	public void ui_mainBt0_bt_letter()
	{
		PK_CM_LOAD_MYSTERY_LETTER pk = new PK_CM_LOAD_MYSTERY_LETTER();
		pk.Send();
	}

	public void ui_mainBt0_bt_shop()
	{
		UiMain.ShowShopRenewal(0);
	}

	public void ui_mainBt0_bt_inven()
	{
		Show_Alarm_Gift(false);
		UiMain.OpenInven(-1);
	}

	public void ui_mainBt0_bt_social()
	{
		UiMain.OpenSocial(eTaps.Board, Global.m_MyUserIndex.m_UKey);
	}

	public void ui_mainBt0_bt_option()
	{
		UiMain.OpenSocial(eTaps.Option, Global.m_MyUserIndex.m_UKey);
	}

	public void ui_mainBt0_bt_rank()
	{
		RankingInfo.mCurType = RankingInfo.eType.Rose;
		UiMain.Show(eUI.Rank, true);
		UiMain.Refresh(eUI.Rank);
		RankingMgr.InitRanking();
	}

	public void ui_mainBt0_bt_gotcha()
	{
		UiMain.Open_Gotcha();
	}

	public void ui_mainBt0_bt_recipe()
	{
		UiMain.Show_RecipeBook((BuildingType)null);
	}

	public void ui_mainBt0_bt_photo()
	{
		UiMain.HideAll();
		UiMain.Show(eUI.Kakao_Story, true);
	}

	/// <summary>
	/// Edit mode without a building yet: a click on one selects it (BuildingType.Click_When_Editing).
	/// </summary>
	public void ui_mainBt0_bt_edit()
	{
		GameStateMgr.SetState(eGameState.Editing);
		BuildingMgr.Cancel_Preview();

		UiMain.Show(eUI.FriendList, false);
		UiMain.Hide_UnderBt();
		UiMain.Show(eUI.MainBt0, false);

		Show_Buttons(false);
		Show_Button_Rotate(true);
		Ani_Down_Side();

		UiMain.Show(eUI.Edit_Mode, true);
		UiMain.Refresh(eUI.Edit_Mode);

		C_ui_edit ui = (C_ui_edit)UiMain.Get(eUI.Edit_Mode);
		ui.Enable_Scale(false);
		ui.Enable_Rotate(0);
		ui.Refresh_Animation();
	}

	/// <summary>
	/// The snow globe turns in view mode until the camera comes close again.
	/// </summary>
	public void ui_mainBt0_bt_rotate()
	{
		QuestMgr.SnowGlove_Rotation_QuestComplete();

		GameStateMgr.SetState(eGameState.ViewMode);
		UiMain.HideAll();
		UiMain.Show(eUI.View_Mode, true);
	}

	/// <summary>
	/// The model house: guide type 1 leads here, and entering it completes its quests.
	/// </summary>
	public void ui_mainBt0_bt_model()
	{
		EndGuideType_1();
		QuestMgr.Checking_Modelhouse_QuestCondition();

		C_ui_underBt ui = (C_ui_underBt)UiMain.Get(eUI.UnderBt);
		if (ui != null)
			ui.Visit(eHouseType.Model, CDefine.Model_House_User_Ukey);
	}
}
