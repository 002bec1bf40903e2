/*
 * Keeps one instance of each UI panel in a fixed array indexed by eUI, and provides helpers to
 * show, hide, refresh and open those panels. A panel is built from its prefab under the "uiCamera"
 * object the first time Show asks to display it. Initialize must run first. Show and Refresh
 * return quietly without it, but Get, Get_IsShowing and the typed helpers read the array directly.
 * Most helpers follow one pattern: call Show(panel, true) to create and display the panel, then
 * call Get and cast the result to the panel's C_ class to call its Open or setup method. Three
 * static lists decide which showing panels block camera control, protect view mode, or close on
 * the cancel key.
 */
using UnityEngine;
using System;

public static class UiMain
{
    /// <summary>
    /// One slot per eUI value, null until Create fills it. Nothing in this class clears a slot, so
    /// each panel is built at most once.
    /// </summary>
    static UiBase[]		m_Ui;
	/// <summary>
	/// Set once by Initialize. Create parents every panel under its transform, and
	/// IsCamControllerAble treats null as "not initialized".
	/// </summary>
	static GameObject	m_parent = null;
    /// <summary>
    /// Is_ViewMode_ProtectedUI returns true while any panel in this list is showing.
    /// </summary>
    static eUI[] m_ProtectedUI = new eUI[]{
        eUI.LevelUp, eUI.Popup_BigChance, eUI.Popup_Reward,eUI.Popup_Invite,eUI.Kakao_Story,	eUI.SocialPopup,        eUI.Info_Manager, eUI.Info_Normal, 	eUI.Info_Recipe, eUI.DailyEvent_UI, eUI.Coop_Buy, eUI.Inven_UI, 
        eUI.Shop_Renewal,eUI.Shop_Preview,eUI.SocialWindow,eUI.RecipeBook_New, eUI.Rose_Give, 
        eUI.Rose_GiveFree, eUI.Rank, eUI.RoseReward, eUI.GuestBook, eUI.Choice_Recipe,eUI.Gotcha,eUI.GotchaPlay,eUI.QuestUI,
        eUI.AlwayLimit_Quest_UI,eUI.Tutorial_UI, eUI.AccountUI ,eUI.Tutorial_Model_UI, eUI.EventGuest_GuideUI,eUI.Loading_Buy
		
    };
    /// <summary>
    /// IsCamControllerAble returns false while any panel in this list is showing.
    /// </summary>
    static eUI[] m_DisableCamControl_UI = new eUI[]{eUI.Shop_Preview, eUI.Shop_Renewal,eUI.RecipeBook_New, eUI.EventGuest_GuideUI, eUI.QuestUI,
															eUI.Blind, eUI.LevelUp, eUI.SocialPopup, eUI.Inven_UI, eUI.SocialWindow,  eUI.Tutorial_UI ,eUI.AccountUI , eUI.Gotcha, eUI.GotchaPlay, eUI.Rose_Give, eUI.Coop_Buy
	};

    /// <summary>
    /// Close_By_Cancel scans this list in order and hides only the first showing entry, so the
    /// order sets priority. For example, with LevelUp and Inven_UI both showing, one cancel hides
    /// LevelUp and the next hides Inven_UI.
    /// </summary>
    static eUI[] m_Close_by_CancelKey = new eUI[]{eUI.LevelUp, eUI.SocialPopup,
        eUI.Info_Recipe , eUI.Info_Manager, eUI.Info_Normal, eUI.Shop_Renewal,
		eUI.SocialWindow, eUI.RecipeBook_New, eUI.Rose_Give, eUI.Rose_GiveFree, eUI.Rank, eUI.RoseReward, eUI.GuestBook, eUI.Coop_Buy, eUI.Gotcha, eUI.Popup_Invite, eUI.Popup_Reward,
        eUI.DailyEvent_UI, eUI.EventGuest_GuideUI, eUI.Edit_Mode, eUI.Shop_Preview, eUI.Choice_Recipe, eUI.Inven_UI
	};

    /// <summary>
    /// Open_Post_Image stores the post request here and _CallBack_Post reads it when the user
    /// answers. A second Open_Post_Image before that answer overwrites the first request.
    /// </summary>
    static eTypeOfPost m_TypeOfPost = eTypeOfPost.Level_Up;
    static int m_ValueOfPost = 0;
    static bool m_IsWithScreenShot = true;

    public static void		Initialize()
    {
		// A repeat call returns here and keeps the existing array and panels. If GameObject.Find
		// returns null, m_parent stays null, so the next Initialize runs again and replaces m_Ui
		// with an empty array.
		if (m_parent != null)
            return ;
		
		m_parent = GameObject.Find("uiCamera");		
        // One slot per eUI value, indexed by casting to byte. Every eUI value used with this class
        // must stay below 256 and below eUI.Max.
        m_Ui	 = new UiBase[(byte)eUI.Max];
    }

	public static void ReleaseAll()
	{
		// Empty slots are skipped. Released panels keep their slots, so a later Show finds them
		// and does not rebuild them.
		foreach(UiBase ele in m_Ui)
		{
			if(null == ele)
				continue;
			
			ele.Release();
		}
	}
	

