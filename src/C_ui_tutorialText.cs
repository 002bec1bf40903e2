/*
 * Drives the in-game tutorial's talk window, pointer arrows, skip button and completion popup.
 * Open, or the one-second timer in Process, calls SetStep. SetStep stores the step in
 * Global.m_MyInfo, loads that step's attribute row, counts its string IDs and places the window
 * and arrows. The next button then walks m_Talk_Step through the strings and, past the last one,
 * moves on through SetNextStep. The skip and popup OK handlers send PK_CM_UPDATE_TUTORIAL, and
 * TutorialEnd tears down the tutorial scene; Initialize must run before Open, since SetStep uses
 * the objects it builds.
 */
using UnityEngine;
using AccessCSV;

/// <summary>
/// 튜토리얼에서 사용되는 모드 관리하는곳.
/// step별로 했을때 next버튼을 누르면 text를 읽어줌.
/// </summary>
public class C_ui_tutorialText : UiBase
{
    /// <summary>
    /// Wrappers built in Initialize; the arrows are parented beside the talk window, and the
    /// completion popup is only instantiated when step 8_1 opens it.
    /// </summary>
    UI_TutorialTalkWindow   m_TalkWindow;
    UI_Tutorial_Arrow       m_ArrowSet;
    UI_TutorialPopup        m_CompletePopup;

    /// <summary>
    /// Attribute row for the current step; its String_ID array holds the talk lines in order, ended
    /// by the first 0.
    /// </summary>
    D_tutorial_attribute._Data m_pAttr   = null;

    /// <summary>
    /// m_Talk_Step is the index of the line on screen, and m_Talk_Step_Max is the count of leading
    /// non-zero IDs in m_pAttr.String_ID.
    /// </summary>
    byte m_Talk_Step;
    byte m_Talk_Step_Max;

    /// <summary>
    /// Seconds accumulated while the stored step is eStep_1_1.
    /// </summary>
    float m_Time = 0f;

    /// <summary>
    /// Skip button, looked up by scene name; it is rendered from step 1_1 and stops rendering at
    /// steps 9_1 to 9_3.
    /// </summary>
    GameObject m_SkipUI;

	public override void Initialize(eUI _ui)
	{
        base.Initialize(_ui);

        m_TalkWindow = new UI_TutorialTalkWindow();
        m_ArrowSet = new UI_Tutorial_Arrow();
        m_CompletePopup = new UI_TutorialPopup();

        m_TalkWindow.Init();
        // The talk window must be initialized first, because the arrow set is parented to the talk
        // window root's parent.
        m_ArrowSet.Init(m_TalkWindow.m_Root.parent);

        m_SkipUI = GameObject.Find("ui_tutorialText_bt_skip");
	}

    public override void Process(float _deltaTime)
    {
        // After one second on step 1_1 the tutorial advances to 1_2 by itself; once the stored
        // step changes, this branch no longer runs.
        if (Global.m_MyInfo.GetTutorialStep() == eTutorialStep.eStep_1_1)
        {
            m_Time += _deltaTime;

            if (m_Time >= 1.0f)
            {
                SetStep(eTutorialStep.eStep_1_2, false);
            }
        }
    }

    public void Open(eTutorialStep _eStep, bool _IsException)
    {
        // Switches the UI camera before the step is laid out.
        Global.SetUICam_To_Ui_and_Popup();
        
        SetStep(_eStep, _IsException);
    }

    public override void Hide()
    {
        // Undoes the tutorial's restrictions: music, camera scroll and zoom, guest and building
        // guides, and the main buttons, user info and friend list.
        BG_EtcMgr.Play_BGM(true);

        base.Hide();

        Global.Set_EnableCamScroll(true);
        Global.Set_EnableCamZoom(true);
        GuestMgr.Show_All_By_Zoom();

        BuildingMgr.GuideShow(true);

        UiMain.Enable(eUI.MainBt0, true);
        UiMain.Enable(eUI.UserInfo0, true);
        UiMain.Enable(eUI.FriendList, true);
    }

