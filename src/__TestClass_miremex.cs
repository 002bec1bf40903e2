/*
 * Handles debug keys for building, effect, UI, packet and currency scenarios, plus two helpers
 * that fill the social popup with fixed times. Init must run before Testing, because several keys
 * call through m_pGameMain, which Init looks up from the GameMain object. Testing checks keys one
 * by one through Util.__DebugKeyUp, or __DebugKey for the experience keys, and each matching block
 * acts on managers such as BuildingMgr, UiMain and GetEffectMgr. The state shared between calls is
 * the last placed building in m_BuildingData and the counter m_iValue.
 */
using UnityEngine;
using System.Collections.Generic;

public static class __TestClass_miremex
{
	static GameMain m_pGameMain;

	public static void Init()
	{
		if (m_pGameMain == null) m_pGameMain = GameObject.Find("GameMain").GetComponent<GameMain>();
	}

	/// <summary>
	/// Holds the building made by __Add_Building or picked by the Alpha7 key. __Add_Building treats
	/// a non-null value as the sign that the building with key 999 must be removed first.
	/// </summary>
	static BuildingData m_BuildingData;
	static int m_cook = 40000000;// 미르기;
	/// <summary>
	/// Counter that starts at 1. PageUp and PageDown use it as the friend ID and name suffix and
	/// then increment it, and the Z key also increments it.
	/// </summary>
	static int m_iValue = 1;
	/// <summary>
	/// Places one building at the tile under the screen center with key 999 and sets it up for the
	/// requested state. Only the Producing case looks at _pCoopState.
	/// </summary>
	static void __Add_Building(
		BuildingType.eState		_pState		,
		eCoopState				_pCoopState 
		)
	{
		// Clears the previous building with key 999 before adding a new one under the same key.
		if (m_BuildingData != null) { m_BuildingData = null; BuildingMgr.Remove(999, eDbType.Coop); } 

		Point Index; Vector3 vPos;
		TileMgr.GetCenterIndex_byScreen(out Index, out vPos);
		m_BuildingData = BuildingMgr.Add(30000009, ref Index, 0, 999, 3);
		long lServerTime = Global.GetServerTime() + (long)Global.GetElpasedTick();
		
        switch(_pState)
        {
            case BuildingType.eState.Normal:
                m_BuildingData.Set_Info(0, 0, eBS_ByServer._0_Normal);
                break;

            case BuildingType.eState.Building:
                m_BuildingData.Set_Info(0, lServerTime + 2, eBS_ByServer._1_Building);
                m_BuildingData.m_BuildingType.m_IsPause = true;
                break;

            case BuildingType.eState.Producing:
                m_BuildingData.Set_Info(0, lServerTime + 3, eBS_ByServer._2_Producing);
                m_BuildingData.m_BuildingType.m_IsPause = true; //타이머 시작하지 않는다.

                m_BuildingData.Set_CoopState(_pCoopState);
                switch (_pCoopState)
                {
                    case eCoopState.Normal: break; // 다른 방문자가 없을 경우

                    case eCoopState.Request:
                        m_BuildingData.Set_FriendInfo(1, "_TEST_", 1);
                        m_BuildingData.Show_BalloonUI(eBUI_Type.Req_Coop, true);
                        break;

                    case eCoopState.Accept:
                        m_BuildingData.Set_FriendInfo(1, "_TEST_", 1);
                        break;
                }
                break;

            case BuildingType.eState.ProducingEnd:
                m_BuildingData.Set_Info(0, 0, eBS_ByServer._2_Producing);
                break;

            case BuildingType.eState.Decay:
                break;
        }
	}