    /// <summary>
    /// Builds a panel only when its slot is empty. If the slot is already filled, Create logs the
    /// fact and returns null rather than the existing panel, so callers use Get to fetch a panel
    /// that already exists.
    /// </summary>
    static UiBase Create(eUI _ui)
    {
        UiBase p = m_Ui[(byte)_ui];
        if (null != p)
        {
			Util.Log(" Already Create :: " + _ui);
            return null;
        }

        // Default folder for panels. Cases that set only a prefab name load from here, and the
        // shared popups switch to the common folder.
        string strUI_prefab_path_name = "UI_data/0_prefab/0_panel/";
        // An eUI value with no case logs an error and keeps this placeholder name, and the load
        // below still runs with it.
        string strUI_prefabName = "NOT setting";
		
		switch(_ui)
		{
			//==============================================================================
			// 팝업창
			//==============================================================================
			case eUI.MoneyGuide_UI :		strUI_prefab_path_name = "UI_data/0_prefab/1_common/";		strUI_prefabName = "ui_moneyGuide";				break;
			case eUI.AccountUI :			strUI_prefab_path_name = "UI_data/0_prefab/1_common/";		strUI_prefabName = "ui_linkagePopup";			break;			
			case eUI.Tutorial_UI :			strUI_prefab_path_name = "UI_data/0_prefab/1_common/";		strUI_prefabName = "ui_tutorialText";			break;
			case eUI.Tutorial_Model_UI :	strUI_prefab_path_name = "UI_data/0_prefab/1_common/";		strUI_prefabName = "ui_tutorialTextModel";		break;
			case eUI.Loading_Buy :			strUI_prefab_path_name = "UI_data/0_prefab/1_common/";		strUI_prefabName = "ui_loading_serverBuy";		break;

			case eUI.Loading :				strUI_prefab_path_name = "UI_data/0_prefab/1_common/";		strUI_prefabName = "ui_loading_server";			break;
			case eUI.Notice :				strUI_prefab_path_name = "UI_data/0_prefab/1_common/";		strUI_prefabName = "ui_notice";					break;
			case eUI.Sliding_Alarm :		strUI_prefab_path_name = "UI_data/0_prefab/1_common/";		strUI_prefabName = "ui_alarmPopUp";				break;

			case eUI.Popup_Invite :			strUI_prefab_path_name = "UI_data/0_prefab/1_common/";		strUI_prefabName = "ui_textBoxPopup";	break;
			case eUI.Popup_Reward :			strUI_prefab_path_name = "UI_data/0_prefab/1_common/";		strUI_prefabName = "ui_rewardPopup";	break;
			case eUI.Popup_BigChance :		strUI_prefab_path_name = "UI_data/0_prefab/1_common/";		strUI_prefabName = "ui_bigchance";		break;
			case eUI.LevelUp :				strUI_prefab_path_name = "UI_data/0_prefab/1_common/";		strUI_prefabName = "ui_lvUpPopup";		break;

			case eUI.Blind :				strUI_prefab_path_name = "UI_data/0_prefab/1_common/";		strUI_prefabName = "ui_blind";			break;
			case eUI.SocialWindow :			strUI_prefab_path_name = "UI_data/0_prefab/4_social/";		strUI_prefabName = "ui_social";			break;
			case eUI.SocialPopup :			strUI_prefab_path_name = "UI_data/0_prefab/1_common/";		strUI_prefabName = "ui_socialPopup";	break;

			//==============================================================================
			// 매니저 모드 공통
			//==============================================================================
			case eUI.UnderBtMgr :	strUI_prefab_path_name = "UI_data/0_prefab/1_common/";		strUI_prefabName = "ui_underBtMgr";		break;

			//==============================================================================
			// 뷰 모드
			//==============================================================================
            case eUI.View_Mode : strUI_prefabName = "ui_view"; break;

			//==============================================================================
			// 요리 선택기
			//==============================================================================
			case eUI.Choice_Recipe :	strUI_prefabName = "ui_food";		break;

			//==============================================================================
			// 편집 모드
			//==============================================================================
			case eUI.Edit_Mode : 	strUI_prefab_path_name = "UI_data/0_prefab/1_common/";		strUI_prefabName = "ui_edit"; 		break;

			//==============================================================================
			// 오너 공통
			//==============================================================================
			case eUI.UnderBt :			strUI_prefab_path_name = "UI_data/0_prefab/1_common/";		strUI_prefabName = "ui_underBt";		break;
			case eUI.RecipeBook_New :	strUI_prefabName = "ui_recipeNew";		break;
			case eUI.Coop_Buy :			strUI_prefabName = "ui_coopBuy";		break;
			case eUI.Rose_Give :		strUI_prefabName = "ui_roseGive";		break;
			case eUI.Rose_GiveFree :	strUI_prefabName = "ui_rosePopup";		break;

			case eUI.Rank :				strUI_prefabName = "ui_rank";			break;
			case eUI.RoseReward :		strUI_prefabName = "ui_rewardRank";		break;
			case eUI.GuestBook :		strUI_prefabName = "ui_guestBook";		break;

			case eUI.Shop_Renewal :		strUI_prefabName = "ui_shop_new"; 	break;
			case eUI.Shop_Preview :		strUI_prefabName = "ui_shopPreview"; break;

			case eUI.Info_Normal :		strUI_prefabName = "ui_infoNormal"; break;
			case eUI.Info_Recipe :		strUI_prefabName = "ui_infoRecipe"; break;
			case eUI.Info_Manager :		strUI_prefabName = "ui_infoManager"; break;

			case eUI.UserInfo0 :		strUI_prefabName = "ui_userInfo0"; break;

			case eUI.EventGuest_GuideUI : strUI_prefab_path_name = "UI_data/0_prefab/1_common/";		strUI_prefabName = "ui_guideEvent";	break;
			case eUI.QuestUI :	  		  strUI_prefab_path_name = "UI_data/0_prefab/1_common/";		strUI_prefabName = "ui_quest";	break;

			case eUI.FriendList :		strUI_prefabName = "ui_friend"; break;
			
			case eUI.Gotcha :			strUI_prefabName = "ui_gotcha"; break;
			case eUI.GotchaPlay :		strUI_prefabName = "ui_gotchaPlay"; break;
			case eUI.MainBt0 :			strUI_prefabName = "ui_mainBt0"; break;


			
			//==============================================================================
			// 방문 모드
			//==============================================================================
            case eUI.UserInfo1 :		strUI_prefabName = "ui_userInfo1"; break;
			case eUI.MainBt1 :			strUI_prefabName = "ui_mainBt1"; break;
			
			case eUI.Recommend_UI :		strUI_prefab_path_name = "UI_data/0_prefab/1_common/";		strUI_prefabName = "ui_recommend"; break;
			
			
			case eUI.Inven_UI :			strUI_prefabName = "ui_inventory"; break;
			case eUI.Kakao_Login_UI :	strUI_prefab_path_name = "UI_data/0_prefab/1_common/";		strUI_prefabName = "ui_kakaoLogin"; break;
			case eUI.Kakao_Story :		strUI_prefabName = "ui_kakaoStory"; break;
			case eUI.AlwayLimit_Quest_UI: strUI_prefab_path_name = "UI_data/0_prefab/1_common/";	strUI_prefabName = "ui_multiQuest"; break;
			case eUI.DailyEvent_UI :	   strUI_prefab_path_name = "UI_data/0_prefab/1_common/";strUI_prefabName = "ui_dailyEvent";break;
			
			
			default :		Util.LogError("I Don't know its prefab name --> " + _ui); break;
        }
		
		// The component class is chosen by name, "C_" plus the prefab name. For example,
		// ui_recipeNew gives C_ui_recipeNew, the type Show_RecipeBook casts to. Renaming a prefab
		// here needs a matching class, and that class must derive from UiBase for GetComponent
		// below to find it.
		GameObject	obj = ObjLoader.Create( strUI_prefab_path_name, strUI_prefabName, m_parent.transform );
		obj.AddComponent("C_" + strUI_prefabName);
        UiBase	UI_com = obj.GetComponent<UiBase>();
        UI_com.Initialize(_ui);

        // The panel is stored only after its Initialize has run. Any later Show or Get returns
        // this same instance.
        m_Ui[(byte)_ui] = UI_com;
        return UI_com;
    }	

	public static void CheckRecipeGuide()
	{
	}
	/// <summary>
	/// When m_byMysteryLetterState is 3, nothing is shown. Otherwise the panel is created once, and
	/// Open runs on every call.
	/// </summary>
	public static void RecomandOpen()
	{
		if(Global.m_MyInfo.m_Recommand_Friend_Info.m_byMysteryLetterState == 3)
			return;
		
		Show(eUI.Recommend_UI, (true));		// 계속 재사용
		// The Unity object's bool conversion is false for a null or destroyed component, so Open
		// is skipped in that case.
		C_ui_recommend UI_com = (C_ui_recommend)m_Ui[(int)eUI.Recommend_UI];
		if(UI_com)
			UI_com.Open();
	}
	/// <summary>
	/// Returns the panel, or null when asked to hide a panel that was never created. UiBase.Show or
	/// Hide runs only when IsShowing would change, so calling Show(x, true) twice does not re-run
	/// the panel's Show.
	/// </summary>
	public static UiBase Show(eUI _ui, bool _IsShow)
	{
		// 초기화 안된 상태 --> ui_obj_template 준비 전에 Tween 이 호출 됨.
		if(null == m_Ui) return null;
		
        UiBase p = m_Ui[(byte)_ui];
        
        if (null == p)
        {
			if( !_IsShow )
			{
				return null;	// 생성되지 않은 상태의 춤 감추기 옵션은 필요 없음.
			}
			
			p = Create(_ui);
        }

        if (_IsShow)
        {
            if (p.IsShowing == false)
                p.Show();
        }
        else
        {
            if (p.IsShowing)
                p.Hide();
        }
        return p;
    }
	