    private void SetStep(eTutorialStep _eStep, bool _IsException)
    {
        // Step 7_1 is not set up as such; a request for it becomes 7_5, so 7_5 is stored and set
        // up instead.
        if (_eStep == eTutorialStep.eStep_7_1)
        {
            _eStep = eTutorialStep.eStep_7_5;
        }

        // Step 8_1 only opens the completion popup with its text and returns, leaving the stored
        // step, talk window and arrows as they were; the popup's OK button is then handled by
        // ui_tutorialPopup_bt_ok.
        if (_eStep == eTutorialStep.eStep_8_1)
        {
            TutorialMgr.Setting(eTutorialStep.eStep_8_1);

            m_CompletePopup.Open(m_TalkWindow.m_Root.parent, m_TalkWindow.m_Root);

            m_CompletePopup.SetLabel(csvLoader.m_string_common.GetName(73000048));

            return;
        }

        Util.Log("Open       eTutorialStep : " + _eStep);

        // The step is stored before the attribute lookup and the switch, since both read it back
        // from Global.m_MyInfo.
        Global.m_MyInfo.SetTutorialStep(_eStep);

        // Clears the previous step's arrows and restarts the line index.
        m_ArrowSet.AllOffArrow();

        m_Talk_Step = 0;
        m_Talk_Step_Max = 0;

        m_pAttr = csvLoader.m_tutorial_attribute.Get_Normal_Data((int)Global.m_MyInfo.GetTutorialStep());

        // Counts the leading non-zero string IDs, stopping at the first 0 or at m_StringMax; for
        // example, IDs {a, b, 0, ...} give a maximum of 2.
        for (int i = 0; i < D_tutorial_attribute.m_StringMax; ++i)
        {
            if (m_pAttr.String_ID[i] == 0)
            {
                break;
            }

            ++m_Talk_Step_Max;
        }

        // The window is rendered only when the step has a first line, and the next button only
        // when Must_Type is 0, so other steps wait for a different action to advance.
        m_TalkWindow.ShowTalkLabel(m_pAttr.String_ID[0] != 0);
        m_TalkWindow.ShowNextBtn(m_pAttr.Must_Type == 0);

        SetTextLabel();

        m_TalkWindow.SetPos(UI_TutorialTalkWindow.ePos.eBottom);

        // Per-step extras: which arrow to show, whether the window moves to the top, and for some
        // steps a TutorialMgr.Setting call.
        switch (Global.m_MyInfo.GetTutorialStep())
        {
            case eTutorialStep.eStep_1_1:
                ObjLoader.SetLayer_UI(m_SkipUI);
                break;

            case eTutorialStep.eStep_1_2:
                break;

            case eTutorialStep.eStep_2_1:
                m_ArrowSet.OnArrow(eTuto_Arrow_Type.table);
                break;

            case eTutorialStep.eStep_2_2:
                m_ArrowSet.OnArrow(eTuto_Arrow_Type.food);
                break;

            case eTutorialStep.eStep_2_3:
                m_TalkWindow.SetPos(UI_TutorialTalkWindow.ePos.eTop);
                m_ArrowSet.OnArrow(eTuto_Arrow_Type.table);
                break;

            case eTutorialStep.eStep_2_4:
                m_TalkWindow.SetPos(UI_TutorialTalkWindow.ePos.eTop);
                break;

            case eTutorialStep.eStep_3_1:
                m_ArrowSet.OnArrow(eTuto_Arrow_Type.foodEnd);
                TutorialMgr.Setting(eTutorialStep.eStep_3_1);
                m_TalkWindow.SetPos(UI_TutorialTalkWindow.ePos.eTop);

                break;

            case eTutorialStep.eStep_3_2:
                break;

            case eTutorialStep.eStep_4_1:
                m_ArrowSet.OnArrow(eTuto_Arrow_Type.magicGuide);
                break;

            case eTutorialStep.eStep_4_2:
                break;

            case eTutorialStep.eStep_4_3:
                m_ArrowSet.OnArrow(eTuto_Arrow_Type.coinGuide);
                TutorialMgr.Setting(eTutorialStep.eStep_4_3);
                break;

            case eTutorialStep.eStep_4_4:
                break;

            case eTutorialStep.eStep_4_5:
                m_ArrowSet.OnArrow(eTuto_Arrow_Type.cashGuide);
                TutorialMgr.Setting(eTutorialStep.eStep_4_5);
                break;

            case eTutorialStep.eStep_4_6:
                break;

            case eTutorialStep.eStep_4_7:
                m_ArrowSet.OnArrow(eTuto_Arrow_Type.heartGuide);
                TutorialMgr.Setting(eTutorialStep.eStep_4_7);
                break;

            case eTutorialStep.eStep_4_8:
                break;

            case eTutorialStep.eStep_5_1:
                m_ArrowSet.OnArrow(eTuto_Arrow_Type.shop);
                TutorialMgr.Setting(eTutorialStep.eStep_5_1);
                break;

            case eTutorialStep.eStep_5_2:
                m_ArrowSet.OnArrow(eTuto_Arrow_Type.shopBuy);
                break;

            case eTutorialStep.eStep_5_3:
                m_ArrowSet.OnArrow(eTuto_Arrow_Type.ok);
                m_TalkWindow.SetPos(UI_TutorialTalkWindow.ePos.eTop);
                // When opened as an exception, step 5_3 replaces the line just set by SetTextLabel
                // with tutorial string 78000053.
                if (_IsException)
                {
                    m_TalkWindow.SetTalkMessage(csvLoader.m_string_tutorial.GetName(78000053));
                }
                break;

            case eTutorialStep.eStep_5_4:
                break;

            case eTutorialStep.eStep_6_1:
                TutorialMgr.Setting(eTutorialStep.eStep_6_1);
                break;

            case eTutorialStep.eStep_6_2:
                break;

            case eTutorialStep.eStep_6_3:
                break;

            case eTutorialStep.eStep_7_1:
                break;

            case eTutorialStep.eStep_7_2:
                m_ArrowSet.OnArrow(eTuto_Arrow_Type.candy);
                m_TalkWindow.SetPos(UI_TutorialTalkWindow.ePos.eTop);
                break;

            case eTutorialStep.eStep_7_3:
                m_ArrowSet.OnArrow(eTuto_Arrow_Type.candyOk);
                break;

            case eTutorialStep.eStep_7_4:
                break;

            case eTutorialStep.eStep_7_5:
                TutorialMgr.Setting(eTutorialStep.eStep_7_5);
                break;

            case eTutorialStep.eStep_7_6:
                break;

            case eTutorialStep.eStep_7_7:
                break;

            case eTutorialStep.eStep_8_1:
                TutorialMgr.Setting(eTutorialStep.eStep_8_1);
                break;

            // Steps 9_1 to 9_3 stop rendering the skip button.
            case eTutorialStep.eStep_9_1:
                ObjLoader.SetLayer_Not_Render(m_SkipUI);
                break;
            case eTutorialStep.eStep_9_2:
                ObjLoader.SetLayer_Not_Render(m_SkipUI);
                break;
            case eTutorialStep.eStep_9_3:
                ObjLoader.SetLayer_Not_Render(m_SkipUI);
                break;
        }
    }