	/// <summary>
	/// Logs the tile limit for a floor count. The side is _Floor * 7 tiles, the total is its
	/// square, and the limit is the total times a percentage. The percentage stays 0.3 when no sg
	/// data exists for the current globe ID, otherwise it is Building_Count * 0.1. For _Floor 3 at
	/// 0.3 the total is 21 * 21 = 441 and the limit is (int)132.3 = 132.
	/// </summary>
	static void __Log_ABSize_byBoughtGlobe(int _Floor)
	{
		int _GlobeItemCode = Global.m_MyInfo.GetGlobeScaleID();
		D_item_sg_attribute._Data pData = csvLoader.m_item_sg_attribute.GetData(_GlobeItemCode);
		float flPercent = 0.3f;
		if (pData != null)
		{
			flPercent = pData.Building_Count * 0.1f;
			Util.LogError("Percent = " + flPercent);
		}

		int TotalSize = _Floor * 7 * (_Floor * 7);
		int iResult = (int)(TotalSize * flPercent);
		
		
		/// 로그
		///--------------------------------
		Util.Log("Get_ABSize_Max --> Floor :" + _Floor +  "-> TotalTileSize  :" + TotalSize + ", limit% : "+iResult);
	}

	static void Move_BuildingIndex_byDir(eDir _dir)
	{
	}