	/// <summary>
	/// Like the other MainBt0 and guide helpers below, this forwards to the main button bar only if
	/// it has been created. Nothing is created here, so calls made before the bar exists have no
	/// effect.
	/// </summary>
	public static void MainBt0_DelQuest(int QuestID)
	{
		C_ui_mainBt0 UI_com = (C_ui_mainBt0)m_Ui[(int)eUI.MainBt0];
		if(UI_com)
		{
			UI_com.DelQuest(QuestID);
		}
	}
	
	public static void DelAlwayLimitQuest()
	{
		C_ui_mainBt0 UI_com = (C_ui_mainBt0)m_Ui[(int)eUI.MainBt0];
		if(UI_com)
		{
			UI_com.DelAlwaysQuestReflesh();
		}
	}
	public static void AddAlwayLimitQuest()
	{
		C_ui_mainBt0 UI_com = (C_ui_mainBt0)m_Ui[(int)eUI.MainBt0];
		if(UI_com)
		{
			UI_com.AddAlwayLimitQuest();
		}
	}
	
	
	public static void MainBt0_AddQuest(int QuestID, bool IsNewFlag)
	{
		C_ui_mainBt0 UI_com = (C_ui_mainBt0)m_Ui[(int)eUI.MainBt0];
		if(UI_com)
		{
			UI_com.AddQuest(QuestID, IsNewFlag);
		}
	}
	
	public static void MainBt0_IngQuest(int QuestID, bool IsIng, bool IsChangeValue)
	{
		Util.Log("MainBt0_IngQuest : QuestID : " + QuestID +" / IsIng : " + IsIng + " / IsChangeValue : " + IsChangeValue);
		
		C_ui_mainBt0 UI_com = (C_ui_mainBt0)m_Ui[(int)eUI.MainBt0];
		if(UI_com)
		{
			UI_com.SetIngQuest(QuestID, IsIng, IsChangeValue);
		}
	}
	public static void MainBt0_RefleshQuest()
	{
		C_ui_mainBt0 UI_com = (C_ui_mainBt0)m_Ui[(int)eUI.MainBt0];
		if(UI_com)
		{
			UI_com.QuestReflesh();
		}
	}
	
	public static void MainBt0_RefleshNewQuest()
	{
		C_ui_mainBt0 UI_com = (C_ui_mainBt0)m_Ui[(int)eUI.MainBt0];
		if(UI_com)
		{
			UI_com.QuestNewReflesh();
		}
	}
	
	
	
	/// <summary>
	/// Never creates a panel and returns null for an empty slot. Typed callers cast the result, so
	/// a null here makes the later method call throw.
	/// </summary>
	public static UiBase Get(eUI _ui)
	{
        UiBase p = m_Ui[(byte)_ui];        
        if (null == p)		return null;
		
		return p;
	}
	
	/// <summary>
	/// Does nothing for a panel that has not been created, unlike Show, which would build it.
	/// </summary>
	public static void Refresh(eUI _ui)
	{
		// 초기화 안된 상태 --> ui_obj_template 준비 전에 Tween 이 호출 됨.
		if(null == m_Ui) return;
		
        UiBase p = m_Ui[(byte)_ui];        
        if (null == p) return;
        
		
		p.Refresh();
	}
	
	/// <summary>
	/// Returns false before Initialize, because m_parent is null then. Panels that were never
	/// created count as not showing.
	/// </summary>
	public static bool IsCamControllerAble()
	{
		if(null == m_parent)	return false;
		for(int i = 0; i<m_DisableCamControl_UI.Length; i++)
		{
			if(Get_IsShowing(m_DisableCamControl_UI[i]) )
				return false;
		}
		return true;
	}
	
	/// <summary>
	/// Reads the slot directly, so m_Ui must already exist. An empty slot reports false.
	/// </summary>
	public static bool Get_IsShowing(eUI _ui)
	{
        UiBase p = m_Ui[(byte)_ui];        
        if (null == p)		return false;
		
		return p.IsShowing;
	}

    /// <summary>
    /// Only showing panels receive Process, so a hidden panel's per-tick logic pauses until it is
    /// shown again.
    /// </summary>
    public static void Update(float _deltaTime)
    {
        foreach (UiBase ele in m_Ui)
        {
            if (null == ele)    continue;
            if (false == ele.IsShowing) continue;

            ele.Process(_deltaTime);
        }
    }
	
    /// <summary>
    /// Hides each showing panel but keeps every instance in its slot for reuse.
    /// </summary>
    public static void HideAll()
    {
        foreach (UiBase ele in m_Ui)
        {
            if (null == ele)			continue;
            if (false == ele.IsShowing) 	continue;
			
			ele.Hide();
		}
	}
	
	public static void Hide_GuideType_1()
	{		
		Util.Log("&&&&&&&&&&&&&&&&&&&Call UiMain.Hide_GuideType_1 () ");
		C_ui_mainBt0 UI_com = (C_ui_mainBt0)m_Ui[(int)eUI.MainBt0];
		if(UI_com)
		{
			UI_com.Hide_GuideType_1();			
		}
	}
	
	public static void ReSetGuideType_1()
	{	
		C_ui_mainBt0 UI_com = (C_ui_mainBt0)m_Ui[(int)eUI.MainBt0];
		if(UI_com)
		{
			UI_com.ReSetGuideType_1();			
		}
	}
	
	/// <summary>
	/// QuestID goes only into the log. The bar's SetGuideType_1 takes no argument.
	/// </summary>
	public static void SetGuideType_1(int QuestID)
	{		
		Util.Log("&&&&&&&&&&&&&&&&&&&Call UiMain.SetGuideType_1 : " + QuestID);
		C_ui_mainBt0 UI_com = (C_ui_mainBt0)m_Ui[(int)eUI.MainBt0];
		if(UI_com)
		{
			UI_com.SetGuideType_1();			
		}
	}
	
	public static void EndGuideType_14(int QuestID)
	{
	}
	
	/// <summary>
	/// QuestID is not passed on to the bar, which ends the guide with no argument.
	/// </summary>
	public static void EndGuideType_1(int QuestID)
	{
		C_ui_mainBt0 UI_com = (C_ui_mainBt0)m_Ui[(int)eUI.MainBt0];
		if(UI_com)
		{
			UI_com.EndGuideType_1();
		}	
	}
	
    /// <summary>
    /// Logs the caller's number, then behaves exactly like the one-argument overload.
    /// </summary>
    public static void Show_DefaultUI(bool _IsShow, int _Caller)
    {
		Util.Log("Show_DefaultUI Caller =" + _Caller);
		Show_DefaultUI(_IsShow);
	}
	