    public void SetTextLabel()
    {
        // Writes the line at m_Talk_Step into the window; a 0 ID leaves the previous text in
        // place.
        if (m_pAttr.String_ID[m_Talk_Step] != 0)
        {
            string m_tutorialString = csvLoader.m_string_tutorial.GetName(m_pAttr.String_ID[m_Talk_Step]);

            m_TalkWindow.SetTalkMessage(m_tutorialString);
        }
    }

    public void ui_tutorialText_bt_next()
    {
        Util.Log("Call ui_tutorialText_bt_next : m_Talk_Step : " + m_Talk_Step);

        //다음 step으로 이동
        ++m_Talk_Step;

        Util.Log("m_Talk_Step : " + m_Talk_Step);

        //step이 ++하다 마지막 step보다 크다면 다음 튜토리얼로 Data Update
        if (m_Talk_Step >= m_Talk_Step_Max)
        {
            SetNextStep();
        }
        else if (m_Talk_Step >= D_tutorial_attribute.m_StringMax)
        {
            return;
        }
        else
        {
            //해당 step이 최대 string 될수 있는 개수보다 작다면
            if (m_pAttr.String_ID[m_Talk_Step] != 0)
            { 
				SetTextLabel();
			}
			else
			{
            
				m_Talk_Step = 0;
				SetNextStep();
			}
        }
    }