	/// <summary>
	/// Checks every key in a fixed order. The blocks are independent and none returns early, so
	/// keys released together all run in that order.
	/// </summary>
	public static void Testing()
	{
		if(Util.__DebugKeyUp(KeyCode.Alpha1))
		{
			// Alpha1 to Alpha4 call Create_Building_From with a Shop entry and 3 for four fixed
			// item codes, which needs Init to have set m_pGameMain.
			m_pGameMain.Create_Building_From(60000000, eEnterType.Shop, 3);
		}
		if(Util.__DebugKeyUp(KeyCode.Alpha2))
		{
			m_pGameMain.Create_Building_From(60000001, eEnterType.Shop, 3);
		}
		if(Util.__DebugKeyUp(KeyCode.Alpha3))
		{
			m_pGameMain.Create_Building_From(60000006, eEnterType.Shop, 3);
		}
		if(Util.__DebugKeyUp(KeyCode.Alpha4))
		{
			m_pGameMain.Create_Building_From(60000081, eEnterType.Shop, 3);
		}
		if(Util.__DebugKeyUp(KeyCode.Alpha5))
		{
			BuildingMgr.Remove(15, eDbType.Normal);
		}
		if(Util.__DebugKeyUp(KeyCode.Alpha6))
		{
			__Add_Building(BuildingType.eState.Producing, eCoopState.Normal);
		}
		if(Util.__DebugKeyUp(KeyCode.Alpha7))
		{
			// 번 icon 생성
			m_BuildingData = BuildingMgr.IsExist(eDbType.Mepa);
			// Takes the building that BuildingMgr.IsExist returns for Mepa and sets it producing
			// with m_cook and an end time two units ahead. It then pauses it the same way
			// __Add_Building does.
			long lServerTime = Global.GetServerTime() + (long)Global.GetElpasedTick();
			m_BuildingData.Set_Info(m_cook, lServerTime + 2, eBS_ByServer._2_Producing);
			m_BuildingData.m_BuildingType.m_IsPause = true;
		}
		if(Util.__DebugKeyUp(KeyCode.Alpha8))
		{
			C_ui_underBt VisitUi = (C_ui_underBt)UiMain.Get(eUI.UnderBt);
			VisitUi.VisitToFriend_byUKey(8);
		}
		if(Util.__DebugKeyUp(KeyCode.Alpha9))
		{
			Util.Log("LAST GLOBE ");
			Global.m_MyInfo.SetGlobeScaleID(32000019);
			BG_EtcMgr.Refresh_BGG_immediately(true, 5);
		}
		if(Util.__DebugKeyUp(KeyCode.Alpha0))
		{
			Notice_to_all_Users Auto = GameObject.Find("Notice_All").GetComponent<Notice_to_all_Users>();
			Auto.Reserve();
		}

		if(Util.__DebugKeyUp(KeyCode.Z))
		{
			// Z and X mirror each other. Z switches to the player's own house type and X to
			// another's, and each hides its pair of user-info and main-button windows before
			// showing the default UI and refreshing effect destinations.
			Global.m_HouseType = eHouseType.My;
			UiMain.Show(eUI.UserInfo1, false);
			UiMain.Show(eUI.MainBt1, false);
			UiMain.Show_DefaultUI(true);
			GetEffectMgr.Refresh_Destination();
            const int _type = 0;

            ++m_iValue;
			// Reads index 0 of m_Buildings_for_Production, so the list must hold at least one
			// building. _type 0 serves both as the numeric type and, once cast, as the effect
			// type.
			GetEffectMgr.Create_1(BuildingMgr.m_Buildings_for_Production[0].GetPos(), _type, eDbType.Coop, (eGetEffectType)_type);
		}
		if(Util.__DebugKeyUp(KeyCode.X))
		{
			Global.m_HouseType = eHouseType.Other;
			UiMain.Show(eUI.UserInfo0, false);
			UiMain.Show(eUI.MainBt0, false);
			UiMain.Show_DefaultUI(true);
			GetEffectMgr.Refresh_Destination();
			Point Index; Vector3 vPos;
			TileMgr.GetCenterIndex_byScreen(out Index, out vPos);

			const int _type = 6;
			// The same constant 6 feeds both the plain and the flying effect, starting from the
			// world position under the screen center.
			GetEffectMgr.Create_1(vPos, _type, eDbType.Coop, (eGetEffectType)_type);
			GetEffectMgr.Create_FlyingEffect_2(_type, eDbType.Coop, 10, (eGetEffectType)_type);
		}
		if(Util.__DebugKeyUp(KeyCode.C))
		{
            UiMain.Open_Social_Load_KakaoFriend();
		}

		if(Util.__DebugKeyUp(KeyCode.V))
		{
			// Stops after clicking eight Coop buildings in the Normal state. Null entries and
			// buildings in other states are skipped and do not count.
			int cnt = 0;
			foreach(BuildingData BD in BuildingMgr.m_Buildings_for_Production)
			{
				if(BD != null && BD.GetDbType() == eDbType.Coop && BD.GetState() == BuildingType.eState.Normal)
				{
					BD.Click(false);
					++cnt;
				}
				if(cnt >= 8) break;
			}
		}

		if(Util.__DebugKeyUp(KeyCode.B))
		{
			foreach(BuildingData BD in BuildingMgr.m_Buildings_for_Production)
			{
				if(BD != null && BD.GetDbType() == eDbType.Coop && BD.GetState() == BuildingType.eState.ProducingEnd)
				{
					BD.Click(false);
				}
			}
		}
		if(Util.__DebugKeyUp(KeyCode.N))
		{
			foreach(BuildingData BD in BuildingMgr.m_Buildings_for_Production)
			{
				// For each Mepa building, a pending request opens coop info and a finished
				// production is harvested. One building can trigger both in the same press.
				if(BD != null && BD.GetDbType() == eDbType.Mepa)
				{
					if (BD.GetCoopState() == eCoopState.Request)
					{
						BD.m_BuildingType.Button_CoopInfo();
					}
					if(BD.GetState() == BuildingType.eState.ProducingEnd)
					{
						BuildingMgr.Send_Harvest(BD);
					}
				}
			}
		}
		if(Util.__DebugKeyUp(KeyCode.M))
		{
			// Uses the recipe reserved in the Choice_Recipe window and sends a buy for it on every
			// Mepa building in the Normal state. Nothing happens when the window is not found.
			C_ui_food Foods = (C_ui_food)UiMain.Get(eUI.Choice_Recipe);
			if (Foods != null)
			{
				RecipeData Re = Foods.m_Reserved_RecipeData;
			
				foreach(BuildingData BD in BuildingMgr.m_Buildings_for_Production)
				{
					if(BD != null && BD.GetDbType() == eDbType.Mepa && BD.GetState() == BuildingType.eState.Normal)
					{

						BuildingMgr.Send_Buy_Recipe(Re.m_Attr.Chef_ID, Re.m_ID, Foods.m_Reserved_Recipe_Index, Re.m_Grade, BD);
					}
				}
			}
		}
		if(Util.__DebugKeyUp(KeyCode.A))
		{
			UiMain.OpenTutorial(eTutorialStep.eStep_1_1);
		}
		if(Util.__DebugKeyUp(KeyCode.S))
		{
			PK_CM_TEST_PING _pkPakcket = new PK_CM_TEST_PING();
			_pkPakcket.byPingType = 0;
			_pkPakcket.Send();
			_pkPakcket = null;
		}
		if(Util.__DebugKeyUp(KeyCode.D))
		{

		}
		if(Util.__DebugKeyUp(KeyCode.F))
		{
			UiMain.Open_AccountFrom(eAccountOpenFrom.BuyCandy);
		}
		if(Util.__DebugKeyUp(KeyCode.G))
		{
			UiMain.Open_AccountFrom(eAccountOpenFrom.LevelUp);
		}
		if(Util.__DebugKeyUp(KeyCode.H))
		{
		}
		if(Util.__DebugKeyUp(KeyCode.J))
		{
		}
		if(Util.__DebugKeyUp(KeyCode.K))
		{
			// Sends a tutorial update with fixed deltas of -32, 10, 2 and -1. The base position
			// comes from the tutorial's building when TutorialMgr.IsmakeBuiling is true, and is
			// the fixed tile 78, 72 otherwise.
			PK_CM_UPDATE_TUTORIAL _pkPakcket = new PK_CM_UPDATE_TUTORIAL();

			_pkPakcket.byTutorialFlag = 0;

			_pkPakcket.iAddCoin   = -32;
			_pkPakcket.iAddCandy  = 10;
			_pkPakcket.iAddExp    = 2;
			_pkPakcket.iAddPowder = -1;


			if(TutorialMgr.IsmakeBuiling)
			{
				_pkPakcket.cBaseInfo.m_byDir		= 0;
				_pkPakcket.cBaseInfo.m_Item_ID		= 30000009;
				_pkPakcket.cBaseInfo.m_sPosX		= (short)TutorialMgr.m_BuildingData.GetIndex().x;
				_pkPakcket.cBaseInfo.m_sPosY		= (short)TutorialMgr.m_BuildingData.GetIndex().y;
			}
			else
			{
				_pkPakcket.cBaseInfo.m_byDir		= 0;
				_pkPakcket.cBaseInfo.m_Item_ID		= 30000009;
				_pkPakcket.cBaseInfo.m_sPosX		= 78;
				_pkPakcket.cBaseInfo.m_sPosY		= 72;
			}
			_pkPakcket.Send();
			_pkPakcket = null;
		}
		if(Util.__DebugKeyUp(KeyCode.L))
		{
			// The last connected account is set before logout, so OnLogOut runs with it already
			// changed.
			Global.m_Last_Connected_Account = eLCA.facebook;
			m_pGameMain.OnLogOut(true);
		}
		// Q and W use __DebugKey rather than __DebugKeyUp and move experience by 100, clamped to 1
		// at the bottom and 9999999 at the top. For example, 50 minus 100 gives 1.
		if(Util.__DebugKey(KeyCode.Q))
		{
			int exp = Global.m_MyInfo.GetExp(); exp -= 100; if (exp < 1) exp = 1;
			Global.m_MyInfo.SetExp(exp);
		}
		if(Util.__DebugKey(KeyCode.W))
		{
			int exp = Global.m_MyInfo.GetExp(); exp += 100; if (exp >= 9999999) exp = 9999999;
			Global.m_MyInfo.SetExp(exp);
		}
		if(Util.__DebugKeyUp(KeyCode.E))
		{
			UiMain.HideAll();
		}
		if(Util.__DebugKeyUp(KeyCode.R))
		{
			UiMain.Show_DefaultUI(true);
		}
		if(Util.__DebugKeyUp(KeyCode.T))
		{
			SocialTutorialMgr.Receive_Quest();
		}
		if(Util.__DebugKeyUp(KeyCode.Y))
		{
			for (int i = 0; i < BuildingMgr.m_Buildings_for_Production.Count; ++i)
			{
				BuildingData BD = BuildingMgr.m_Buildings_for_Production[i];
				if(BD.GetDbType() == eDbType.Mepa)
				{
					BuildingMgr.Send_Fast_Harvest(BD);
				}
			}
		}
		if(Util.__DebugKeyUp(KeyCode.U))
		{
			MsgMgr.AddMsg(eMsgType.CoopRejectPopup, "__REJECT__", 1);
		}
		if(Util.__DebugKeyUp(KeyCode.I))
		{
		}
		if(Util.__DebugKeyUp(KeyCode.O))
		{
		}
		if(Util.__DebugKeyUp(KeyCode.Space))
		{
			SocialTutorialMgr.Click_Button_Next();
		}
		if(Util.__DebugKeyUp(KeyCode.Keypad0))
		{
			UiMain.OpenDailyEvent();
		}
		if(Util.__DebugKeyUp(KeyCode.Keypad1))
		{
			MsgBox.Popup("ExitPopup");
		}
		if(Util.__DebugKeyUp(KeyCode.Keypad2))
		{
			UiMain.Show_Loading(false);
		}
		if(Util.__DebugKeyUp(KeyCode.Keypad3))
		{
			UiMain.ShowLoadingBuy(true);
		}
		if(Util.__DebugKeyUp(KeyCode.Keypad4))
		{
			UiMain.ShowLoadingBuy(false);
		}
		if(Util.__DebugKeyUp(KeyCode.Keypad5))
		{
			UiMain.Open_AccountFrom(eAccountOpenFrom.LevelUp);
		}
		if(Util.__DebugKeyUp(KeyCode.Keypad6))
		{
			// When online, the gain goes to the server as an event packet with 40 and 200. When
			// offline, four local values each rise by 100 directly.
			if (Global.__IsOnlineMode)
			{
				PK_CM_EVENT_UP_VALUE pakcet = new PK_CM_EVENT_UP_VALUE();
				pakcet.byEventType = (byte)0;
				pakcet.iAddCandy = 40;
				pakcet.iAddCoin = 200;
				pakcet.Send();
				pakcet = null;
			}
			else
			{
				int iResult = Global.m_MyInfo.GetHeartPoint() + 100; 
				Global.m_MyInfo.SetHeartPoint(iResult);

				iResult = Global.m_MyInfo.GetPowderPoint() + 100; 
				Global.m_MyInfo.SetPowderPoint(iResult);

				iResult = Global.m_MyInfo.GetCoin() + 100; 
				Global.m_MyInfo.SetCoin(iResult);

				iResult = Global.m_MyInfo.GetCandy() + 100; 
				Global.m_MyInfo.SetCandy(iResult);
			}
		}
		if (Util.__DebugKeyUp(KeyCode.Keypad7))
		{
			C_ui_mainBt0 Bt0 = (C_ui_mainBt0)UiMain.Get(eUI.MainBt0);
			Bt0.Ani_Down_Center();
		}
		if (Util.__DebugKeyUp(KeyCode.Keypad8))
		{
			C_ui_mainBt0 Bt0 = (C_ui_mainBt0)UiMain.Get(eUI.MainBt0);
			Bt0.Ani_Up_Center();
		}
		if (Util.__DebugKeyUp(KeyCode.Keypad9))
		{
			// Resets HGMgr, then adds one entry per guest count, using i as the slot and the guest
			// from GuestMgr.Get_NowPlaying, and skips null guests.
			HGMgr.Initialize();
			for (int i = 0; i < GuestMgr.GetCount(); ++i)
			{
				Guest _guest = GuestMgr.Get_NowPlaying();
				if (_guest != null)
				{
					HGMgr.Add(i, _guest, 8, HG.eState.get_heart);
				}
			}
		}
		if (Util.__DebugKeyUp(KeyCode.LeftArrow))
		{
		}
		if (Util.__DebugKeyUp(KeyCode.RightArrow))
		{
		}
		if(Util.__DebugKeyUp(KeyCode.UpArrow))
		{
		}
		if(Util.__DebugKeyUp(KeyCode.DownArrow))
		{
		}
		if(Util.__DebugKeyUp(KeyCode.PageUp))
		{
			C_ui_social Ui = (C_ui_social)UiMain.Get(eUI.SocialWindow);
			if (Ui != null)
			{
				// Adds a friend row with ID m_iValue and the name "Nick" plus that value, then
				// increments the counter. With m_iValue 2 the row is Nick2 and the next press uses
				// 3. PageDown differs only in passing true.
				Ui.Add_Kakao_Friend(m_iValue, "Nick" + m_iValue , false, string.Empty);
				++m_iValue;
			}
		}
		if(Util.__DebugKeyUp(KeyCode.PageDown))
		{
			C_ui_social Ui = (C_ui_social)UiMain.Get(eUI.SocialWindow);
			if (Ui != null)
			{
				Ui.Add_Kakao_Friend(m_iValue, "Nick" + m_iValue , true, string.Empty);
				++m_iValue;
			}
        }

		
	}