    /// <summary>
    /// Chooses the own-house set (UserInfo0, MainBt0) or the visiting set (UserInfo1, MainBt1). The
    /// info panel is always shown, and only the button bar follows _IsShow. The set not chosen is
    /// not hidden here. Refresh follows each Show, so a freshly created panel is also refreshed.
    /// </summary>
    public static void Show_DefaultUI(bool _IsShow)
    {
		bool IsMyHouse = Global.Get_IsMyHouse();

		if(IsMyHouse)
		{
			Show( eUI.UserInfo0, (true) );		Refresh( eUI.UserInfo0 );
			Show( eUI.MainBt0, _IsShow );		Refresh( eUI.MainBt0 );
			MainBt0_RefleshNewQuest();
		}
		else
		{
			Show( eUI.UserInfo1, (true) );		Refresh( eUI.UserInfo1 );
			Show( eUI.MainBt1, _IsShow );		Refresh( eUI.MainBt1 );	
		}
		
		// 여기에 있어야 한달 수 일단 꽉찰때가 되면 안보인다. ( Show_All_By_Zoom 을 호출해주지 않으니까 )
		Show( eUI.FriendList, (true) );			Refresh( eUI.FriendList );		// 계속 재사용.
		

		
		// 갱신 해준다.
        Show_All_By_Zoom();
    }

	static public void Test_SecretTable()
	{
	}
			

	/// <summary>
	/// Opens the book on every call, even if it was already showing. SelectedBuildingType may be
	/// null, which the int overload below uses.
	/// </summary>
	public static void Show_RecipeBook(BuildingType SelectedBuildingType)
	{
		Show(eUI.RecipeBook_New, true);
		C_ui_recipeNew UI_com = (C_ui_recipeNew)Get(eUI.RecipeBook_New);
		UI_com.Open(SelectedBuildingType);
	}
	
	public static void Open_Coop_Buy()
	{
		Show(eUI.Coop_Buy, true);
	}
	
	/// <summary>
	/// When the panel does not exist yet, it is created and shown first, even for _IsShow false,
	/// and then hidden below. The panel's Show and Hide are called directly, bypassing the
	/// IsShowing check in UiMain.Show.
	/// </summary>
	public static void ShowLoadingBuy(bool _IsShow)
	{
		C_ui_loading_serverBuy UI_Com = (C_ui_loading_serverBuy)Get(eUI.Loading_Buy);
		if(null == UI_Com)
		{
			Show(eUI.Loading_Buy, (true) );
			UI_Com = (C_ui_loading_serverBuy)Get(eUI.Loading_Buy);
		}
		
		if(_IsShow)
		{
			UI_Com.Show();
			UI_Com.Show_Guide(true);
		}
		else UI_Com.Hide();
	}
	/// <summary>
	/// Makes sure the panel exists, then sets its visibility through Show. The guide is switched
	/// off only when showing, because the panel is fetched again only in that branch.
	/// </summary>
	public static void Show_Loading_Ranking(bool _IsShow)
	{
		C_ui_loading_serverBuy UI_Com = (C_ui_loading_serverBuy)Get(eUI.Loading_Buy);
		if(null == UI_Com)
		{
			Show(eUI.Loading_Buy, (true) );
		}
			
		Show(eUI.Loading_Buy, _IsShow );
		
		if(_IsShow)
		{
			UI_Com = (C_ui_loading_serverBuy)Get(eUI.Loading_Buy);
			UI_Com.Show_Guide(false);
		}
	}
	
	
	
	

	/// <summary>
	/// Opens the recipe book with no building type when it is not already showing, then queues the
	/// recipe to display. The book panel is created by that show when it does not exist yet.
	/// </summary>
	public static void Show_RecipeBook(int _Recipe_Code)
	{
		C_ui_recipeNew UI_com = (C_ui_recipeNew)Get(eUI.RecipeBook_New);
		if(null == UI_com || false == UI_com.IsShowing )
		{
			Show_RecipeBook((BuildingType)null);
			UI_com = (C_ui_recipeNew)Get(eUI.RecipeBook_New);
		}
		
		// Runs even when the book was already open, in which case no new Open happens and only the
		// recipe is queued.
		UI_com.Reserve_Direct_Diplay(_Recipe_Code);
	}
	/// <summary>
	/// The recipe book must already exist. Get does not create it, and a null here would throw.
	/// </summary>
	public static void EnableRecipeDragpanel(bool IsEnable)
	{
		C_ui_recipeNew UI_com = (C_ui_recipeNew)Get(eUI.RecipeBook_New);
		UI_com.EnableRecipeDragpanel(IsEnable);
	}

	
	public static void Show_UnderBt()
	{
		Show(eUI.UnderBt, (true) );		Refresh(eUI.UnderBt);
	}
	
	/// <summary>
	/// Hides both the owner bar and the manager bar. Show with false never creates a panel that is
	/// missing.
	/// </summary>
	public static void Hide_UnderBt()
	{
		Show(eUI.UnderBt, (false) );	
		Show(eUI.UnderBtMgr, (false) );	
	}
	
	/// <summary>
	/// Shows the manager info panel and calls its Open on every call.
	/// </summary>
	public static void Show_ManagerInfo( )
	{
		Show(eUI.Info_Manager, (true));
		C_ui_infoManager UI_com = (C_ui_infoManager)Get(eUI.Info_Manager);	UI_com.Open();
	}	
	
	/// <summary>
	/// Forwards to the shop only while it exists and is showing.
	/// </summary>
	public static void ShoprenewalAnsUpdate()
	{
		C_ui_shop_new UI_com = (C_ui_shop_new)Get(eUI.Shop_Renewal);
		if(null != UI_com && UI_com.IsShowing)
			UI_com.UpdateAnsUpdate();
	}
	
	public static void ShowGuideShoprenewal(int ShopCode)
	{
	}
	/// <summary>
	/// Hides the inventory and calls Global.CleanResource before the shop opens, then opens the
	/// shop on the requested ShopCode.
	/// </summary>
	public static void ShowShopRenewal(int ShopCode)
	{
		Util.Log("Call ShowShoprenewal( "+ ShopCode + " )");
		HideInventory();
		Global.CleanResource();
		
		Show(eUI.Shop_Renewal, true);
		C_ui_shop_new UI_com = (C_ui_shop_new)Get(eUI.Shop_Renewal);
		UI_com.Open(ShopCode);
		
		// PrePop Call Only ShopOpen Time
		if(!Application.isEditor)
			PhonePlugin.RequestGift(Global.OnRequestGiftFunc);
	}
	
	/// <summary>
	/// The shop panel must already exist, because Get does not create it.
	/// </summary>
	public static void ShowShopPreview(bool IsShowFlag, int ShopCode)
	{
		C_ui_shop_new UI_com = (C_ui_shop_new)Get(eUI.Shop_Renewal);
		UI_com.ShowPreview(IsShowFlag, ShopCode);
	}
	
	/// <summary>
	/// Hides every showing panel first, so the shop opens in edit mode by itself.
	/// </summary>
	public static void ShowShoprenewal_EditMode()
	{
		HideAll();
		Show(eUI.Shop_Renewal, true);
		C_ui_shop_new UI_com = (C_ui_shop_new)Get(eUI.Shop_Renewal);
		UI_com.EditMode_ShopOpen();
	}
	
	/// <summary>
	/// Like HideEdit and HideInventory below, this does nothing when the panel was never created.
	/// </summary>
	public static void HideShop()
	{
		C_ui_shop_new UI_com = (C_ui_shop_new)Get(eUI.Shop_Renewal);
		if(UI_com != null)
			UI_com.Hide();
	}
	
	public static void HideEdit()
	{
		C_ui_edit UI_com = (C_ui_edit)Get(eUI.Edit_Mode);
		if(UI_com != null)
			UI_com.Hide();
	}
	