    public void SetNextStep()
    {
        // Nothing past eStep_9_3 is advanced; otherwise the step returned by AddTutorialStep is
        // set up as a normal, non-exception step.
        if (Global.m_MyInfo.GetTutorialStep() >= eTutorialStep.eStep_9_3)
        {
            return;
        }

        SetStep(Global.m_MyInfo.AddTutorialStep(), false);
    }

    public void OnArrow_SetPos(Vector3 _Pos)
    {
        // Shows the interior arrow at a world position given by the caller.
        m_ArrowSet.OnArrow(eTuto_Arrow_Type.interior, _Pos);
    }

    /// <summary>
    /// OK handler of the completion popup, wired by UI_TutorialPopup.Open; it hides the popup and
    /// reports the tutorial update with the fixed amounts below and the building data held by
    /// TutorialMgr.
    /// </summary>
    public void ui_tutorialPopup_bt_ok()
    {
        m_CompletePopup.Clear();

        PK_CM_UPDATE_TUTORIAL info = new PK_CM_UPDATE_TUTORIAL();
        info.byTutorialFlag = (byte)0;
        info.iAddCoin = -32;
        info.iAddCandy = 10;
        info.iAddExp = 2;
        info.iAddPowder = -1;
        info.cBaseInfo.SetBy(ref TutorialMgr.m_BuildingData); // 건물 정보
        info.Send();
        info = null;
    }

    /// <summary>
    /// Leaves the tutorial: releases BonusBoxMgr, EGMgr and HGMgr, points the house type and
    /// visited user at the player's own key, and hides all UI, showing loading while the game state
    /// switches and control changes. Clearing the counters and setting eStep_End last marks the
    /// tutorial finished.
    /// </summary>
    public void TutorialEnd()
    {
        UiMain.Clear_PopUp_Alarm();
        BonusBoxMgr.Release();
        EGMgr.Release();
        HGMgr.Release();

        Global.m_HouseType = eHouseType.My;
        Global.Set_VisitedUserKey(Global.m_MyUserIndex.m_UKey);
        Global.Refresh_MepaCount_ByFriend(Global.m_MyUserIndex.m_UKey);

        UiMain.HideAll();

        GameStateMgr.SetState(eGameState.Visit_to_Friend);

        UiMain.Show_Loading(true, false, true);

        m_GameMain.ChangeControl(Global.m_HouseType);

        m_GameMain.Cancel_Load_Coop_State();

        m_Talk_Step = 0;
        m_Talk_Step_Max = 0;

        Global.m_MyInfo.Tutorial_Step = eTutorialStep.eStep_End;
    }

    public void SetLabel_TutorialPopup(string _desc)
    {
        m_CompletePopup.SetLabel(_desc);
    }

    /// <summary>
    /// Skip handler: sends the same amounts as the popup OK but builds the building entry here,
    /// both ways with item 30000009 and direction 0. The position comes from TutorialMgr's building
    /// grid index when IsmakeBuiling is set, and from the fixed cell 78, 72 otherwise. Only the
    /// arrows are hidden afterwards.
    /// </summary>
    public void ui_tutorialText_bt_skip()
    {
        PK_CM_UPDATE_TUTORIAL info = new PK_CM_UPDATE_TUTORIAL();
        info.byTutorialFlag = (byte)0;
        info.iAddCoin = -32;
        info.iAddCandy = 10;
        info.iAddExp = 2;
        info.iAddPowder = -1;
        if (TutorialMgr.IsmakeBuiling)
        {
            info.cBaseInfo.m_byDir = 0;
            info.cBaseInfo.m_Item_ID = 30000009;
            info.cBaseInfo.m_sPosX = (short)TutorialMgr.m_BuildingData.GetIndex().x;
            info.cBaseInfo.m_sPosY = (short)TutorialMgr.m_BuildingData.GetIndex().y;
        }
        else
        {
            info.cBaseInfo.m_byDir = 0;
            info.cBaseInfo.m_Item_ID = 30000009;
            info.cBaseInfo.m_sPosX = 78; // 건물 정보
            info.cBaseInfo.m_sPosY = 72; // 건물 정보
        }
        info.Send();
        info = null;

        m_ArrowSet.AllOffArrow();
    }
}