    /// <summary>
    /// Shows and refreshes the social popup before fetching it, then fills its bottom text from the
    /// fixed times 1539 and 1478, whose difference is 61. A _test of 0 forces the difference to -1,
    /// which chooses string 70000572 with the current time, 10 and 100. Otherwise string 70000571
    /// is used and also gets the formatted difference.
    /// </summary>
    public static void __SocialPopup_REQ(int _test)
    {
        UiMain.Show(eUI.SocialPopup, true);
        UiMain.Refresh(eUI.SocialPopup);

        C_ui_socialPopup pPopup = (C_ui_socialPopup)UiMain.Get(eUI.SocialPopup);

        int iCurrent = 1539;
        int iCoopCreateTime = 1478;
        int iResult = iCurrent - iCoopCreateTime;
        if (_test == 0) iResult = -1;

        string sCurrent = Global.Get_RemainTimeString_ByPercent(iCurrent, true);
        string sCoopCreateTime = Global.Get_RemainTimeString_ByPercent(iCoopCreateTime, true);
        string sResult = Global.Get_RemainTimeString_ByPercent(iResult, true);

        if (Util.IsLoging)
        {
            Util.Log("Remain=" + iCurrent + "/Coop=" + iCoopCreateTime + " Result = " + iResult
                        + "\nRemain=" + sCurrent + "/Coop=" + sCoopCreateTime + " Result = " + sResult
                    );
        }

        string _str;
        if (iResult <= 0)
        {
            iResult = 0;
            _str = string.Format(
                            csvLoader.m_string_common.GetName(70000572),
                            sCurrent, 10, 100);
        }
        else
        {
            _str = string.Format(
                            csvLoader.m_string_common.GetName(70000571),
                            sCurrent, sResult, 10, 100
                            );
        }
        pPopup.SetText_Bottom(_str);
    }