	public static void HideInventory()
	{
		C_ui_inventory UI_com = (C_ui_inventory)Get(eUI.Inven_UI);
		if(UI_com != null)
			UI_com.Hide();
	}
	
	/// <summary>
	/// Shows the quest panel and opens it for the given quest and state.
	/// </summary>
	public static void Show_Quest(int QuestID, C_ui_quest.Quest_Ui_State _State)
	{
		Util.Log("++++++++++Call Show_Quest() QuestID:" + QuestID + " // _State : " + _State);
		Show(eUI.QuestUI, true);
		C_ui_quest UI_com = (C_ui_quest)Get(eUI.QuestUI);
		UI_com.Open(QuestID, _State);
	}
	
	/// <summary>
	/// Unlimited waiting is set only when showing with _UnlimitWaiting true. Hiding leaves the
	/// panel's setting as it was.
	/// </summary>
	public static void Show_Loading(bool _ShowFlag, bool _UnlimitWaiting)
	{
		 Show(eUI.Loading, _ShowFlag);
		 if(_ShowFlag && _UnlimitWaiting)
		 {
			 C_ui_loading_server UI_com = (C_ui_loading_server)Get(eUI.Loading);
			 if(UI_com != null)
				 UI_com.Set_UnlimitWaiting();
		 }
	}
	
	// 네트워크의 응답이 1 ~ 20 초 까지 걸리는 부분에서 이곳에서 모니터링 한다.
	// 타임아웃 시간이 지나면 팝업 창이 뜨면서 재접속을 시도할지 묻고, 재접속을 시도한다.
	public static void Show_Loading(bool _ShowFlag, bool _UnlimitWaiting, bool _ShowGuide)
	{
		// The order matters. Show_Loading(bool) resets m_IsNotConnect and switches the guide off,
		// then the two-argument call applies unlimited waiting, and only then is the guide
		// switched on. Swapping the first step with the guide step would leave the guide off.
		Show_Loading(_ShowFlag);
		Show_Loading(_ShowFlag, _UnlimitWaiting);
		if(_ShowGuide)
		{
			C_ui_loading_server UI_com = (C_ui_loading_server)Get(eUI.Loading);
			if(null != UI_com)
			{
				UI_com.Show_Guide(_ShowGuide);
			}
		}
	}
	
	/// <summary>
	/// m_IsNotConnect is copied from the argument whenever the panel exists, including when hiding
	/// it.
	/// </summary>
	public static void Show_Loading_Test(bool _ShowFlag, bool IsNotConnect)
	{
		if(Util.IsLoging) Util.Log( "&&&&&&&&&Show_Loading : " + _ShowFlag );
		
		Show(eUI.Loading, _ShowFlag );

		C_ui_loading_server UI_com = (C_ui_loading_server)Get(eUI.Loading);
		if(null != UI_com)
		{
			UI_com.m_IsNotConnect = IsNotConnect;		
			UI_com.Show_Guide(false);
		}
	}
	
	/// <summary>
	/// The waiting time is set even when _Is is false, as long as the panel exists.
	/// </summary>
	public static void Show_Loading_bySec(bool _Is, float _Sec)
	{
		Show_Loading(_Is);
		
		C_ui_loading_server UI_com = (C_ui_loading_server)Get(eUI.Loading);
		if(null != UI_com)
		{
			UI_com.Set_WaitingTime(_Sec);
		}
	}
	
	/// <summary>
	/// Every call, hide included, clears m_IsNotConnect and switches off the guide on an existing
	/// panel.
	/// </summary>
	public static void Show_Loading(bool _Is)
	{
		if(Util.IsLoging) Util.Log( "&&&&&&&&&Show_Loading : " + _Is );
		
		Show(eUI.Loading, _Is );
		
		C_ui_loading_server UI_com = (C_ui_loading_server)Get(eUI.Loading);
		if(null != UI_com)
		{
			UI_com.m_IsNotConnect = false;
			UI_com.Show_Guide(false);
		}
	}
	
	/// <summary>
	/// Shows the loading panel with the guide and the center mark both hidden. On hide, only
	/// visibility changes.
	/// </summary>
	public static void Show_Loading_NoMark(bool _ShowFlag)
	{
		Show(eUI.Loading, _ShowFlag);
		
		if(_ShowFlag)
		{
			C_ui_loading_server UI_com = (C_ui_loading_server)Get(eUI.Loading);
			if(null != UI_com)
			{
				UI_com.Show_Guide(false);
				UI_com.Hide_Center_Mark();
			}
		}
	}

    /// <summary>
    /// Passing false does nothing. Passing true shows the default UI with the button bar visible,
    /// then opens the manager bar on every call.
    /// </summary>
    public static void Show_Manager(bool IsShow)
    {
        if(IsShow)
        {
			
			Show_DefaultUI(true);
            Show(eUI.UnderBtMgr, (true));
            C_ui_underBtMgr UI_com = (C_ui_underBtMgr)Get(eUI.UnderBtMgr);     UI_com.Open();
        }
    }
	
