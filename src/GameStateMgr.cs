using UnityEngine;

/// <summary>
/// The game scene's state. GameMain updates by State; Opening and Visit_to_Friend are driven here:
/// Opening ends the load of a house and goes on to Playing, Visit_to_Friend clears the scene and
/// loads the house of Global's visited user.
/// </summary>
public static class GameStateMgr
{
	static eGameState m_State = eGameState.Loading;
	static eGameState m_PrevStateToViewMode = eGameState.Playing;

	public static eGameState State
	{
		get { return m_State; }
	}

	/// <summary>
	/// The state that was left for the view mode; UiMain goes back to it when the camera comes near.
	/// </summary>
	public static eGameState PrevStateToViewMode
	{
		get { return m_PrevStateToViewMode; }
	}

	public static void Initialize()
	{
		m_State = eGameState.Loading;
		m_PrevStateToViewMode = eGameState.Playing;
	}

	public static void SetState(eGameState _State)
	{
		Util.Log("GameStateMgr.SetState : " + m_State + " -> " + _State);

		if (_State == eGameState.ViewMode && m_State != eGameState.ViewMode)
			m_PrevStateToViewMode = m_State;

		// The globe's tile grid shows while editing.
		if (_State == eGameState.Editing && m_State != eGameState.Editing)
		{
			CircleGrid.Refresh();
			CircleGrid.Show(true);
		}
		else if (_State != eGameState.Editing && m_State == eGameState.Editing)
			CircleGrid.Show(false);

		m_State = _State;

		switch (_State)
		{
			case eGameState.Opening:
				Start_Opening();
				break;

			case eGameState.Visit_to_Friend:
				Start_Visit();
				break;
		}
	}

	/// <summary>
	/// The house is loaded: the loading overlay goes, the default panels come, the camera plays its
	/// opening, and play begins. In the own house a running tutorial opens at its step; otherwise
	/// the opening banner shows.
	/// </summary>
	static void Start_Opening()
	{
		UiMain.Show_Loading(false);
		UiMain.Show_DefaultUI(true);

		GameObject goCam = GameObject.Find("ParentCamera");
		if (null != goCam && null != goCam.animation)
			goCam.animation.Play();

		// The opening ends in a zoom band: the balloons its buildings' states call for show (the
		// coop balloons need the coop states that came after the production states).
		BuildingMgr.Show_BalloonUI_All_By_Zoom();

		SetState(eGameState.Playing);

		// Heart balloons: in a friend's house on the guests for giving, at home for the hearts
		// friends left (the answer reserves them and puts them on the guests).
		GuestMgr.Fill();
		HGMgr.Initialize();
		if (Global.m_HouseType == eHouseType.Other)
			HGMgr.Add_InFriendHouse();
		else if (Global.Get_IsMyHouse())
			HGMgr.Send_Load(1);

		if (Global.Get_IsMyHouse())
		{
			// The player's coops at friends' shops and the finished ones (a friend's house asks
			// for them at the end of its coop pages).
			GameObject goMain = GameObject.Find("GameMain");
			if (null != goMain)
				goMain.GetComponent<GameMain>().Send_Load_Coop_State();

			// Back from a visit, the quest givers come into the house again (the quests stay loaded).
			if (QuestMgr.IsCheking)
				QuestMgr.InitCheck();

			// A store purchase paid but not granted yet (the game closed before its receipt's answer).
			BillingMgr.CheckingBilling();

			// The events of a visit to the own house: the mystery letter's timer, the login-hour
			// reward, the daily check.
			UnkownLetterEventMgr.Start();
			LoginEventMgr.CheckingLoginEvent();
			DailyEventMgr.Send_Check();
			// The free chef draws left (the chef icons show while any remain).
			new PK_CM_LOAD_FREE_GOTCHA().Send();

			if (Global.m_MyInfo.IsTutorial())
				UiMain.OpenTutorial(Global.m_MyInfo.GetTutorialStep(), false);
			else
				PhonePlugin.showNewsBanner(true, CDefine.Get_BannerNum(eGV_Banner.OnCameraOpeningEnd));
		}
	}

	/// <summary>
	/// Clears the current house and asks for the visited user's data; its answer runs the load
	/// chain (floor, wall, normal, chef state, mepa, coop, base) that ends in Opening.
	/// </summary>
	static void Start_Visit()
	{
		GameObject goMain = GameObject.Find("GameMain");
		if (null != goMain)
			goMain.GetComponent<GameMain>().Release_before_Reconnect();

		PK_CM_LOAD_USERDATA_INFO p = new PK_CM_LOAD_USERDATA_INFO();
		p.iView_UserKey = Global.Get_VisitedUserKey();
		p.Send();
		p = null;
	}
}