    /// <summary>
    /// Follows the same flow as __SocialPopup_REQ, with strings 70000574 and 70000573 and the four
    /// numeric arguments 10, 100, 20 and 200 after the time strings.
    /// </summary>
    public static void __SocialPopup_ACCEPT(int _test)
    {
        UiMain.Show(eUI.SocialPopup, true);
        UiMain.Refresh(eUI.SocialPopup);

        C_ui_socialPopup pPopup = (C_ui_socialPopup)UiMain.Get(eUI.SocialPopup);

        int iCurrent = 1539;
        int iCoopCreateTime = 1478;
        int iResult = iCurrent - iCoopCreateTime;
        if (_test == 0) iResult = -1;

        string sCurrent = Global.Get_RemainTimeString_ByPercent(iCurrent, true);
        string sCoopCreateTime = Global.Get_RemainTimeString_ByPercent(iCoopCreateTime, true);
        string sResult = Global.Get_RemainTimeString_ByPercent(iResult, true);

        if (Util.IsLoging)
        {
            Util.Log("Remain=" + iCurrent + "/Coop=" + iCoopCreateTime + " Result = " + iResult
                        + "\nRemain=" + sCurrent + "/Coop=" + sCoopCreateTime + " Result = " + sResult
                    );
        }

        string _str;
        if (iResult <= 0)
        {
            iResult = 0;
            _str = string.Format(
                            csvLoader.m_string_common.GetName(70000574),
                            sCurrent,
                            10, 100, 20, 200
                            );
        }
        else
        {
            _str = string.Format(
                            csvLoader.m_string_common.GetName(70000573),
                            sCurrent, sResult,
                            10, 100, 20, 200
                            );
        }
        pPopup.SetText_Bottom(_str);
    }
}