	/// <summary>
	/// The platform chooses the shop code. Android has its own code, and iPhone and every other
	/// platform, the editor included, share one code. Nothing happens when _IsOk is false.
	/// </summary>
	public static void MoveToShop_Candy(bool _IsOk)
	{
		if(_IsOk)
		{
			if(Application.platform == RuntimePlatform.Android)
			{
				ShowShopRenewal(60000236);
			}
			else if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				ShowShopRenewal(60000327);
			}
			else 
			{
				ShowShopRenewal(60000327);
			}
		}
	}
	
	/// <summary>
	/// Opens the shop on a fixed code only when _IsOk is true, like MoveToShop_Mepa below.
	/// </summary>
	public static void MoveToShop_Coin(bool _IsOk)
	{
		if(_IsOk)
		{
			ShowShopRenewal( 60000241 );
		}		
	}
	
	public static void MoveToShop_Mepa(bool _IsOk)
	{
		if(_IsOk)
		{
			ShowShopRenewal( 60000246 );
		}		
	}
	

	/// <summary>
	/// An Is_Show_BalloonUI of 0 limits the UI camera to popups; any other value shows both UI and
	/// popups. Afterwards, if the distance type is not Long and the game is in ViewMode, the state
	/// reverts to the one saved before view mode.
	/// </summary>
	public static void Show_All_By_Zoom()
    {
        if(Global.Is_Show_BalloonUI == 0)
        {
            Global.SetUICam_To_Only_Popup();
        }
        else
        {
            Global.SetUICam_To_Ui_and_Popup();
        }

        if(Global.Get_DistanceType() != eDistanceType.Long)
        {
            if( GameStateMgr.State == eGameState.ViewMode )     GameStateMgr.SetState( GameStateMgr.PrevStateToViewMode );
        }
    }

    /// <summary>
    /// _caller is not used. The call forwards to the overload with no arguments.
    /// </summary>
    public static void Hide_FriendList(byte _caller)
    {
        Hide_FriendList();
    }
	
    /// <summary>
    /// Reads the slot directly, so the friend list must already exist. Show_DefaultUI creates it.
    /// </summary>
    public static void Hide_FriendList()
    {
        C_ui_friend UI = (C_ui_friend)m_Ui[(int)eUI.FriendList];
        UI.List_Down();
    }

	// 소셜 관련 미리보기
	public static void OpenSocial(eTaps TabIndex, int _UKey, string Nickname)
	{
		OpenSocial(TabIndex, _UKey);
		
        GameObject uiSocial = null;     // UI 인스턴스
        C_ui_social tmp = null;       // UI 스크립트 
       	uiSocial = GameObject.Find("ui_social");
      	tmp = uiSocial.GetComponent<C_ui_social>();	
		
		Tap_Gift_Send UITap = (Tap_Gift_Send)tmp.GetTap(eTaps.Gift_Send);
		UITap.Set_NickName(Nickname);
	}
	
	/// <summary>
	/// Sleep blocks the calling thread for at least one millisecond before the window is shown.
	/// </summary>
	public static void OpenSocial(eTaps TabIndex, int _UKey)
    {
		System.Threading.Thread.Sleep(1);
		Show(eUI.SocialWindow, true);
        C_ui_social UI = (C_ui_social)m_Ui[(int)eUI.SocialWindow];
        UI.OpenTap(TabIndex, _UKey);
    }
	
	/// <summary>
	/// Opens the AddFriend tab for the player's own UKey, then calls the panel's find-button
	/// handler directly.
	/// </summary>
	public static void Open_Social_Load_KakaoFriend()
	{
        OpenSocial( eTaps.AddFriend, Global.m_MyUserIndex.m_UKey);
		
        C_ui_social UI = (C_ui_social)m_Ui[(int)eUI.SocialWindow];
        UI.ui_socialFind_bt_topBt2();		
	}
	

	/// <summary>
	/// Hides the shop before opening the inventory. ShowShopRenewal does the reverse, so these two
	/// helpers never leave both open.
	/// </summary>
	public static void OpenInven(int OpenIndex)
	{
		if( Util.IsLoging ) Util.Log("++++++++++OpenInven : " + OpenIndex);
		
		HideShop();
		Show(eUI.Inven_UI, true);
		C_ui_inventory UI = (C_ui_inventory)m_Ui[(int)eUI.Inven_UI];
		UI.Open(OpenIndex);
	}
	
	/// <summary>
	/// Does nothing if the inventory was never created.
	/// </summary>
	public static void DelItemInven(byte InvenType, int InvenKey, int ItemID, int TotalCoin)
	{
		C_ui_inventory UI = (C_ui_inventory)m_Ui[(int)eUI.Inven_UI];
		if(UI != null )
		{
			UI.DelInvenRecvData(InvenType, InvenKey, ItemID, TotalCoin);
		}
	}
	
	/// <summary>
	/// Shows the login panel and opens it in the requested mode.
	/// </summary>
	public static void OpenKakaoLogin(C_ui_kakaoLogin.OpenType _OpenType )
	{
		Show(eUI.Kakao_Login_UI, true);		
		C_ui_kakaoLogin UI = (C_ui_kakaoLogin)Get(eUI.Kakao_Login_UI);
		UI.Open( _OpenType );
	}
	
	/// <summary>
	/// The inventory must already exist. It is cleared before Setting rebuilds its contents.
	/// </summary>
	public static void InvenSetting()
	{
		C_ui_inventory UI = (C_ui_inventory)Get(eUI.Inven_UI);
		UI.Clear();
		UI.Setting();
	}
	
	public static void OpenTestOpen_NotActive_TimeLimit_Quest()
	{
		Show(eUI.AlwayLimit_Quest_UI, true);
		C_ui_multiQuest UI = (C_ui_multiQuest)Get(eUI.AlwayLimit_Quest_UI);
		UI.TestOpen_NotActive_TimeLimit_Quest();
	}

	/// <summary>
	/// Like the test and end variants around it, this shows the quest panel and then calls one
	/// entry method on it.
	/// </summary>
	public static void OpenAlway_Limit_Quest()
	{
		Show(eUI.AlwayLimit_Quest_UI, true);
		C_ui_multiQuest UI = (C_ui_multiQuest)Get(eUI.AlwayLimit_Quest_UI);
		UI.Open();
	}
	
	public static void OpenEndAlway_Limit_Quest(int QuestID)
	{
		if( Util.IsLoging ) Util.Log("OpenEndAlway_Limit_Quest : " + QuestID);
		Show(eUI.AlwayLimit_Quest_UI, true);
		C_ui_multiQuest UI = (C_ui_multiQuest)Get(eUI.AlwayLimit_Quest_UI);
		UI.StartEnd_TimeLimit_Constant_QuestState(QuestID);
	}

	
	/// <summary>
	/// Gives the same result as Get_IsShowing(eUI.Choice_Recipe).
	/// </summary>
	public static bool IsOpen_Choice_Recipe()
	{
		UiBase UI = Get(eUI.Choice_Recipe);
		if(null == UI)
			return false;
		
		return UI.IsShowing;
	}
	
	public static void Refresh_MoneyInfo_Z(bool _Is)
	{
	}
	
	
	
	
	/// <summary>
	/// Show is called only when the panel is first created. After that, only Open runs, even if the
	/// panel was hidden. The one-argument overload below does the same with _IsException set to
	/// true.
	/// </summary>
	public static void OpenTutorial(eTutorialStep _eStep, bool _IsException)
	{
		C_ui_tutorialText UI_com = (C_ui_tutorialText)Get(eUI.Tutorial_UI);
		if(null == UI_com)
		{
			Show(eUI.Tutorial_UI, (true) );
			UI_com = (C_ui_tutorialText)Get(eUI.Tutorial_UI);
		}

		UI_com.Open(_eStep, _IsException);
	}
	
	public static void OpenTutorial(eTutorialStep _eStep)
	{
		C_ui_tutorialText UI_com = (C_ui_tutorialText)Get(eUI.Tutorial_UI);
		if(null == UI_com)
		{
			Show(eUI.Tutorial_UI, (true) );
			UI_com = (C_ui_tutorialText)Get(eUI.Tutorial_UI);
		}	

		UI_com.Open(_eStep, true);
	}
	
	
	/// <summary>
	/// The tutorial panel must already exist, because Get does not create it.
	/// </summary>
	public static void HideTutorial()
	{
		C_ui_tutorialText UI_com = (C_ui_tutorialText)Get(eUI.Tutorial_UI);
		UI_com.Hide();		
	}
	
	/// <summary>
	/// The point is first shifted by -0.22 on x and +0.6 on y. It is then projected through the
	/// main camera to viewport space and back into the world through the UI camera, so the arrow
	/// lands over the same spot on screen. For example, a point that projects to viewport (0.5,
	/// 0.5) maps to the UI camera's centre.
	/// </summary>
	public static void Tutorial_OnArrow_SetPos(Vector3 _Pos)
	{
		Vector3 Pos = new Vector3();
		
		_Pos.x -= 0.22f;		_Pos.y += 0.6f;
		
		Pos = Global.GetUICamera().ViewportToWorldPoint(	Global.GetMainCamera().WorldToViewportPoint( _Pos )	);
		
		// Fixes the arrow at z = -1 regardless of the depth the projection produced.
		Pos.z = -1.0f;
		
		C_ui_tutorialText UI_Com = (C_ui_tutorialText)Get(eUI.Tutorial_UI);
		UI_Com.OnArrow_SetPos( Pos);
	}	
	
	
	/// <summary>
	/// Shows the money guide panel and opens it with the guide type and both values.
	/// </summary>
	public static	void OpenMoneyGuide(CDefine.MoneyGuideTypeEnum GuideType, int TypeA, int TypeB)
	{
		Show(eUI.MoneyGuide_UI, true );
		C_ui_moneyGuide UI_com = (C_ui_moneyGuide)Get(eUI.MoneyGuide_UI);
		UI_com.Open( GuideType, TypeA, TypeB);
	}
	public static	void HideMoneyGuide()
	{
		C_ui_moneyGuide UI_com = (C_ui_moneyGuide)Get(eUI.MoneyGuide_UI);
		if(UI_com) 	UI_com.Hide();		
	}
	
	
	
	/// <summary>
	/// Does nothing for a panel that was never created. Otherwise it passes the panel's transform
	/// to ObjLoader.SetEnable instead of going through Show or Hide.
	/// </summary>
	public static void Enable(eUI _eUI, bool _Is)
	{
		if(Util.IsLoging)
			Util.Log("Enable : " + _eUI + " / _Is : " + _Is);
		
		UiBase UI_com = Get(_eUI);
		if(null == UI_com)			return;		
		ObjLoader.SetEnable( UI_com.transform, _Is );
	}
	/// <summary>
	/// Same as the overload above, but also passes _prefab_ID to ObjLoader.SetEnable, and logs when
	/// the panel is missing.
	/// </summary>
	public static void Enable(eUI _eUI, string _prefab_ID, bool _Is)
	{
		UiBase UI_com = Get(_eUI);
		if(null == UI_com)
		{
			if(Util.IsLoging) Util.Log("Enable == null");	
			return;
		}
		
		ObjLoader.SetEnable( UI_com.transform, _prefab_ID, _Is );
	}

	/// <summary>
	/// Returns true as soon as one panel from m_ProtectedUI is showing.
	/// </summary>
	public static bool Is_ViewMode_ProtectedUI()
	{
		for(int i = 0; i < m_ProtectedUI.Length; i++)
		{
			if(Get_IsShowing(m_ProtectedUI[i])) return true;
		}
		
		return false;
	}
	
	
	/// <summary>
	/// Invite and comeback popups share one Popup_Invite instance, so opening one replaces whatever
	/// the other was displaying.
	/// </summary>
	public static void Show_PopUp_Invite(string _KT_Ukey, string _nick)
	{
		if(Util.IsLoging) Util.Log("Show_PopUp_Invite  _KT_Ukey : " + _KT_Ukey + " / _nick :" + _nick );
		
		Show(eUI.Popup_Invite, (true));
        C_ui_textBoxPopup UITMP = (C_ui_textBoxPopup)Get(eUI.Popup_Invite);
		UITMP.Open_by_Invite(_KT_Ukey, _nick);
	}
	
	public static void Show_PopUp_ComeBack(string _nick, _CallBack _Func)
	{
		if(Util.IsLoging) Util.Log("Show_PopUp_ComeBack _nick :" + _nick );
		
		Show(eUI.Popup_Invite, (true));
        C_ui_textBoxPopup UITMP = (C_ui_textBoxPopup)Get(eUI.Popup_Invite);
		UITMP.Open_by_ComeBack( _nick, _Func );
	}
	
	/// <summary>
	/// Queues the reward through Reserve. The two-argument overload passes false for
	/// _Is_Receive_Inven.
	/// </summary>
	public static void Show_PopUp_Reward(eRewardsType _Type, int _Value, bool _Is_Receive_Inven)
	{
		Show(eUI.Popup_Reward, (true));
        C_ui_rewardPopup UI = (C_ui_rewardPopup)Get(eUI.Popup_Reward);
		UI.Reserve( _Type, _Value, _Is_Receive_Inven);
	}
	
	public static void Show_PopUp_Reward(eRewardsType _Type, int _Value)
	{
		Show_PopUp_Reward(_Type, _Value, false);
	}
	
	/// <summary>
	/// Shows the notice panel and sets its nickname and message text.
	/// </summary>
	public static void Show_PopUp_Notice(string _strNick, string _strMessage)
	{
        Show(eUI.Notice, (true));
        C_ui_notice UI = (C_ui_notice)Get(eUI.Notice);
        UI.SetText(_strNick, _strMessage);
	}
	
	// No Ring
	public static void Show_PopUp_Sliding(ePushType _type, string _strNick)
	{
		Show(eUI.Sliding_Alarm, (true));
        C_ui_alarmPopUp UI = (C_ui_alarmPopUp)Get(eUI.Sliding_Alarm);
        UI.Reserve(_type, _strNick);
	}
	// No Ring
	public static void Show_PopUp_Sliding(string _str)
	{
		Show(eUI.Sliding_Alarm, (true));
        C_ui_alarmPopUp UI = (C_ui_alarmPopUp)Get(eUI.Sliding_Alarm);
		UI.Reserve(_str);
	}

	/// <summary>
	/// Shows the recipe info panel and fills it from the recipe data, chef and cook index.
	/// </summary>
	public static void Show_PopUp_Info_Recipe(RecipeData _pRecipeData, byte _Chef_ID, byte _cook_Index)
	{	
		Show(eUI.Info_Recipe, (true));
        C_ui_infoRecipe UI = (C_ui_infoRecipe)Get(eUI.Info_Recipe);
		UI.Popup(_pRecipeData, _Chef_ID, _cook_Index);
	}
	
	/// <summary>
	/// Opens the normal recipe info, then passes the recipe's grade to Pass_Slot.
	/// </summary>
	public static void Show_PopUp_Info_Recipe_Pass(RecipeData _pRecipeData, byte _Chef_ID, byte _cook_Index)
	{
		Show_PopUp_Info_Recipe(_pRecipeData, _Chef_ID, _cook_Index);
		C_ui_infoRecipe UI_T = (C_ui_infoRecipe)Get(eUI.Info_Recipe);
		UI_T.Pass_Slot( _pRecipeData.m_Grade );
	}
		
	public static void Show_PopUp_Event()
	{
	}
	
	// 빅 찬스 팝업.
	// _IsTable : Bool  true ==> 테이블 빅 초코찬스 , false ==> 인테리어 빅찬스
	public static void Show_PopUp_BigChance(bool _IsTable)
	{
		// Uses Create rather than Show, so the panel can exist, hidden, while the check runs. It
		// is shown and opened only when Check_Open_Table or Check_Open_Interior passes for the
		// chosen kind.
		C_ui_bigchance UI_com = (C_ui_bigchance)Get(eUI.Popup_BigChance);
		if(null == UI_com)
			UI_com = (C_ui_bigchance)Create(eUI.Popup_BigChance);
		
		if( _IsTable )	
		{
			if(UI_com.Check_Open_Table())
			{
				Show(eUI.Popup_BigChance, (true));
				
				UI_com.Open(_IsTable);
			}
		}
		else
		{
			if(UI_com.Check_Open_Interior())
			{
				Show(eUI.Popup_BigChance, (true));
				
				UI_com.Open(_IsTable);
			}
		}		
	}
	
	/// <summary>
	/// Shows and opens the big chance panel through __Open, with none of the checks above.
	/// </summary>
	public static void __Show_Popup_BigChance(bool _IsTable)
	{
		Show(eUI.Popup_BigChance, (true));
		
		C_ui_bigchance UI_com = (C_ui_bigchance)Get(eUI.Popup_BigChance);
		
		UI_com.__Open(_IsTable);
	}
	
	/// <summary>
	/// Clears the alarm panel only if it has been created.
	/// </summary>
	public static void Clear_PopUp_Alarm()
	{
		C_ui_alarmPopUp UI_com = (C_ui_alarmPopUp)Get(eUI.Sliding_Alarm);
		if(null != UI_com )
		{
			UI_com.Clear();
		}
	}

	
	/// <summary>
	/// Like Open_Gotcha and Open_Gotcha_Play below, this shows the panel and then calls its Open.
	/// </summary>
	public static void OpenDailyEvent()
	{
		Show(eUI.DailyEvent_UI, (true));
		C_ui_dailyEvent UI = (C_ui_dailyEvent)Get(eUI.DailyEvent_UI);
		UI.Open();
	}

	public static void Open_Gotcha()
	{
		Show(eUI.Gotcha, (true));
		C_ui_gotcha UI = (C_ui_gotcha)Get(eUI.Gotcha);
		UI.Open();
	}
	public static void Open_Gotcha_Play(byte _Index)
	{
		Show(eUI.GotchaPlay, 		(true));
		C_ui_gotchaPlay UI = (C_ui_gotchaPlay)Get(eUI.GotchaPlay);
		UI.Open( _Index );
	}
	
	
	/// <summary>
	/// Closes at most one panel per call and returns true if it closed one. The caller can treat
	/// false as "nothing to close".
	/// </summary>
	public static bool Close_By_Cancel()
	{
		for(int i = 0; i < m_Close_by_CancelKey.Length; i++)
		{
			if(Get_IsShowing(m_Close_by_CancelKey[i]) )
			{
				Show(m_Close_by_CancelKey[i], false);
				return true;
			}
		}
		
		return false;
	}
	
	public static void OpenRoseReward(int _ranking, int _roseCount)
	{
		// Relies on Show returning the panel, which is non-null whenever it is asked to show.
		C_ui_rewardRank	UI = (C_ui_rewardRank) Show( eUI.RoseReward, true);
        UI.Setting(_ranking, _roseCount);
        
    }
	
	public static void Open_AccountFrom(eAccountOpenFrom _type)
	{
		Util.Log("Open_AccountFrom \n _type = " + _type + "\n Last Account = " + Global.m_Last_Connected_Account);
		
		// A guest picks the account to link in the linkage popup; an account never connected gets
		// the Yes/No prompt below; a linked account sees nothing.
		if(eLCA.guest == Global.m_Last_Connected_Account) { ((C_ui_linkagePopup)Show(eUI.AccountUI, true)).Open(_type); return; }
		if(eLCA.none != Global.m_Last_Connected_Account) return;
		
		// LevelUp and BuyCandy get their own text IDs. Every other source uses the same value this
		// starts with.
		int FriendTextID = 70000780;
				
		switch(_type)
		{
		case eAccountOpenFrom.LevelUp :
			FriendTextID = 70000781;			
			break;
			
		case eAccountOpenFrom.BuyCandy :
			FriendTextID = 70000782;			
			break;
			
		default :
			FriendTextID = 70000780;			
			break;
		}
		
		// Asks Yes/No with the chosen text, and _CallBack_LogOut handles the answer.
		MsgBox.Popup(FriendTextID, ePopupStyle.YesNo, _CallBack_LogOut);
	}
	/// <summary>
	/// On Yes, both the direct link and the last connected account are set to eLCA.facebook before
	/// GameMain.OnLogOut(true) runs. Nothing happens on No or when no GameMain object is found.
	/// </summary>
	static void _CallBack_LogOut(bool _Is)
    {
        if(_Is)
        {
			GameObject	obj = GameObject.Find( "GameMain" );
	
			if( obj )
			{
				Global.m_Direct_Link = eLCA.facebook;
				Global.m_Last_Connected_Account = eLCA.facebook;
                
				GameMain main = obj.GetComponent<GameMain>();
                main.OnLogOut( true );
			}
        }
    }
	
	public static void Open_Post_Image(eTypeOfPost _type, int _value, bool _withScreenShot)
	{
		int FriendTextID = 70000798;
		
		// Any account other than eLCA.facebook returns here, before the request is stored or a
		// prompt is shown.
		if( Global.m_Last_Connected_Account == eLCA.facebook )
		{
			FriendTextID = 70000798;
		}
		else
		{
			return;
		}
				
		m_TypeOfPost = _type;		m_ValueOfPost = _value;		m_IsWithScreenShot = _withScreenShot;
		Util.Log("Open Post Image = Type =" + _type + "/ value ="+_value+"/_withScreenShot = " + _withScreenShot);
		
		string str = csvLoader.m_string_common.GetName(FriendTextID);
		MsgBox.Popup(FriendTextID, ePopupStyle.YesNo, _CallBack_Post);
	}
	
	/// <summary>
	/// On Yes, builds the message for the stored post type and posts it through the plugin call for
	/// the current account. The two message types format their template text with m_ValueOfPost.
	/// Only the Facebook calls and GP_Post_Image report back through _CallBack_Post_result, and
	/// GP_Post_Message has no result callback.
	/// </summary>
	static void _CallBack_Post(bool _Is)
    {

		if(!_Is) return;	

        string str = string.Empty;
		string link = CDefine.Get_URL_DownLoad();
		
		string strCaption 	= csvLoader.m_string_common.GetName(70000802);
		string strDesc 		= csvLoader.m_string_common.GetName(70000803);
		string strNo1if			= csvLoader.m_string_common.GetName(70000805);
	
		switch(m_TypeOfPost)
		{
		case eTypeOfPost.Level_Up :
			str = string.Format(csvLoader.m_string_common.GetName(70000794),m_ValueOfPost);
			
			if(Global.m_Last_Connected_Account == eLCA.facebook)
			{
				PhonePlugin.FB_Post_Message(str, link, strCaption,strDesc,strNo1if, _CallBack_Post_result);
			}
			else if(Global.m_Last_Connected_Account == eLCA.google)
			{
				PhonePlugin.GP_Post_Message(str);
			}
			break;
			
				case eTypeOfPost.RoseRanking_Top100 :
			str = string.Format(csvLoader.m_string_common.GetName(70000795),m_ValueOfPost);

			if(Global.m_Last_Connected_Account == eLCA.facebook)
			{
				PhonePlugin.FB_Post_Message(str, link, strCaption,strDesc,strNo1if, _CallBack_Post_result);
			}
			else if(Global.m_Last_Connected_Account == eLCA.google)
			{
				PhonePlugin.GP_Post_Message(str);
			}
			break;
			
		case eTypeOfPost.ScreenShot :

			str = csvLoader.m_string_common.GetName(70000796);
			
			if(Global.m_Last_Connected_Account == eLCA.facebook)
			{
				PhonePlugin.FB_Post_Image(str, _CallBack_Post_result, m_IsWithScreenShot);
			}
			else if(Global.m_Last_Connected_Account == eLCA.google)
			{
				PhonePlugin.GP_Post_Image(str, _CallBack_Post_result, m_IsWithScreenShot);
			}
			break;
		default :
			return;
		}
		
    }
	/// <summary>
	/// Picks the success text or the failure text by the result and shows it in the sliding alarm
	/// popup.
	/// </summary>
	static void _CallBack_Post_result(bool _Is)
    {
	Util.Log("_CallBack_Post_result  Is =" + _Is);
		string strResult = csvLoader.m_string_common.GetName(70000805);
		
		if(_Is != true)
			strResult = csvLoader.m_string_common.GetName(70000806);
		
		
		Show_PopUp_Sliding(strResult);
	}
	
}
