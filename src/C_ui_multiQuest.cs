/*
 * Runs a time-limited quest dialog with four screens: paged intro dialogue, an in-progress list of
 * up to three sub quests, a sub-quest end screen and a main-quest end screen. Open turns
 * TimeLimit_Constant_QuestMgr's numeric main quest state into a screen, while
 * StartEnd_TimeLimit_Constant_QuestState picks an end screen by matching a quest ID against the
 * main and sub IDs. Each screen is built by moving cached widgets between layers through ObjLoader
 * and filling sprites and labels from CSV records and string tables. Initialize must run first,
 * because every other method uses the widget references it caches. Button handlers send packets,
 * update the manager and call Hide.
 */
using UnityEngine;
using System;

/// <summary>
/// Derives from UiBase and overrides Initialize, Hide and Process. The other public methods are
/// either screen builders or handlers that carry the same names as scene widgets, such as
/// ui_multiQuest_bt_next and ui_multiQuest_bt_cash0.
/// </summary>
public class C_ui_multiQuest : UiBase {
	
	//변수선언 
	GameObject pmultiQuest_0_Obj = null;
	/// <summary>
	/// Together with pmultiQuest_0_Obj above, these hold the three panels found by name in
	/// Initialize: the paged intro panel, the in-progress list panel and the sub-quest end panel.
	/// Each screen builder sets the layer of all three before it fills one of them.
	/// </summary>
	GameObject pmultiQuest_1_Obj = null;
	GameObject pmultiQuest_2_Obj = null;
	
	//stepStepQuest
	GameObject pmultiQuest_2_MainEndObj = null;
	
	#region Step_Quest_UI_Object
	//Step_Quest_UI Object
	UILabel pmultiQuest_Txt_Title_Obj = null;
	/// <summary>
	/// Widgets of the intro panel. ProcessPage writes the page text into this label and the speaker
	/// sprite into the image below, and SetCharName fills the title label above.
	/// </summary>
	UILabel pmultiQuest_Txt_data_Obj = null;
	UISprite pmultiQuest_img_cha0_Obj = null;
	///////////////////////////////////////
	UISprite pmultiQuest_img_cha1_Obj = null;
	/// <summary>
	/// Widgets of the in-progress panel. StartIng_TimeLimit_Constant_QuestState fills them from the
	/// main quest record's Step_Ing fields, and SetIngCharName writes the title.
	/// </summary>
	UILabel pmultiQuest_txt_data1_Obj = null;
	UILabel pmultiQuest_txt_title1_Obj = null;
	///////////////////////////////////////	
	UnityEngine.GameObject pmultiQuest_listBg0_Obj = null;
	/// <summary>
	/// Row containers for up to three sub quests on the in-progress panel, in the order
	/// m_SubQuestID_1 to m_SubQuestID_3. Counter, reward and button widgets are looked up under
	/// them with Util.FindChild, so child names either repeat across rows or carry the row index.
	/// </summary>
	UnityEngine.GameObject pmultiQuest_listBg1_Obj = null;
	UnityEngine.GameObject pmultiQuest_listBg2_Obj = null;
	///////////////////////////////////////	
	UnityEngine.GameObject pmultiQuest_img_noList0_Obj = null;
	/// <summary>
	/// Placeholder images for the second and third rows. StartIng_TimeLimit_Constant_QuestState
	/// swaps their layer against the matching row, depending on whether that sub quest ID is zero.
	/// </summary>
	UnityEngine.GameObject pmultiQuest_img_noList1_Obj = null;	
	//전체 받는 보상
	UISprite m_ui_multiQuest_icon_totalReward0_0 = null;
	/// <summary>
	/// Icon and amount of the main quest's two rewards on the in-progress panel. Reward type 1
	/// fills the _0 pair and reward type 2 fills the _1 pair. A type of 0 puts the pair on the
	/// not-render layer.
	/// </summary>
	UILabel m_ui_multiQuest_txt_totalReward0_0 = null;
	UISprite m_ui_multiQuest_icon_totalReward0_1 = null;
	UILabel m_ui_multiQuest_txt_totalReward0_1 = null;
	//총 보상
	#endregion
	
	#region Main_Quest_UI_Ojbect
	////////////////////MainQuest_UI_Object///////////////////
	UISprite pui_multiQuest_img_cha2_Obj = null;
	/// <summary>
	/// Widgets of the sub-quest end panel, filled by StartEnd_TimeLimit_Constant_QuestState from
	/// the matched sub quest record's Step_End fields. In the main quest branch, this image and its
	/// labels are put on the not-render layer instead.
	/// </summary>
	UILabel pui_multiQuest_txt_data2_Obj = null;
	UILabel pui_multiQuest_txt_title2_Obj = null;
	//////////////////////////////////////////////////////
	
	//완료	
	UISprite pui_questEnd_img_cha_Obj = null;
	/// <summary>
	/// Widgets of the main-quest end panel. They are used only when the ended quest ID equals the
	/// main quest ID, and the title goes through SetEndCharName with IsMainQuest true.
	/// </summary>
	UILabel pui_questEnd_txt_data_Obj = null;
	UILabel pui_questEnd_txt_title_Obj = null;
	#endregion
	
	#region Quest_Reward_Object_0
	//획득 보상 0
	UISprite m_ui_multiQuest_icon_reward0_0 = null;
	/// <summary>
	/// Per-row reward icons on the in-progress panel. The first digit is the row (sub quest 1 to 3)
	/// and the second digit is the reward slot (type 1 or type 2). ableBack puts all six on the
	/// not-render layer before the rows are rebuilt.
	/// </summary>
	UISprite m_ui_multiQuest_icon_reward0_1 = null;
	
	UISprite m_ui_multiQuest_icon_reward1_0 = null;
	UISprite m_ui_multiQuest_icon_reward1_1 = null;
	
	UISprite m_ui_multiQuest_icon_reward2_0 = null;
	UISprite m_ui_multiQuest_icon_reward2_1 = null;
	
	/// <summary>
	/// Amount labels paired with the icons above by the same row and slot digits. Each shows the
	/// plain reward value, with no string-table format.
	/// </summary>
	UILabel m_ui_multiQuest_txt_reward0_0 = null;
	UILabel m_ui_multiQuest_txt_reward0_1 = null;
	UILabel m_ui_multiQuest_txt_reward1_0 = null;
	UILabel m_ui_multiQuest_txt_reward1_1 = null;
	UILabel m_ui_multiQuest_txt_reward2_0 = null;
	UILabel m_ui_multiQuest_txt_reward2_1 = null;
	#endregion
	
	#region Quest_Reward1_Object
	//획득 보상 1
	UISprite m_ui_multiQuest_icon_reward0 = null;
	/// <summary>
	/// Two reward slots of the sub-quest end panel, shared by all three sub quest branches of
	/// StartEnd_TimeLimit_Constant_QuestState. Whichever branch runs last overwrites them.
	/// </summary>
	UISprite m_ui_multiQuest_icon_reward1 = null;
	
	UILabel m_ui_multiQuest_txt_reward0 = null;
	UILabel m_ui_multiQuest_txt_reward1 = null;
	
	//MainQuest 획득 보상 1
	UISprite m_ui_quest_icon_reward0 = null;
	/// <summary>
	/// Two reward slots of the main-quest end panel. Unlike the sub-quest slots, their amount text
	/// goes through a per-type format string from the common string table.
	/// </summary>
	UISprite m_ui_quest_icon_reward1 = null;
	
	UILabel m_ui_quest_txt_reward0 = null;
	UILabel m_ui_quest_txt_reward1 = null;
	#endregion
	
	#region QuestBg_Ojbect
	//배경 이미지
	UISprite m_ui_multiQuest_img_counterBg1 = null;
	/// <summary>
	/// Counter backgrounds of the three rows, found under each row container by the same child
	/// name. Each switches between the workBg and workBg_dis sprites, depending on whether that
	/// row's sub quest state is Complete.
	/// </summary>
	UISprite m_ui_multiQuest_img_counterBg2 = null;
	UISprite m_ui_multiQuest_img_counterBg3 = null;
	
	/// <summary>
	/// Per-row labels that go on the UI layer only when that row's sub quest is Complete. Their
	/// text is assigned once in Initialize.
	/// </summary>
	UnityEngine.GameObject	m_ui_multiQuest_txt_reward0End = null;
	UnityEngine.GameObject	m_ui_multiQuest_txt_reward1End = null;
	UnityEngine.GameObject	m_ui_multiQuest_txt_reward2End = null;
	
	/// <summary>
	/// Per-row labels beside the go-shop buttons. ableBack moves them to the not-render layer, and
	/// ShowGoShop moves them back for rows with a nonzero sub quest ID.
	/// </summary>
	UnityEngine.GameObject	m_ui_multiQuest_txt_goShop0 = null;
	UnityEngine.GameObject	m_ui_multiQuest_txt_goShop1 = null;
	UnityEngine.GameObject	m_ui_multiQuest_txt_goShop2 = null;
	
	/// <summary>
	/// Per-row reward backgrounds. ableBack sets all three to the _dis sprite, and
	/// StartIng_TimeLimit_Constant_QuestState gives the active sprite back to each row that is
	/// present.
	/// </summary>
	UISprite	m_ui_multiQuest_img_rewardBg0 = null;
	UISprite	m_ui_multiQuest_img_rewardBg1 = null;
	UISprite	m_ui_multiQuest_img_rewardBg2 = null;
	#endregion
	
	/// <summary>
	/// The screen the dialog shows, None once hidden. Open compares against it to decide whether to
	/// show a screen or hide the dialog.
	/// </summary>
	public QuestState	m_QuestState = QuestState.None_TimeLimit_Constant_State;
	/// <summary>
	/// Per-row flags that make the candy handlers ui_multiQuest_bt_cash0 to 2 do nothing. They
	/// reset to false at the start of StartIng_TimeLimit_Constant_QuestState. They become true when
	/// the row's Pass_Check is not 1 or its sub quest is Complete.
	/// </summary>
	bool	m_IsComplete0 = false;
	bool	m_IsComplete1 = false;
	bool	m_IsComplete2 = false;
	
	/// <summary>
	/// Reward type codes as stored in the Reward_Type_1 and Reward_Type_2 columns, cast to int in
	/// every reward switch. A value outside 0 to 5 matches no case, so that slot keeps whatever
	/// layer, sprite and text it had before.
	/// </summary>
	enum MultiQuestRewardType
	{
		None_RewardType = 0,
		Coin_RewardType = 1,
		Candy_RewardType = 2,
		MagicPowder_RewardType = 3,
		Heart_RewardType = 4,
		Exp_RewardType = 5,
	}
	
	/// <summary>
	/// Screens this dialog can be showing. Open maps TimeLimit_Constant_QuestMgr.m_MainQuestState
	/// values 0, 1 and 2 onto the first three values in the same order. The last value is the
	/// hidden state that Hide sets.
	/// </summary>
	public enum QuestState
	{
		NotActive_TimeLimit_QuestState = 0,
		Ing_TimeLimit_Constant_State,
		End_TimeLimit_Constant_State,
		None_TimeLimit_Constant_State,
	}
	
	//공통
	//시간
	UILabel pui_multiQuest_txt_time_Obj = null;
	
	/// <summary>
	/// Index of the next intro page ProcessPage will show, starting at 0. After the last page it
	/// equals m_MaxPage, and the next ProcessPage call then finishes the intro.
	/// </summary>
	int m_Page = 0;
	/// <summary>
	/// Number of intro pages, from 1 to 6, counted by ProcessMaxPage from the first zero Step_Start
	/// string ID.
	/// </summary>
	int m_MaxPage = 0;
	/// <summary>
	/// These quest IDs are copied from TimeLimit_Constant_QuestMgr each time a screen is built, so
	/// they reflect the manager at that moment, not at Initialize.
	/// </summary>
	int m_MainQuestID = 0;
	/// <summary>
	/// Holds the ID passed to StartEnd_TimeLimit_Constant_QuestState. Both end-screen close
	/// handlers report this ID to the server and the quest manager, so that call must have set it
	/// before either close button is used.
	/// </summary>
	int	m_EndQuestID = 0;
	int	m_SubQuestID_1 = 0;
	int	m_SubQuestID_2 = 0;
	int	m_SubQuestID_3 = 0;
	
	/// <summary>
	/// String tables cached from csvLoader in Initialize: item names for speaker titles, common
	/// strings for reward and candy formats, and quest strings for dialogue and counter text.
	/// </summary>
	D_string_item	P_string_item;
	D_string_common	P_string_common;
	D_string_quest	P_string_quest;
	
	/// <summary>
	/// Last records looked up from the CSV tables: the main quest record and one list record per
	/// sub quest slot. The cash handlers read m_ID from the list records, so they depend on a
	/// record that a builder stored earlier.
	/// </summary>
	D_always_Limit_quest_attribute._Data		m_GetAlways_Limit_Quest;
	D_always_Limit_questList_attribute._Data	m_GetAlways_Limit_QuestList_1;
	D_always_Limit_questList_attribute._Data	m_GetAlways_Limit_QuestList_2;
	D_always_Limit_questList_attribute._Data	m_GetAlways_Limit_QuestList_3;
	
	/// <summary>
	/// Caches every widget reference the other methods use. GameObject.Find searches the whole
	/// scene and returns only active objects, and calling GetComponent on a null result throws
	/// NullReferenceException. So every named object must exist and be active when this runs.
	/// </summary>
	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);
		// The panels and the main end panel are found scene-wide by name. The row containers found
		// below must be cached before the counter and reward background lookups that search under
		// them.
		pmultiQuest_0_Obj = GameObject.Find("ui_multiQuest_0");
		pmultiQuest_1_Obj = GameObject.Find("ui_multiQuest_1");
		pmultiQuest_2_Obj = GameObject.Find("ui_multiQuest_2");
		
		//Step Quest End ObjLoader
		pmultiQuest_2_MainEndObj = GameObject.Find("ui_questEnd");
			
		#region Step_Quest_Object
		pmultiQuest_Txt_Title_Obj = GameObject.Find("ui_multiQuest_txt_title0").GetComponent<UILabel>();
		pmultiQuest_Txt_data_Obj = GameObject.Find("ui_multiQuest_txt_data0").GetComponent<UILabel>();
		pmultiQuest_img_cha0_Obj = GameObject.Find("ui_multiQuest_img_cha0").GetComponent<UISprite>();
		
		pmultiQuest_img_cha1_Obj = GameObject.Find("ui_multiQuest_img_cha1").GetComponent<UISprite>();
		pmultiQuest_txt_data1_Obj = GameObject.Find("ui_multiQuest_txt_data1").GetComponent<UILabel>();
		pmultiQuest_txt_title1_Obj = GameObject.Find("ui_multiQuest_txt_title1").GetComponent<UILabel>();
		
		//listbg
		pmultiQuest_listBg0_Obj = GameObject.Find("ui_multiQuest_listBg0");
		pmultiQuest_listBg1_Obj = GameObject.Find("ui_multiQuest_listBg1");
		pmultiQuest_listBg2_Obj = GameObject.Find("ui_multiQuest_listBg2");
		
		//회색 리스트 bg
		pmultiQuest_img_noList0_Obj = GameObject.Find("ui_multiQuest_img_noList0");
		pmultiQuest_img_noList1_Obj = GameObject.Find("ui_multiQuest_img_noList1");
		
		m_ui_multiQuest_icon_totalReward0_0 = GameObject.Find("ui_multiQuest_icon_totalReward0_0").GetComponent<UISprite>();
		m_ui_multiQuest_txt_totalReward0_0 = GameObject.Find("ui_multiQuest_txt_totalReward0_0").GetComponent<UILabel>();
		
		m_ui_multiQuest_icon_totalReward0_1 = GameObject.Find("ui_multiQuest_icon_totalReward0_1").GetComponent<UISprite>();
		m_ui_multiQuest_txt_totalReward0_1 = GameObject.Find("ui_multiQuest_txt_totalReward0_1").GetComponent<UILabel>();
		#endregion
		
		#region Step_Main_Quest_Object
		pui_multiQuest_img_cha2_Obj = GameObject.Find("ui_multiQuest_img_cha2").GetComponent<UISprite>();
		pui_multiQuest_txt_data2_Obj = GameObject.Find("ui_multiQuest_txt_data2").GetComponent<UILabel>();
		pui_multiQuest_txt_title2_Obj = GameObject.Find("ui_multiQuest_txt_title2").GetComponent<UILabel>();
		#endregion
		//////////////////////////////////////////////////////
		
		pui_questEnd_img_cha_Obj = GameObject.Find("ui_questEnd_img_cha").GetComponent<UISprite>();
		pui_questEnd_txt_data_Obj = GameObject.Find("ui_questEnd_txt_data").GetComponent<UILabel>();
		pui_questEnd_txt_title_Obj = GameObject.Find("ui_questEnd_txt_title").GetComponent<UILabel>();
		
		#region Quest_Reward0_Object
		//획득 보상 0
		m_ui_multiQuest_icon_reward0_0 = GameObject.Find("ui_multiQuest_icon_reward0_0").GetComponent<UISprite>();
		m_ui_multiQuest_icon_reward0_1 = GameObject.Find("ui_multiQuest_icon_reward0_1").GetComponent<UISprite>();
		
		m_ui_multiQuest_icon_reward1_0 = GameObject.Find("ui_multiQuest_icon_reward1_0").GetComponent<UISprite>();
		m_ui_multiQuest_icon_reward1_1 = GameObject.Find("ui_multiQuest_icon_reward1_1").GetComponent<UISprite>();
		
		m_ui_multiQuest_icon_reward2_0 = GameObject.Find("ui_multiQuest_icon_reward2_0").GetComponent<UISprite>();
		m_ui_multiQuest_icon_reward2_1 = GameObject.Find("ui_multiQuest_icon_reward2_1").GetComponent<UISprite>();
		
		m_ui_multiQuest_txt_reward0_0 = GameObject.Find("ui_multiQuest_txt_reward0_0").GetComponent<UILabel>();
		m_ui_multiQuest_txt_reward0_1 = GameObject.Find("ui_multiQuest_txt_reward0_1").GetComponent<UILabel>();
		m_ui_multiQuest_txt_reward1_0 = GameObject.Find("ui_multiQuest_txt_reward1_0").GetComponent<UILabel>();
		m_ui_multiQuest_txt_reward1_1 = GameObject.Find("ui_multiQuest_txt_reward1_1").GetComponent<UILabel>();
		m_ui_multiQuest_txt_reward2_0 = GameObject.Find("ui_multiQuest_txt_reward2_0").GetComponent<UILabel>();
		m_ui_multiQuest_txt_reward2_1 = GameObject.Find("ui_multiQuest_txt_reward2_1").GetComponent<UILabel>();
		#endregion
		
		#region Quest_Reward1_Object
		//획득 보상 1
		m_ui_multiQuest_icon_reward0 = GameObject.Find("ui_multiQuest_icon_reward0").GetComponent<UISprite>();
		m_ui_multiQuest_icon_reward1 = GameObject.Find("ui_multiQuest_icon_reward1").GetComponent<UISprite>();
		
		m_ui_multiQuest_txt_reward0 = GameObject.Find("ui_multiQuest_txt_reward0").GetComponent<UILabel>();
		m_ui_multiQuest_txt_reward1 = GameObject.Find("ui_multiQuest_txt_reward1").GetComponent<UILabel>();
		
		//MainQuest 획득 보상 1
		m_ui_quest_icon_reward0 = Util.FindChild(m_pGO,"ui_quest_icon_reward0").GetComponent<UISprite>();
		m_ui_quest_icon_reward1 = Util.FindChild(m_pGO,"ui_quest_icon_reward1").GetComponent<UISprite>();
		
		m_ui_quest_txt_reward0 = Util.FindChild(m_pGO,"ui_quest_txt_reward0").GetComponent<UILabel>();
		m_ui_quest_txt_reward1 = Util.FindChild(m_pGO,"ui_quest_txt_reward1").GetComponent<UILabel>();
		#endregion
		
		#region QuestBg_Object
		//배경 이미지
		m_ui_multiQuest_img_counterBg1 = Util.FindChild(pmultiQuest_listBg0_Obj, "ui_multiQuest_img_counterBg").GetComponent<UISprite>();
		m_ui_multiQuest_img_counterBg2 = Util.FindChild(pmultiQuest_listBg1_Obj, "ui_multiQuest_img_counterBg").GetComponent<UISprite>();
		m_ui_multiQuest_img_counterBg3 = Util.FindChild(pmultiQuest_listBg2_Obj, "ui_multiQuest_img_counterBg").GetComponent<UISprite>();
		
		m_ui_multiQuest_img_rewardBg0 = Util.FindChild(pmultiQuest_listBg0_Obj, "ui_multiQuest_img_rewardBg").GetComponent<UISprite>();
		m_ui_multiQuest_img_rewardBg1 = Util.FindChild(pmultiQuest_listBg1_Obj, "ui_multiQuest_img_rewardBg").GetComponent<UISprite>();
		m_ui_multiQuest_img_rewardBg2 = Util.FindChild(pmultiQuest_listBg2_Obj, "ui_multiQuest_img_rewardBg").GetComponent<UISprite>();
		
		// These are kept as plain GameObjects because later code only changes their layer.
		m_ui_multiQuest_txt_reward0End = GameObject.Find("ui_multiQuest_txt_reward0End");
		m_ui_multiQuest_txt_reward1End = GameObject.Find("ui_multiQuest_txt_reward1End");
		m_ui_multiQuest_txt_reward2End = GameObject.Find("ui_multiQuest_txt_reward2End");
		
		m_ui_multiQuest_txt_goShop0 = GameObject.Find("ui_multiQuest_txt_goShop0");
		m_ui_multiQuest_txt_goShop1 = GameObject.Find("ui_multiQuest_txt_goShop1");
		m_ui_multiQuest_txt_goShop2 = GameObject.Find("ui_multiQuest_txt_goShop2");
		#endregion
		
		// Countdown label that Process refreshes while the in-progress screen is up.
		pui_multiQuest_txt_time_Obj = GameObject.Find("ui_multiQuest_txt_time").GetComponent<UILabel>();
		
		// The tables must be cached before any builder runs, because every screen formats its text
		// through them.
		P_string_item		= csvLoader.m_string_item;
		P_string_quest		= csvLoader.m_string_quest;
		P_string_common		= csvLoader.m_string_common;
		
		// Static labels get fixed string-table IDs once, here. The three end labels share one ID,
		// and the two close labels share another.
		Initialize_text(m_pGO, "ui_multiQuest_txt_reward0End", 70000677);
		Initialize_text(m_pGO, "ui_multiQuest_txt_reward1End", 70000677);
		Initialize_text(m_pGO, "ui_multiQuest_txt_reward2End", 70000677);
		
		Initialize_text(m_pGO, "ui_multiQuest_txt_rewardTitle", 70000583);
		
		Initialize_text(m_pGO, "ui_multiQuest_txt_totalRewardTitle0", 70000679);
		
		Initialize_text(m_pGO, "ui_quest_txt_close1", 70000463);
		Initialize_text(m_pGO, "ui_quest_txt_close2", 70000463);
		Initialize_text(m_pGO, "ui_quest_txt_rewardTitle", 70000679);
	}
	
	/// <summary>
	/// Picks a screen from the manager's numeric main quest state. For states 0 and 2, a repeated
	/// Open while already on that screen hides the dialog instead, so the call acts as a toggle.
	/// State 1 rebuilds the list on every call. State 3 and other values leave m_QuestState and the
	/// panels unchanged.
	/// </summary>
	public void Open()
	{
		Util.Log("Always_Limite_Quest_Open");
		//퀘스트 메인포스 애기
		Global.Set_EnableCamScroll(false);
		// Camera scroll and zoom are disabled, and guests and the building guide hidden, before
		// any branch runs. Hide undoes all four, so every path that ends in Hide restores them.
		Global.Set_EnableCamZoom(false);
		GuestMgr.Hide_All();
		BuildingMgr.GuideShow(false);
		
		Util.Log("TimeLimit_Constant_QuestMgr.m_MainQuestState : " + TimeLimit_Constant_QuestMgr.m_MainQuestState);
		
		switch(TimeLimit_Constant_QuestMgr.m_MainQuestState)
		{
			//활성화 되기 전 - 시작하시겠습니까
			case 0:
			{
					// Example: the first Open in state 0, with m_QuestState at None, sets
					// NotActive and starts the intro. A second Open with no Hide in between finds
					// NotActive and calls Hide.
					if(m_QuestState != QuestState.NotActive_TimeLimit_QuestState)
					{
						m_QuestState = QuestState.NotActive_TimeLimit_QuestState;
						StartNotActive_TimeLimit_QuestState();
					}
				else
				{
					Hide();
				}
			}
			break;
			
			//제한시간 퀘스트 진행중
			case 1:
			{
				// There is no toggle here; the list is rebuilt from the manager's current values
				// each time.
				m_QuestState = QuestState.Ing_TimeLimit_Constant_State;
				StartIng_TimeLimit_Constant_QuestState();
			}
			break;
				
			//목표시간 종료 퀘스트
			case 2:
			{
			// On first entry this branch only records the End state and fills no panel. A second
			// call while in that state hides the dialog.
			if(m_QuestState != QuestState.End_TimeLimit_Constant_State)			
			{
				m_QuestState = QuestState.End_TimeLimit_Constant_State;
			}
			else
			{
				
				Hide();	
			}
			}
				break;
				
			case 3:			
				break;
			
			default:
				break;
		}
	}
	
	/// <summary>
	/// Locks the camera and opens the end screen for a fixed quest ID. The called method hides
	/// guests and the guide itself.
	/// </summary>
	public void TestOpen_NotActive_TimeLimit_Quest()
	{
		Global.Set_EnableCamScroll(false);
		Global.Set_EnableCamZoom(false);
		
		//포이트주는ID 메인 퀘스트 ID
		StartEnd_TimeLimit_Constant_QuestState(51000003);
	}
	
	/// <summary>
	/// Builds an end screen for EndQuestID by comparing it with the main and sub IDs freshly copied
	/// from the manager, in the order main, sub 1, sub 2, sub 3; the first match wins. If none
	/// matches, all three panels stay on the not-render layer, and only the camera lock and hiding
	/// steps take effect.
	/// </summary>
	public void StartEnd_TimeLimit_Constant_QuestState(int EndQuestID)
	{
		//퀘스트 시작
		Global.Set_EnableCamScroll(false);
		Global.Set_EnableCamZoom(false);
		GuestMgr.Hide_All();
		BuildingMgr.GuideShow(false);
		
		Util.Log("C_ui_multiQuest ==> StartEnd_TimeLimit_Constant_QuestState : " + EndQuestID);
		// The IDs are copied again here, so the branch choice uses the manager's current values
		// rather than those from an earlier screen.
		m_MainQuestID = TimeLimit_Constant_QuestMgr.m_MainQuestID;
		m_SubQuestID_1 = TimeLimit_Constant_QuestMgr.m_SubQuestID_1;
		m_SubQuestID_2 = TimeLimit_Constant_QuestMgr.m_SubQuestID_2;
		m_SubQuestID_3 = TimeLimit_Constant_QuestMgr.m_SubQuestID_3;
		Util.Log("m_MainQuestID : " + m_MainQuestID);
		Util.Log("m_SubQuestID_1  : " + m_SubQuestID_1);
		Util.Log("m_SubQuestID_2  : " + m_SubQuestID_2);
		Util.Log("m_SubQuestID_3  : " + m_SubQuestID_3);
		
		// Stored for ui_questEnd_bt_close and ui_multiQuest_bt_close1, which report it when
		// pressed.
		m_EndQuestID = EndQuestID;
	
		// All three panels go to the not-render layer first, so the branch below alone decides
		// which panel is shown.
		ObjLoader.SetLayer_Not_Render(pmultiQuest_0_Obj);
		ObjLoader.SetLayer_Not_Render(pmultiQuest_1_Obj);
		ObjLoader.SetLayer_Not_Render(pmultiQuest_2_Obj);
		
		//스텝 메인 퀘스트 ID라면
		if(m_MainQuestID == EndQuestID)
		{
			// The main end uses panel 2 as a container but puts its sub-quest pieces (reward
			// block, close button, backgrounds, speaker image and text) on the not-render layer.
			// It then raises the separate main end panel.
			ObjLoader.SetLayer_UI(pmultiQuest_2_Obj);
			ObjLoader.SetLayer_Not_Render(GameObject.Find("ui_multiQuest_2_reward"));
			ObjLoader.SetLayer_Not_Render(GameObject.Find("ui_multiQuest_bt_close1"));
			ObjLoader.SetLayer_Not_Render(GameObject.Find("ui_multiQuest_img_bg"));
			ObjLoader.SetLayer_Not_Render(GameObject.Find("ui_multiQuest_img_bg"));
			ObjLoader.SetLayer_Not_Render(GameObject.Find("ui_multiQuest_img_cha2"));
			ObjLoader.SetLayer_Not_Render(GameObject.Find("ui_multiQuest_img_txtbg"));
			ObjLoader.SetLayer_Not_Render(GameObject.Find("ui_multiQuest_txt_data2"));
			ObjLoader.SetLayer_Not_Render(GameObject.Find("ui_multiQuest_txt_title2"));
			
			ObjLoader.SetLayer_UI(pmultiQuest_2_MainEndObj);
		
			// Looked up by the main quest ID. The record's Step_End fields give the speaker sprite
			// and the string-table ID of the closing text.
			m_GetAlways_Limit_Quest = csvLoader.m_always_Limit_quest_attribute.GetData(m_MainQuestID);	
			
			// MakePixelPerfect resizes the sprite widget to the new sprite's native size, which is
			// why it follows each sprite change in this class.
			pui_questEnd_img_cha_Obj.spriteName = m_GetAlways_Limit_Quest.m_Step_End_Img;
			pui_questEnd_img_cha_Obj.MakePixelPerfect();
					
			pui_questEnd_txt_data_Obj.text = string.Format("{0}",P_string_quest.GetData(m_GetAlways_Limit_Quest.m_Step_End_String_ID).Desc);
			// The sprite name doubles as the title source: SetEndCharName parses the number before
			// the first underscore as an item string ID.
			SetEndCharName(m_GetAlways_Limit_Quest.m_Step_End_Img, true);
			
			#region //보상이 먼지 재대로 찾아 보기 
			// Type 0 puts the slot on the not-render layer. Types 1 to 5 put it on the UI layer,
			// pick the matching quest_icon sprite and format the amount through one common string
			// per type. Example: type 2 with value 30 shows quest_icon_candy and the candy-case
			// string with 30 in its first placeholder.
			switch(m_GetAlways_Limit_Quest.m_Reward_Type_1)
			{
				case (int)MultiQuestRewardType.None_RewardType:
				{
					ObjLoader.SetLayer_Not_Render(m_ui_quest_icon_reward0.gameObject);
					ObjLoader.SetLayer_Not_Render(m_ui_quest_txt_reward0.gameObject);
				}
				break;
				
				case (int)MultiQuestRewardType.Coin_RewardType:
				{					
					ObjLoader.SetLayer_UI(m_ui_quest_icon_reward0.gameObject);
					ObjLoader.SetLayer_UI(m_ui_quest_txt_reward0.gameObject);
					
					m_ui_quest_icon_reward0.spriteName = "quest_icon_gold";
					m_ui_quest_icon_reward0.MakePixelPerfect();
					m_ui_quest_txt_reward0.text = string.Format(P_string_common.GetName(70000205), m_GetAlways_Limit_Quest.m_Reward_Value_1);
				}
				break;
				
				case (int)MultiQuestRewardType.Candy_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_quest_icon_reward0.gameObject);
					ObjLoader.SetLayer_UI(m_ui_quest_txt_reward0.gameObject);
					
					m_ui_quest_icon_reward0.spriteName = "quest_icon_candy";
					m_ui_quest_icon_reward0.MakePixelPerfect();
					m_ui_quest_txt_reward0.text = string.Format(P_string_common.GetName(70000206), m_GetAlways_Limit_Quest.m_Reward_Value_1);
				}
				break;
				
				case (int)MultiQuestRewardType.MagicPowder_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_quest_icon_reward0.gameObject);
					ObjLoader.SetLayer_UI(m_ui_quest_txt_reward0.gameObject);
					
					m_ui_quest_icon_reward0.spriteName = "quest_icon_magic";
					m_ui_quest_icon_reward0.MakePixelPerfect();
					m_ui_quest_txt_reward0.text = string.Format(P_string_common.GetName(70000207), m_GetAlways_Limit_Quest.m_Reward_Value_1);
				}	
				break;
				
				case (int)MultiQuestRewardType.Heart_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_quest_icon_reward0.gameObject);
					ObjLoader.SetLayer_UI(m_ui_quest_txt_reward0.gameObject);
					
					m_ui_quest_icon_reward0.spriteName = "quest_icon_heart";
					m_ui_quest_icon_reward0.MakePixelPerfect();
					m_ui_quest_txt_reward0.text = string.Format(P_string_common.GetName(70000208), m_GetAlways_Limit_Quest.m_Reward_Value_1);
				}	
				break;
				
				case (int)MultiQuestRewardType.Exp_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_quest_icon_reward0.gameObject);
					ObjLoader.SetLayer_UI(m_ui_quest_txt_reward0.gameObject);
					
					m_ui_quest_icon_reward0.spriteName = "quest_icon_exp";
					m_ui_quest_icon_reward0.MakePixelPerfect();
					m_ui_quest_txt_reward0.text = string.Format(P_string_common.GetName(70000209), m_GetAlways_Limit_Quest.m_Reward_Value_1);
				}	
				break;	
			}
			
			// Second slot, with the same mapping as the first but reading Reward_Type_2 and
			// Reward_Value_2.
			switch(m_GetAlways_Limit_Quest.m_Reward_Type_2)
			{
				case (int)MultiQuestRewardType.None_RewardType:
				{		
					ObjLoader.SetLayer_Not_Render(m_ui_quest_icon_reward1.gameObject);
					ObjLoader.SetLayer_Not_Render(m_ui_quest_txt_reward1.gameObject);
				}	
				break;
				
				case (int)MultiQuestRewardType.Coin_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_quest_icon_reward1.gameObject);
					ObjLoader.SetLayer_UI(m_ui_quest_txt_reward1.gameObject);
					
					m_ui_quest_icon_reward1.spriteName = "quest_icon_gold";
					m_ui_quest_icon_reward1.MakePixelPerfect();
					m_ui_quest_txt_reward1.text = string.Format(P_string_common.GetName(70000205), m_GetAlways_Limit_Quest.m_Reward_Value_2);
				}	
				break;
				
				case (int)MultiQuestRewardType.Candy_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_quest_icon_reward1.gameObject);
					ObjLoader.SetLayer_UI(m_ui_quest_txt_reward1.gameObject);
					
					m_ui_quest_icon_reward1.spriteName = "quest_icon_candy";
					m_ui_quest_icon_reward1.MakePixelPerfect();
					m_ui_quest_txt_reward1.text = string.Format(P_string_common.GetName(70000206), m_GetAlways_Limit_Quest.m_Reward_Value_2);
				}	
				break;
				
				case (int)MultiQuestRewardType.MagicPowder_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_quest_icon_reward1.gameObject);
					ObjLoader.SetLayer_UI(m_ui_quest_txt_reward1.gameObject);
					
					m_ui_quest_icon_reward1.spriteName = "quest_icon_magic";
					m_ui_quest_icon_reward1.MakePixelPerfect();
					m_ui_quest_txt_reward1.text = string.Format(P_string_common.GetName(70000207), m_GetAlways_Limit_Quest.m_Reward_Value_2);
				}	
				break;
				
				case (int)MultiQuestRewardType.Heart_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_quest_icon_reward1.gameObject);
					ObjLoader.SetLayer_UI(m_ui_quest_txt_reward1.gameObject);
					
					m_ui_quest_icon_reward1.spriteName = "quest_icon_heart";
					m_ui_quest_icon_reward1.MakePixelPerfect();
					m_ui_quest_txt_reward1.text = string.Format(P_string_common.GetName(70000208), m_GetAlways_Limit_Quest.m_Reward_Value_2);						
				}	
				break;
				
				case (int)MultiQuestRewardType.Exp_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_quest_icon_reward1.gameObject);
					ObjLoader.SetLayer_UI(m_ui_quest_txt_reward1.gameObject);

					m_ui_quest_icon_reward1.spriteName = "quest_icon_exp";
					m_ui_quest_icon_reward1.MakePixelPerfect();
					m_ui_quest_txt_reward1.text = string.Format(P_string_common.GetName(70000209), m_GetAlways_Limit_Quest.m_Reward_Value_2);
				}	
				break;	
			}
			#endregion
		}
		
		//서브 퀘스트 1번에 포인트를 넣는 퀘스트
		else if(m_SubQuestID_1 == EndQuestID)
		{
			// Sub-quest ends keep panel 2's own pieces and put the main end panel on the
			// not-render layer. Their reward amounts below are bare numbers, unlike on the main
			// end.
			ObjLoader.SetLayer_UI(pmultiQuest_2_Obj);
			ObjLoader.SetLayer_Not_Render(pmultiQuest_2_MainEndObj);
			
/////////////////////////////////////////////////////////////////////
			m_GetAlways_Limit_QuestList_1 = csvLoader.m_always_Limit_questList_attribute.GetData(m_SubQuestID_1);	
			
			// The sub quest's list record, not the main record, supplies the sprite and closing
			// text. SetEndCharName with false writes the title to the sub-quest end label.
			pui_multiQuest_img_cha2_Obj.spriteName = m_GetAlways_Limit_QuestList_1.m_Step_End_Img;
			pui_multiQuest_img_cha2_Obj.MakePixelPerfect();
			
			pui_multiQuest_txt_data2_Obj.text = string.Format("{0}",P_string_quest.GetData(m_GetAlways_Limit_QuestList_1.m_Step_End_String_ID).Desc);
			SetEndCharName(m_GetAlways_Limit_QuestList_1.m_Step_End_Img, false);
	
	
			// Same type-to-sprite mapping as the main end, writing into the shared reward0 and
			// reward1 slots of panel 2.
			switch(m_GetAlways_Limit_QuestList_1.m_Reward_Type_1)
			{
				case (int)MultiQuestRewardType.None_RewardType:
				{
					ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_icon_reward0.gameObject);
					ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_txt_reward0.gameObject);
				}
				break;
				
				case (int)MultiQuestRewardType.Coin_RewardType:
				{					
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward0.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward0.gameObject);
					
					m_ui_multiQuest_icon_reward0.spriteName = "quest_icon_gold";
					m_ui_multiQuest_icon_reward0.MakePixelPerfect();
					// Sub-quest end amounts are formatted as the bare value through "{0}".
					m_ui_multiQuest_txt_reward0.text = string.Format("{0}",m_GetAlways_Limit_QuestList_1.m_Reward_Value_1);
				}
				break;
				
				case (int)MultiQuestRewardType.Candy_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward0.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward0.gameObject);
					
					m_ui_multiQuest_icon_reward0.spriteName = "quest_icon_candy";
					m_ui_multiQuest_icon_reward0.MakePixelPerfect();
					m_ui_multiQuest_txt_reward0.text = string.Format("{0}",m_GetAlways_Limit_QuestList_1.m_Reward_Value_1);
				}
				break;
				
				case (int)MultiQuestRewardType.MagicPowder_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward0.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward0.gameObject);
					
					m_ui_multiQuest_icon_reward0.spriteName = "quest_icon_magic";
					m_ui_multiQuest_icon_reward0.MakePixelPerfect();
					m_ui_multiQuest_txt_reward0.text = string.Format("{0}",m_GetAlways_Limit_QuestList_1.m_Reward_Value_1);
				}	
				break;
				
				case (int)MultiQuestRewardType.Heart_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward0.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward0.gameObject);
					
					m_ui_multiQuest_icon_reward0.spriteName = "quest_icon_heart";
					m_ui_multiQuest_icon_reward0.MakePixelPerfect();
					m_ui_multiQuest_txt_reward0.text = string.Format("{0}",m_GetAlways_Limit_QuestList_1.m_Reward_Value_1);
				}	
				break;
				
				case (int)MultiQuestRewardType.Exp_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward0.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward0.gameObject);
					
					m_ui_multiQuest_icon_reward0.spriteName = "quest_icon_exp";
					m_ui_multiQuest_icon_reward0.MakePixelPerfect();
					m_ui_multiQuest_txt_reward0.text = string.Format("{0}",m_GetAlways_Limit_QuestList_1.m_Reward_Value_1);
				}	
				break;	
			}
			
			switch(m_GetAlways_Limit_QuestList_1.m_Reward_Type_2)
			{
				case (int)MultiQuestRewardType.None_RewardType:
				{		
					ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_icon_reward1.gameObject);
					ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_txt_reward1.gameObject);
				}	
				break;
				
				case (int)MultiQuestRewardType.Coin_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward1.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward1.gameObject);
					
					m_ui_multiQuest_icon_reward1.spriteName = "quest_icon_gold";
					m_ui_multiQuest_icon_reward1.MakePixelPerfect();
					m_ui_multiQuest_txt_reward1.text = string.Format("{0}",m_GetAlways_Limit_QuestList_1.m_Reward_Value_2);
				}	
				break;
				
				case (int)MultiQuestRewardType.Candy_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward1.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward1.gameObject);
					
					m_ui_multiQuest_icon_reward1.spriteName = "quest_icon_candy";
					m_ui_multiQuest_icon_reward1.MakePixelPerfect();
					m_ui_multiQuest_txt_reward1.text = string.Format("{0}",m_GetAlways_Limit_QuestList_1.m_Reward_Value_2);
				}	
				break;
				
				case (int)MultiQuestRewardType.MagicPowder_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward1.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward1.gameObject);
					
					m_ui_multiQuest_icon_reward1.spriteName = "quest_icon_magic";
					m_ui_multiQuest_icon_reward1.MakePixelPerfect();
					m_ui_multiQuest_txt_reward1.text = string.Format("{0}",m_GetAlways_Limit_QuestList_1.m_Reward_Value_2);
				}	
				break;
				
				case (int)MultiQuestRewardType.Heart_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward1.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward1.gameObject);
					
					m_ui_multiQuest_icon_reward1.spriteName = "quest_icon_heart";
					m_ui_multiQuest_icon_reward1.MakePixelPerfect();
					m_ui_multiQuest_txt_reward1.text = string.Format("{0}",m_GetAlways_Limit_QuestList_1.m_Reward_Value_2);						
				}	
				break;
				
				case (int)MultiQuestRewardType.Exp_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward1.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward1.gameObject);

					m_ui_multiQuest_icon_reward1.spriteName = "quest_icon_exp";
					m_ui_multiQuest_icon_reward1.MakePixelPerfect();
					m_ui_multiQuest_txt_reward1.text = string.Format("{0}",m_GetAlways_Limit_QuestList_1.m_Reward_Value_2);
				}	
				break;	
			}
/////////////////////////////////////////////////////////////////////
		}
		
		//서브 퀘스트 2번에 포인트를 넣는 퀘스트
		else if(m_SubQuestID_2 == EndQuestID)
		{
			// Same as the sub 1 branch, except that it reads m_SubQuestID_2 and stores the record
			// in m_GetAlways_Limit_QuestList_2.
			ObjLoader.SetLayer_UI(pmultiQuest_2_Obj);
			ObjLoader.SetLayer_Not_Render(pmultiQuest_2_MainEndObj);
		
/////////////////////////////////////////////////////////////////////
			m_GetAlways_Limit_QuestList_2 = csvLoader.m_always_Limit_questList_attribute.GetData(m_SubQuestID_2);	
			
			pui_multiQuest_img_cha2_Obj.spriteName = m_GetAlways_Limit_QuestList_2.m_Step_End_Img;
			pui_multiQuest_img_cha2_Obj.MakePixelPerfect();
			
			pui_multiQuest_txt_data2_Obj.text = string.Format("{0}",P_string_quest.GetData(m_GetAlways_Limit_QuestList_2.m_Step_End_String_ID).Desc);
			SetEndCharName(m_GetAlways_Limit_QuestList_2.m_Step_End_Img, false);

			switch(m_GetAlways_Limit_QuestList_2.m_Reward_Type_1)
			{
				case (int)MultiQuestRewardType.None_RewardType:
				{
					ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_icon_reward0.gameObject);
					ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_txt_reward0.gameObject);
				}
				break;
				
				case (int)MultiQuestRewardType.Coin_RewardType:
				{					
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward0.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward0.gameObject);
					
					m_ui_multiQuest_icon_reward0.spriteName = "quest_icon_gold";
					m_ui_multiQuest_icon_reward0.MakePixelPerfect();
					m_ui_multiQuest_txt_reward0.text = string.Format("{0}",m_GetAlways_Limit_QuestList_2.m_Reward_Value_1);
				}
				break;
				
				case (int)MultiQuestRewardType.Candy_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward0.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward0.gameObject);
					
					m_ui_multiQuest_icon_reward0.spriteName = "quest_icon_candy";
					m_ui_multiQuest_icon_reward0.MakePixelPerfect();
					m_ui_multiQuest_txt_reward0.text = string.Format("{0}",m_GetAlways_Limit_QuestList_2.m_Reward_Value_1);
				}
				break;
				
				case (int)MultiQuestRewardType.MagicPowder_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward0.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward0.gameObject);
					
					m_ui_multiQuest_icon_reward0.spriteName = "quest_icon_magic";
					m_ui_multiQuest_icon_reward0.MakePixelPerfect();
					m_ui_multiQuest_txt_reward0.text = string.Format("{0}",m_GetAlways_Limit_QuestList_2.m_Reward_Value_1);
				}	
				break;
				
				case (int)MultiQuestRewardType.Heart_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward0.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward0.gameObject);
					
					m_ui_multiQuest_icon_reward0.spriteName = "quest_icon_heart";
					m_ui_multiQuest_icon_reward0.MakePixelPerfect();
					m_ui_multiQuest_txt_reward0.text = string.Format("{0}",m_GetAlways_Limit_QuestList_2.m_Reward_Value_1);
				}	
				break;
				
				case (int)MultiQuestRewardType.Exp_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward0.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward0.gameObject);
					
					m_ui_multiQuest_icon_reward0.spriteName = "quest_icon_exp";
					m_ui_multiQuest_icon_reward0.MakePixelPerfect();
					m_ui_multiQuest_txt_reward0.text = string.Format("{0}",m_GetAlways_Limit_QuestList_2.m_Reward_Value_1);
				}	
				break;	
			}
			
			switch(m_GetAlways_Limit_QuestList_2.m_Reward_Type_2)
			{
				case (int)MultiQuestRewardType.None_RewardType:
				{		
					ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_icon_reward1.gameObject);
					ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_txt_reward1.gameObject);
				}	
				break;
				
				case (int)MultiQuestRewardType.Coin_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward1.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward1.gameObject);
					
					m_ui_multiQuest_icon_reward1.spriteName = "quest_icon_gold";
					m_ui_multiQuest_icon_reward1.MakePixelPerfect();
					m_ui_multiQuest_txt_reward1.text = string.Format("{0}",m_GetAlways_Limit_QuestList_2.m_Reward_Value_2);
				}	
				break;
				
				case (int)MultiQuestRewardType.Candy_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward1.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward1.gameObject);
					
					m_ui_multiQuest_icon_reward1.spriteName = "quest_icon_candy";
					m_ui_multiQuest_icon_reward1.MakePixelPerfect();
					m_ui_multiQuest_txt_reward1.text = string.Format("{0}",m_GetAlways_Limit_QuestList_2.m_Reward_Value_2);
				}	
				break;
				
				case (int)MultiQuestRewardType.MagicPowder_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward1.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward1.gameObject);
					
					m_ui_multiQuest_icon_reward1.spriteName = "quest_icon_magic";
					m_ui_multiQuest_icon_reward1.MakePixelPerfect();
					m_ui_multiQuest_txt_reward1.text = string.Format("{0}",m_GetAlways_Limit_QuestList_2.m_Reward_Value_2);
				}	
				break;
				
				case (int)MultiQuestRewardType.Heart_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward1.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward1.gameObject);
					
					m_ui_multiQuest_icon_reward1.spriteName = "quest_icon_heart";
					m_ui_multiQuest_icon_reward1.MakePixelPerfect();
					m_ui_multiQuest_txt_reward1.text = string.Format("{0}",m_GetAlways_Limit_QuestList_2.m_Reward_Value_2);						
				}	
				break;
				
				case (int)MultiQuestRewardType.Exp_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward1.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward1.gameObject);

					m_ui_multiQuest_icon_reward1.spriteName = "quest_icon_exp";
					m_ui_multiQuest_icon_reward1.MakePixelPerfect();
					m_ui_multiQuest_txt_reward1.text = string.Format("{0}",m_GetAlways_Limit_QuestList_2.m_Reward_Value_2);
				}	
				break;	
			}
/////////////////////////////////////////////////////////////////////
		}
		
		//서브 퀘스트 3번에 포인트를 넣는 퀘스트
		else if(m_SubQuestID_3 == EndQuestID)
		{
			// This branch sets the two panels by explicit layer numbers through
			// ObjLoader.SetLayer, instead of the SetLayer_UI and SetLayer_Not_Render helpers the
			// other branches use. Apart from that it follows the sub 1 steps with m_SubQuestID_3.
			ObjLoader.SetLayer(pmultiQuest_2_Obj, 8);
			ObjLoader.SetLayer(pmultiQuest_2_MainEndObj, 9);
			
/////////////////////////////////////////////////////////////////////
			m_GetAlways_Limit_QuestList_3 = csvLoader.m_always_Limit_questList_attribute.GetData(m_SubQuestID_3);	
			
			pui_multiQuest_img_cha2_Obj.spriteName = m_GetAlways_Limit_QuestList_3.m_Step_End_Img;
			pui_multiQuest_img_cha2_Obj.MakePixelPerfect();
			
			pui_multiQuest_txt_data2_Obj.text = string.Format("{0}",P_string_quest.GetData(m_GetAlways_Limit_QuestList_3.m_Step_End_String_ID).Desc);
		
			
			SetEndCharName(m_GetAlways_Limit_QuestList_3.m_Step_End_Img, false);
			
			switch(m_GetAlways_Limit_QuestList_3.m_Reward_Type_1)
			{
				case (int)MultiQuestRewardType.None_RewardType:
				{
					ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_icon_reward0.gameObject);
					ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_txt_reward0.gameObject);
				}
				break;
				
				case (int)MultiQuestRewardType.Coin_RewardType:
				{					
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward0.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward0.gameObject);
					
					m_ui_multiQuest_icon_reward0.spriteName = "quest_icon_gold";
					m_ui_multiQuest_icon_reward0.MakePixelPerfect();
					m_ui_multiQuest_txt_reward0.text = string.Format("{0}",m_GetAlways_Limit_QuestList_3.m_Reward_Value_1);
				}
				break;
				
				case (int)MultiQuestRewardType.Candy_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward0.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward0.gameObject);
					
					m_ui_multiQuest_icon_reward0.spriteName = "quest_icon_candy";
					m_ui_multiQuest_icon_reward0.MakePixelPerfect();
					m_ui_multiQuest_txt_reward0.text = string.Format("{0}",m_GetAlways_Limit_QuestList_3.m_Reward_Value_1);
				}
				break;
				
				case (int)MultiQuestRewardType.MagicPowder_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward0.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward0.gameObject);
					
					m_ui_multiQuest_icon_reward0.spriteName = "quest_icon_magic";
					m_ui_multiQuest_icon_reward0.MakePixelPerfect();
					m_ui_multiQuest_txt_reward0.text = string.Format("{0}",m_GetAlways_Limit_QuestList_3.m_Reward_Value_1);
				}	
				break;
				
				case (int)MultiQuestRewardType.Heart_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward0.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward0.gameObject);
					
					m_ui_multiQuest_icon_reward0.spriteName = "quest_icon_heart";
					m_ui_multiQuest_icon_reward0.MakePixelPerfect();
					m_ui_multiQuest_txt_reward0.text = string.Format("{0}",m_GetAlways_Limit_QuestList_3.m_Reward_Value_1);
				}	
				break;
				
				case (int)MultiQuestRewardType.Exp_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward0.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward0.gameObject);
					
					m_ui_multiQuest_icon_reward0.spriteName = "quest_icon_exp";
					m_ui_multiQuest_icon_reward0.MakePixelPerfect();
					m_ui_multiQuest_txt_reward0.text = string.Format("{0}",m_GetAlways_Limit_QuestList_3.m_Reward_Value_1);
				}	
				break;	
			}
			
			switch(m_GetAlways_Limit_QuestList_3.m_Reward_Type_2)
			{
				case (int)MultiQuestRewardType.None_RewardType:
				{		
					ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_icon_reward1.gameObject);
					ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_txt_reward1.gameObject);
				}	
				break;
				
				case (int)MultiQuestRewardType.Coin_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward1.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward1.gameObject);
					
					m_ui_multiQuest_icon_reward1.spriteName = "quest_icon_gold";
					m_ui_multiQuest_icon_reward1.MakePixelPerfect();
					m_ui_multiQuest_txt_reward1.text = string.Format("{0}",m_GetAlways_Limit_QuestList_3.m_Reward_Value_2);
				}	
				break;
				
				case (int)MultiQuestRewardType.Candy_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward1.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward1.gameObject);
					
					m_ui_multiQuest_icon_reward1.spriteName = "quest_icon_candy";
					m_ui_multiQuest_icon_reward1.MakePixelPerfect();
					m_ui_multiQuest_txt_reward1.text = string.Format("{0}",m_GetAlways_Limit_QuestList_3.m_Reward_Value_2);
				}	
				break;
				
				case (int)MultiQuestRewardType.MagicPowder_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward1.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward1.gameObject);
					
					m_ui_multiQuest_icon_reward1.spriteName = "quest_icon_magic";
					m_ui_multiQuest_icon_reward1.MakePixelPerfect();
					m_ui_multiQuest_txt_reward1.text = string.Format("{0}",m_GetAlways_Limit_QuestList_3.m_Reward_Value_2);
				}	
				break;
				
				case (int)MultiQuestRewardType.Heart_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward1.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward1.gameObject);
					
					m_ui_multiQuest_icon_reward1.spriteName = "quest_icon_heart";
					m_ui_multiQuest_icon_reward1.MakePixelPerfect();
					m_ui_multiQuest_txt_reward1.text = string.Format("{0}",m_GetAlways_Limit_QuestList_3.m_Reward_Value_2);						
				}	
				break;
				
				case (int)MultiQuestRewardType.Exp_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward1.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward1.gameObject);

					m_ui_multiQuest_icon_reward1.spriteName = "quest_icon_exp";
					m_ui_multiQuest_icon_reward1.MakePixelPerfect();
					m_ui_multiQuest_txt_reward1.text = string.Format("{0}",m_GetAlways_Limit_QuestList_3.m_Reward_Value_2);
				}	
				break;	
			}
/////////////////////////////////////////////////////////////////////
			
		}
	}
	
	/// <summary>
	/// Resets all three rows of the in-progress panel to their inactive look. It gives counter,
	/// reward and button backgrounds _dis sprites and empties the candy and counter labels. It also
	/// puts every reward icon and label, go-shop label and end label on the not-render layer. Rows
	/// whose sub quest ID is zero keep this look after the rebuild.
	/// </summary>
	public void ableBack()
	{
		m_ui_multiQuest_img_counterBg1.spriteName = "quest_img_workBg_dis";
		m_ui_multiQuest_img_counterBg1.MakePixelPerfect();
		m_ui_multiQuest_img_counterBg2.spriteName = "quest_img_workBg_dis";
		m_ui_multiQuest_img_counterBg2.MakePixelPerfect();
		m_ui_multiQuest_img_counterBg3.spriteName = "quest_img_workBg_dis";
		m_ui_multiQuest_img_counterBg3.MakePixelPerfect();
		
		//dis로 돌림
		GameObject	ButtonObject_0 = Util.FindChild(pmultiQuest_listBg0_Obj, "ui_multiQuest_bt_cash0");
		// Button backgrounds are found as a child named Background under each button, the same
		// lookup that CompleteQuest and ShowGoShop use.
		UILabel multiQuest_txt_cash0 = Util.FindChild(pmultiQuest_listBg0_Obj, "ui_multiQuest_txt_cash0").GetComponent<UILabel>();
		UISprite multiQuest_bg_0 = Util.FindChild(ButtonObject_0.gameObject, "Background").GetComponent<UISprite>();
		multiQuest_bg_0.spriteName = "quest_bt_cash_dis";
		multiQuest_bg_0.MakePixelPerfect();
		multiQuest_txt_cash0.text = string.Empty;

		GameObject	ButtonObject_1 = Util.FindChild(pmultiQuest_listBg1_Obj, "ui_multiQuest_bt_cash1");
		UILabel multiQuest_txt_cash1 = Util.FindChild(pmultiQuest_listBg1_Obj, "ui_multiQuest_txt_cash1").GetComponent<UILabel>();
		UISprite multiQuest_bg_1 = Util.FindChild(ButtonObject_1.gameObject, "Background").GetComponent<UISprite>();
		multiQuest_bg_1.spriteName = "quest_bt_cash_dis";
		multiQuest_bg_1.MakePixelPerfect();
		multiQuest_txt_cash1.text = string.Empty;
		
		GameObject	ButtonObject_2 = Util.FindChild(pmultiQuest_listBg2_Obj, "ui_multiQuest_bt_cash2");
		UILabel multiQuest_txt_cash2 = Util.FindChild(pmultiQuest_listBg2_Obj, "ui_multiQuest_txt_cash2").GetComponent<UILabel>();
		UISprite multiQuest_bg_2 = Util.FindChild(ButtonObject_2.gameObject, "Background").GetComponent<UISprite>();
		multiQuest_bg_2.spriteName = "quest_bt_cash_dis";
		multiQuest_bg_2.MakePixelPerfect();
		multiQuest_txt_cash2.text = string.Empty;
		
		//dis로 돌림
		GameObject	goShop0 = Util.FindChild(pmultiQuest_listBg0_Obj, "ui_multiQuest_bt_goShop0");
		UISprite goShop_bg_0 = Util.FindChild(goShop0.gameObject, "Background").GetComponent<UISprite>();
		goShop_bg_0.spriteName = "quest_bt_goShop_dis";
		goShop_bg_0.MakePixelPerfect();
		
		GameObject	goShop1 = Util.FindChild(pmultiQuest_listBg1_Obj, "ui_multiQuest_bt_goShop1");
		UISprite goShop_bg_1 = Util.FindChild(goShop1.gameObject, "Background").GetComponent<UISprite>();
		goShop_bg_1.spriteName = "quest_bt_goShop_dis";
		goShop_bg_1.MakePixelPerfect();
		
		GameObject	goShop2 = Util.FindChild(pmultiQuest_listBg2_Obj, "ui_multiQuest_bt_goShop2");
		UISprite goShop_bg_2 = Util.FindChild(goShop2.gameObject, "Background").GetComponent<UISprite>();
		goShop_bg_2.spriteName = "quest_bt_goShop_dis";
		goShop_bg_2.MakePixelPerfect();
		
		ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_icon_reward0_0.gameObject);
		ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_icon_reward0_1.gameObject);
		ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_icon_reward1_0.gameObject);
		ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_icon_reward1_1.gameObject);
		ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_icon_reward2_0.gameObject);
		ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_icon_reward2_1.gameObject);
		
		ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_txt_reward0_0.gameObject);
		ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_txt_reward0_1.gameObject);
		ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_txt_reward1_0.gameObject);
		ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_txt_reward1_1.gameObject);
		ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_txt_reward2_0.gameObject);
		ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_txt_reward2_1.gameObject);
		
		//임의
		UILabel reward0_1 = Util.FindChild(pmultiQuest_listBg0_Obj, "ui_multiQuest_txt_counter0").GetComponent<UILabel>();
		// Counter labels are cleared here; for each present row, the builder writes them again
		// with progress text.
		UILabel reward1_1 = Util.FindChild(pmultiQuest_listBg1_Obj, "ui_multiQuest_txt_counter1").GetComponent<UILabel>();
		UILabel reward2_1 = Util.FindChild(pmultiQuest_listBg2_Obj, "ui_multiQuest_txt_counter2").GetComponent<UILabel>();
		
		reward0_1.text =  string.Empty;
		reward1_1.text =  string.Empty;
		reward2_1.text =  string.Empty;
		
		ObjLoader.SetLayer_Not_Render(	m_ui_multiQuest_txt_goShop0);
		ObjLoader.SetLayer_Not_Render(	m_ui_multiQuest_txt_goShop1);
		ObjLoader.SetLayer_Not_Render(	m_ui_multiQuest_txt_goShop2);
		
		ObjLoader.SetLayer_Not_Render(	m_ui_multiQuest_txt_reward0End);
		ObjLoader.SetLayer_Not_Render(	m_ui_multiQuest_txt_reward1End);
		ObjLoader.SetLayer_Not_Render(	m_ui_multiQuest_txt_reward2End);
		
		// All three rows use the same rewardBg0 sprite pair, whatever the row.
		m_ui_multiQuest_img_rewardBg0.spriteName = "quest_img_rewardBg0_dis";
		m_ui_multiQuest_img_rewardBg0.MakePixelPerfect();
		m_ui_multiQuest_img_rewardBg1.spriteName = "quest_img_rewardBg0_dis";
		m_ui_multiQuest_img_rewardBg1.MakePixelPerfect();
		m_ui_multiQuest_img_rewardBg2.spriteName = "quest_img_rewardBg0_dis";
		m_ui_multiQuest_img_rewardBg2.MakePixelPerfect();
	}
	
	/// <summary>
	/// Builds the in-progress screen in a fixed order: main quest text and total rewards, then
	/// ableBack, then each of the three sub quest rows whose ID is nonzero.
	/// </summary>
	public void StartIng_TimeLimit_Constant_QuestState()
	{
		Util.Log("StartNotActive_TimeLimit_QuestState()");
		// The main quest ID is read again from the manager and its record looked up before
		// anything else, because the panel text and total rewards come from that record.
		m_MainQuestID = TimeLimit_Constant_QuestMgr.m_MainQuestID;
		
		Util.Log("m_MainQuestID : " + m_MainQuestID);
		m_GetAlways_Limit_Quest = csvLoader.m_always_Limit_quest_attribute.GetData(m_MainQuestID);
		
		// Only the list panel goes to the UI layer; the intro and end panels go to the not-render
		// layer.
		ObjLoader.SetLayer_Not_Render(pmultiQuest_0_Obj);
		ObjLoader.SetLayer_UI(pmultiQuest_1_Obj);
		ObjLoader.SetLayer_Not_Render(pmultiQuest_2_Obj);
		
		// Speaker sprite and text use the record's Step_Ing fields. The title is parsed from the
		// same sprite name.
		pmultiQuest_img_cha1_Obj.spriteName = m_GetAlways_Limit_Quest.m_Step_Ing_Img;
		pmultiQuest_img_cha1_Obj.MakePixelPerfect();
		
		pmultiQuest_txt_data1_Obj.text = string.Format("{0}",P_string_quest.GetData(m_GetAlways_Limit_Quest.m_Step_Ing_String_ID).Desc);
		
		SetIngCharName(m_GetAlways_Limit_Quest.m_Step_Ing_Img);
		
		// A zero sub quest ID means that row is absent from the list.
		m_SubQuestID_1 = TimeLimit_Constant_QuestMgr.m_SubQuestID_1;
		m_SubQuestID_2 = TimeLimit_Constant_QuestMgr.m_SubQuestID_2;
		m_SubQuestID_3 = TimeLimit_Constant_QuestMgr.m_SubQuestID_3;
		
		Util.Log("m_MainQuestID : " + m_MainQuestID);
		Util.Log("m_SubQuestID_1 : " + m_SubQuestID_1);
		Util.Log("m_SubQuestID_2 : " + m_SubQuestID_2);
		Util.Log("m_SubQuestID_3 : " + m_SubQuestID_3);
		
		// ableBack must come before the row code below. Rows are only rewritten when their ID is
		// nonzero, so without this a row from an earlier build would keep its active sprites and
		// reward icons.
		ableBack();

		UIButton	btn		= null;
		UISprite 	uiSp	= null;
		UILabel		uiLb	= null;
		
		UILabel 	reward0_Count		= null;
		string		reward0_Cash_String	= string.Empty;
		
		// Flags start false for this build. Rows that cannot be paid with candy, or that are
		// already complete, set them true below. Absent rows leave them false.
		m_IsComplete0 = false;
		m_IsComplete1 = false;
		m_IsComplete2 = false;
		
		// Main quest total rewards go on the _0 and _1 pairs, with the usual type mapping and
		// plain numbers.
		switch(m_GetAlways_Limit_Quest.m_Reward_Type_1)
		{
			case (int)MultiQuestRewardType.None_RewardType:
				ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_icon_totalReward0_0.gameObject);
				ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_txt_totalReward0_0.gameObject);
				break;
			
			case (int)MultiQuestRewardType.Coin_RewardType:					
				ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_totalReward0_0.gameObject);
				ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_totalReward0_0.gameObject);
				
				m_ui_multiQuest_icon_totalReward0_0.spriteName = "quest_icon_gold";
				m_ui_multiQuest_icon_totalReward0_0.MakePixelPerfect();
				m_ui_multiQuest_txt_totalReward0_0.text = string.Format("{0}", m_GetAlways_Limit_Quest.m_Reward_Value_1);
				break;
			
			case (int)MultiQuestRewardType.Candy_RewardType:									
				ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_totalReward0_0.gameObject);
				ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_totalReward0_0.gameObject);
				
				m_ui_multiQuest_icon_totalReward0_0.spriteName = "quest_icon_candy";
				m_ui_multiQuest_icon_totalReward0_0.MakePixelPerfect();
				m_ui_multiQuest_txt_totalReward0_0.text = string.Format("{0}", m_GetAlways_Limit_Quest.m_Reward_Value_1);
				break;

			case (int)MultiQuestRewardType.MagicPowder_RewardType:
				ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_totalReward0_0.gameObject);
				ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_totalReward0_0.gameObject);
				
				m_ui_multiQuest_icon_totalReward0_0.spriteName = "quest_icon_magic";
				m_ui_multiQuest_icon_totalReward0_0.MakePixelPerfect();
				m_ui_multiQuest_txt_totalReward0_0.text = string.Format("{0}", m_GetAlways_Limit_Quest.m_Reward_Value_1);
				break;
			
			case (int)MultiQuestRewardType.Heart_RewardType:					
				ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_totalReward0_0.gameObject);
				ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_totalReward0_0.gameObject);
				
				m_ui_multiQuest_icon_totalReward0_0.spriteName = "quest_icon_heart";
				m_ui_multiQuest_icon_totalReward0_0.MakePixelPerfect();
				m_ui_multiQuest_txt_totalReward0_0.text = string.Format("{0}", m_GetAlways_Limit_Quest.m_Reward_Value_1);
				break;
			
			case (int)MultiQuestRewardType.Exp_RewardType:									
				ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_totalReward0_0.gameObject);
				ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_totalReward0_0.gameObject);
				
				m_ui_multiQuest_icon_totalReward0_0.spriteName = "quest_icon_exp";
				m_ui_multiQuest_icon_totalReward0_0.MakePixelPerfect();
				m_ui_multiQuest_txt_totalReward0_0.text = string.Format("{0}", m_GetAlways_Limit_Quest.m_Reward_Value_1);
				break;	
		}
		
		// Second total reward slot from Reward_Type_2, handled the same way.
		switch(m_GetAlways_Limit_Quest.m_Reward_Type_2)
		{
			case (int)MultiQuestRewardType.None_RewardType:
				ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_icon_totalReward0_1.gameObject);
				ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_txt_totalReward0_1.gameObject);
				break;
			
			case (int)MultiQuestRewardType.Coin_RewardType:					
				ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_totalReward0_1.gameObject);
				ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_totalReward0_1.gameObject);
				
				m_ui_multiQuest_icon_totalReward0_1.spriteName = "quest_icon_gold";
				m_ui_multiQuest_icon_totalReward0_1.MakePixelPerfect();
				m_ui_multiQuest_txt_totalReward0_1.text = string.Format("{0}", m_GetAlways_Limit_Quest.m_Reward_Value_2);
				break;
			
			case (int)MultiQuestRewardType.Candy_RewardType:					
				ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_totalReward0_1.gameObject);
				ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_totalReward0_1.gameObject);
				
				m_ui_multiQuest_icon_totalReward0_1.spriteName = "quest_icon_candy";
				m_ui_multiQuest_icon_totalReward0_1.MakePixelPerfect();
				m_ui_multiQuest_txt_totalReward0_1.text = string.Format("{0}", m_GetAlways_Limit_Quest.m_Reward_Value_2);
				break;
			
			case (int)MultiQuestRewardType.MagicPowder_RewardType:					
				ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_totalReward0_1.gameObject);
				ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_totalReward0_1.gameObject);
				
				m_ui_multiQuest_icon_totalReward0_1.spriteName = "quest_icon_magic";
				m_ui_multiQuest_icon_totalReward0_1.MakePixelPerfect();
				m_ui_multiQuest_txt_totalReward0_1.text = string.Format("{0}", m_GetAlways_Limit_Quest.m_Reward_Value_2);
				break;
			
			case (int)MultiQuestRewardType.Heart_RewardType:					
				ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_totalReward0_1.gameObject);
				ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_totalReward0_1.gameObject);
				
				m_ui_multiQuest_icon_totalReward0_1.spriteName = "quest_icon_heart";
				m_ui_multiQuest_icon_totalReward0_1.MakePixelPerfect();
				m_ui_multiQuest_txt_totalReward0_1.text = string.Format("{0}", m_GetAlways_Limit_Quest.m_Reward_Value_2);
				break;
			
			case (int)MultiQuestRewardType.Exp_RewardType:					
				ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_totalReward0_1.gameObject);
				ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_totalReward0_1.gameObject);
				
				m_ui_multiQuest_icon_totalReward0_1.spriteName = "quest_icon_exp";
				m_ui_multiQuest_icon_totalReward0_1.MakePixelPerfect();
				m_ui_multiQuest_txt_totalReward0_1.text = string.Format("{0}", m_GetAlways_Limit_Quest.m_Reward_Value_2);
				break;	
		}
		
		// Row 1 is switched on with SetActive, while rows 2 and 3 below are switched by layer
		// against a placeholder image. Row 1 has no placeholder.
		if(0 != m_SubQuestID_1)
		{
			m_GetAlways_Limit_QuestList_1 = csvLoader.m_always_Limit_questList_attribute.GetData(m_SubQuestID_1);	
			pmultiQuest_listBg0_Obj.SetActive(true);
			// ShowGoShop with false gives the go-shop button its _dis sprite, but still moves the
			// row's go-shop label to the UI layer.
			ShowGoShop(0, false);
			btn = Util.FindChild(pmultiQuest_listBg0_Obj, "ui_multiQuest_bt_cash0").GetComponent<UIButton>();
			uiLb = Util.FindChild(pmultiQuest_listBg0_Obj, "ui_multiQuest_txt_cash0").GetComponent<UILabel>();
			
			Util.Log("++++++++++m_GetAlways_Limit_QuestList_1.m_ID : " + m_GetAlways_Limit_QuestList_1.m_ID);
			Util.Log("++++++++++m_GetAlways_Limit_QuestList_1.m_Pass_Value : " + m_GetAlways_Limit_QuestList_1.m_Pass_Value);
			Util.Log("++++++++++m_GetAlways_Limit_QuestList_1.m_Reward_Type_1 : " + m_GetAlways_Limit_QuestList_1.m_Reward_Type_1);
			Util.Log("++++++++++m_GetAlways_Limit_QuestList_1.m_Reward_Value_1 : " + m_GetAlways_Limit_QuestList_1.m_Reward_Value_1);
			
			Util.Log("++++++++++m_GetAlways_Limit_QuestList_1.m_Reward_Type_2 : " + m_GetAlways_Limit_QuestList_1.m_Reward_Type_2);
			Util.Log("++++++++++m_GetAlways_Limit_QuestList_1.m_Reward_Value_2 : " + m_GetAlways_Limit_QuestList_1.m_Reward_Value_2);
			
			// Pass_Check 1 enables the candy button. Its label is common string 73000050 formatted
			// with Pass_Value; a Pass_Value of 3 fills the first placeholder with 3. Any other
			// Pass_Check leaves the _dis sprite and an empty label, and marks the row complete so
			// ui_multiQuest_bt_cash0 ignores clicks.
			if(m_GetAlways_Limit_QuestList_1.m_Pass_Check == 1) //캔디로
			{
				string	candyString = string.Format(csvLoader.m_string_common.GetName(73000050), m_GetAlways_Limit_QuestList_1.m_Pass_Value);
				uiLb.text =  candyString;
				uiSp = Util.FindChild(btn.gameObject, "Background").GetComponent<UISprite>();
				uiSp.spriteName = "quest_bt_cash";
				uiSp.MakePixelPerfect();
			}
			else //없다 비활성화
			{
				uiSp = Util.FindChild(btn.gameObject, "Background").GetComponent<UISprite>();
				uiSp.spriteName = "quest_bt_cash_dis";
				uiSp.MakePixelPerfect();
				uiLb.text = string.Empty;
				m_IsComplete0 = true;
			}
		
			//활성화
			m_ui_multiQuest_img_rewardBg0.spriteName = "quest_img_rewardBg0";
			// The reward background gets its active sprite for every present row, whether complete
			// or not.
			m_ui_multiQuest_img_rewardBg0.MakePixelPerfect();
				
			reward0_Count = Util.FindChild(pmultiQuest_listBg0_Obj, "ui_multiQuest_txt_counter0").GetComponent<UILabel>();
			
			// Counter text fills the quest string's first two placeholders with progress and
			// target. A Complete row uses Misson_Value for both, so it reads as full whatever the
			// manager's count. Otherwise the count comes from m_SubQuestCount_1; count 2 and
			// Misson_Value 5 give {0}=2 and {1}=5.
			if(TimeLimit_Constant_QuestMgr.m_SubQuestState_1 == (int)TimeLimit_Constant_QuestMgr.TimeLimit_Constant_State.Complete_TimeLimit_Constant_State)
			{
				reward0_Cash_String = string.Format(P_string_quest.GetData(m_GetAlways_Limit_QuestList_1.m_Condition_Stirng_ID).Desc, m_GetAlways_Limit_QuestList_1.m_Misson_Value, m_GetAlways_Limit_QuestList_1.m_Misson_Value);
			}
			else
			{
				reward0_Cash_String = string.Format(P_string_quest.GetData(m_GetAlways_Limit_QuestList_1.m_Condition_Stirng_ID).Desc, TimeLimit_Constant_QuestMgr.m_SubQuestCount_1, m_GetAlways_Limit_QuestList_1.m_Misson_Value);
			}
			
			//설정
			reward0_Count.text =  string.Format("{0}",reward0_Cash_String);
			
			// Row 1 reward icons: slot _0 comes from Reward_Type_1 and slot _1 from Reward_Type_2.
			// The Complete check after both switches may move them back to the not-render layer.
			switch(m_GetAlways_Limit_QuestList_1.m_Reward_Type_1)
			{
				case (int)MultiQuestRewardType.None_RewardType:
				{
					ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_icon_reward0_0.gameObject);
					ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_txt_reward0_0.gameObject);
				}
				break;
				
				case (int)MultiQuestRewardType.Coin_RewardType:
				{					
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward0_0.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward0_0.gameObject);
					
					m_ui_multiQuest_icon_reward0_0.spriteName = "quest_icon_gold";
					m_ui_multiQuest_icon_reward0_0.MakePixelPerfect();
					m_ui_multiQuest_txt_reward0_0.text = string.Format("{0}",m_GetAlways_Limit_QuestList_1.m_Reward_Value_1);
				}
				break;
				
				case (int)MultiQuestRewardType.Candy_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward0_0.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward0_0.gameObject);
					
					m_ui_multiQuest_icon_reward0_0.spriteName = "quest_icon_candy";
					m_ui_multiQuest_icon_reward0_0.MakePixelPerfect();
					m_ui_multiQuest_txt_reward0_0.text = string.Format("{0}",m_GetAlways_Limit_QuestList_1.m_Reward_Value_1);
				}
				break;
				
				case (int)MultiQuestRewardType.MagicPowder_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward0_0.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward0_0.gameObject);
					
					m_ui_multiQuest_icon_reward0_0.spriteName = "quest_icon_magic";
					m_ui_multiQuest_icon_reward0_0.MakePixelPerfect();
					m_ui_multiQuest_txt_reward0_0.text = string.Format("{0}",m_GetAlways_Limit_QuestList_1.m_Reward_Value_1);
				}	
				break;
				
				case (int)MultiQuestRewardType.Heart_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward0_0.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward0_0.gameObject);
					
					m_ui_multiQuest_icon_reward0_0.spriteName = "quest_icon_heart";
					m_ui_multiQuest_icon_reward0_0.MakePixelPerfect();
					m_ui_multiQuest_txt_reward0_0.text = string.Format("{0}",m_GetAlways_Limit_QuestList_1.m_Reward_Value_1);
				}	
				break;
				
				case (int)MultiQuestRewardType.Exp_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward0_0.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward0_0.gameObject);
					
					m_ui_multiQuest_icon_reward0_0.spriteName = "quest_icon_exp";
					m_ui_multiQuest_icon_reward0_0.MakePixelPerfect();
					m_ui_multiQuest_txt_reward0_0.text = string.Format("{0}",m_GetAlways_Limit_QuestList_1.m_Reward_Value_1);
				}	
				break;	
			}
			
			switch(m_GetAlways_Limit_QuestList_1.m_Reward_Type_2)
			{
				case (int)MultiQuestRewardType.None_RewardType:
				{		
					ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_icon_reward0_1.gameObject);
					ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_txt_reward0_1.gameObject);
				}	
				break;
				
				case (int)MultiQuestRewardType.Coin_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward0_1.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward0_1.gameObject);
					
					m_ui_multiQuest_icon_reward0_1.spriteName = "quest_icon_gold";
					m_ui_multiQuest_icon_reward0_1.MakePixelPerfect();
					m_ui_multiQuest_txt_reward0_1.text = string.Format("{0}",m_GetAlways_Limit_QuestList_1.m_Reward_Value_2);
				}	
				break;
				
				case (int)MultiQuestRewardType.Candy_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward0_1.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward0_1.gameObject);
					
					m_ui_multiQuest_icon_reward0_1.spriteName = "quest_icon_candy";
					m_ui_multiQuest_icon_reward0_1.MakePixelPerfect();
					m_ui_multiQuest_txt_reward0_1.text = string.Format("{0}",m_GetAlways_Limit_QuestList_1.m_Reward_Value_2);
				}	
				break;
				
				case (int)MultiQuestRewardType.MagicPowder_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward0_1.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward0_1.gameObject);
					
					m_ui_multiQuest_icon_reward0_1.spriteName = "quest_icon_magic";
					m_ui_multiQuest_icon_reward0_1.MakePixelPerfect();
					m_ui_multiQuest_txt_reward0_1.text = string.Format("{0}",m_GetAlways_Limit_QuestList_1.m_Reward_Value_2);
				}	
				break;
				
				case (int)MultiQuestRewardType.Heart_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward0_1.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward0_1.gameObject);
					
					m_ui_multiQuest_icon_reward0_1.spriteName = "quest_icon_heart";
					m_ui_multiQuest_icon_reward0_1.MakePixelPerfect();
					m_ui_multiQuest_txt_reward0_1.text = string.Format("{0}", m_GetAlways_Limit_QuestList_1.m_Reward_Value_2);						
				}	
				break;
				
				case (int)MultiQuestRewardType.Exp_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward0_1.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward0_1.gameObject);

					m_ui_multiQuest_icon_reward0_1.spriteName = "quest_icon_exp";
					m_ui_multiQuest_icon_reward0_1.MakePixelPerfect();
					m_ui_multiQuest_txt_reward0_1.text = string.Format("{0}", m_GetAlways_Limit_QuestList_1.m_Reward_Value_2);
				}	
				break;	
			}
			
			// A Complete row hides both reward slots just filled, greys the counter background,
			// locks the candy button through CompleteQuest and shows the end label. Otherwise the
			// counter background is active and the end label stays off.
			if(TimeLimit_Constant_QuestMgr.m_SubQuestState_1 == (int)TimeLimit_Constant_QuestMgr.TimeLimit_Constant_State.Complete_TimeLimit_Constant_State)
			{
				//////////////////////////Reward//////////////////////////////////
				ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_icon_reward0_0.gameObject);
				ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_txt_reward0_0.gameObject);
				ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_icon_reward0_1.gameObject);
				ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_txt_reward0_1.gameObject);
				m_ui_multiQuest_img_counterBg1.spriteName = "quest_img_workBg_dis";
				m_ui_multiQuest_img_counterBg1.MakePixelPerfect();
			
				CompleteQuest(0);
				ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward0End);
			}
			else
			{
				m_ui_multiQuest_img_counterBg1.spriteName = "quest_img_workBg";
				m_ui_multiQuest_img_counterBg1.MakePixelPerfect();
				ObjLoader.SetLayer_Not_Render(	m_ui_multiQuest_txt_reward0End);
			}
			//달성 카운터 존재!
			//////////////////////////Reward//////////////////////////////////
		}
		
		// Row 2 repeats the row 1 steps with its own widgets, m_SubQuestState_2 and
		// m_SubQuestCount_2. The difference is that it is shown by giving the row and its
		// placeholder opposite layer numbers.
		if(0 != m_SubQuestID_2)
		{
			m_GetAlways_Limit_QuestList_2 = csvLoader.m_always_Limit_questList_attribute.GetData(m_SubQuestID_2);	

			// The row container and its placeholder get different layer numbers. When
			// m_SubQuestID_2 is 0, the else branch instead gives the placeholder the number the
			// row would get here.
			ObjLoader.SetLayer(pmultiQuest_listBg1_Obj, 8);
			ObjLoader.SetLayer(pmultiQuest_img_noList0_Obj, 9);
			ShowGoShop(1, false);
			
			Util.Log("++++++++++m_GetAlways_Limit_QuestList_2.m_ID : " + m_GetAlways_Limit_QuestList_2.m_ID);
			Util.Log("++++++++++m_GetAlways_Limit_QuestList_2.m_Pass_Value : " + m_GetAlways_Limit_QuestList_2.m_Pass_Value);
			Util.Log("++++++++++m_GetAlways_Limit_QuestList_2.m_Reward_Type_1 : " + m_GetAlways_Limit_QuestList_2.m_Reward_Type_1);
			Util.Log("++++++++++m_GetAlways_Limit_QuestList_2.m_Reward_Value_1 : " + m_GetAlways_Limit_QuestList_2.m_Reward_Value_1);
			
			Util.Log("++++++++++m_GetAlways_Limit_QuestList_2.m_Reward_Type_2 : " + m_GetAlways_Limit_QuestList_2.m_Reward_Type_2);
			Util.Log("++++++++++m_GetAlways_Limit_QuestList_2.m_Reward_Value_2 : " + m_GetAlways_Limit_QuestList_2.m_Reward_Value_2);
			
			btn = Util.FindChild(pmultiQuest_listBg1_Obj, "ui_multiQuest_bt_cash1").GetComponent<UIButton>();
			uiLb = Util.FindChild(pmultiQuest_listBg1_Obj, "ui_multiQuest_txt_cash1").GetComponent<UILabel>();
			
			if(m_GetAlways_Limit_QuestList_2.m_Pass_Check == 1) //캔디로
			{
				// On the enabled path, row 2 also activates the candy button object. Row 1 does
				// not call SetActive on its button.
				btn.gameObject.SetActive(true);
				string	candyString = string.Format(csvLoader.m_string_common.GetName(73000050), m_GetAlways_Limit_QuestList_2.m_Pass_Value);
				uiLb.text =  candyString;
				uiSp = Util.FindChild(btn.gameObject, "Background").GetComponent<UISprite>();
				uiSp.spriteName = "quest_bt_cash";
				uiSp.MakePixelPerfect();
			}
			else //없다 비활성화 or 캔디 사용이 불가 할때
			{
				uiSp = Util.FindChild(btn.gameObject, "Background").GetComponent<UISprite>();
				uiSp.spriteName = "quest_bt_cash_dis";
				uiSp.MakePixelPerfect();
				uiLb.text = string.Empty;
				m_IsComplete1 = true;
			}
			
			//활성화
			m_ui_multiQuest_img_rewardBg1.spriteName = "quest_img_rewardBg0";
			m_ui_multiQuest_img_rewardBg1.MakePixelPerfect();
				
			reward0_Count = Util.FindChild(pmultiQuest_listBg1_Obj, "ui_multiQuest_txt_counter1").GetComponent<UILabel>();
			
			// Same progress formatting as row 1, using m_SubQuestCount_2.
			if(TimeLimit_Constant_QuestMgr.m_SubQuestState_2 == (int)TimeLimit_Constant_QuestMgr.TimeLimit_Constant_State.Complete_TimeLimit_Constant_State)
			{
				reward0_Cash_String = string.Format(P_string_quest.GetData(m_GetAlways_Limit_QuestList_2.m_Condition_Stirng_ID).Desc, m_GetAlways_Limit_QuestList_2.m_Misson_Value, m_GetAlways_Limit_QuestList_2.m_Misson_Value);
			}
			else
			{
				reward0_Cash_String = string.Format(P_string_quest.GetData(m_GetAlways_Limit_QuestList_2.m_Condition_Stirng_ID).Desc, TimeLimit_Constant_QuestMgr.m_SubQuestCount_2, m_GetAlways_Limit_QuestList_2.m_Misson_Value);
			}
			//설정
			reward0_Count.text =  string.Format("{0}",reward0_Cash_String);
			
			switch(m_GetAlways_Limit_QuestList_2.m_Reward_Type_1)
			{
				case (int)MultiQuestRewardType.None_RewardType:
				{
					ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_icon_reward1_0.gameObject);
					ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_txt_reward1_0.gameObject);
				}
				break;
				
				case (int)MultiQuestRewardType.Coin_RewardType:
				{					
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward1_0.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward1_0.gameObject);
					
					m_ui_multiQuest_icon_reward1_0.spriteName = "quest_icon_gold";
					m_ui_multiQuest_icon_reward1_0.MakePixelPerfect();
					m_ui_multiQuest_txt_reward1_0.text = string.Format("{0}",m_GetAlways_Limit_QuestList_2.m_Reward_Value_1);
				}
				break;
				
				case (int)MultiQuestRewardType.Candy_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward1_0.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward1_0.gameObject);
					
					m_ui_multiQuest_icon_reward1_0.spriteName = "quest_icon_candy";
					m_ui_multiQuest_icon_reward1_0.MakePixelPerfect();
					m_ui_multiQuest_txt_reward1_0.text = string.Format("{0}",m_GetAlways_Limit_QuestList_2.m_Reward_Value_1);
				}
				break;
				
				case (int)MultiQuestRewardType.MagicPowder_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward1_0.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward1_0.gameObject);
					
					m_ui_multiQuest_icon_reward1_0.spriteName = "quest_icon_magic";
					m_ui_multiQuest_icon_reward1_0.MakePixelPerfect();
					m_ui_multiQuest_txt_reward1_0.text = string.Format("{0}",m_GetAlways_Limit_QuestList_2.m_Reward_Value_1);
				}	
				break;
				
				case (int)MultiQuestRewardType.Heart_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward1_0.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward1_0.gameObject);
					
					m_ui_multiQuest_icon_reward1_0.spriteName = "quest_icon_heart";
					m_ui_multiQuest_icon_reward1_0.MakePixelPerfect();
					m_ui_multiQuest_txt_reward1_0.text = string.Format("{0}",m_GetAlways_Limit_QuestList_2.m_Reward_Value_1);
				}	
				break;
				
				case (int)MultiQuestRewardType.Exp_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward1_0.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward1_0.gameObject);
					
					m_ui_multiQuest_icon_reward1_0.spriteName = "quest_icon_exp";
					m_ui_multiQuest_icon_reward1_0.MakePixelPerfect();
					m_ui_multiQuest_txt_reward1_0.text = string.Format("{0}",m_GetAlways_Limit_QuestList_2.m_Reward_Value_1);
				}	
				break;	
			}
			
			switch(m_GetAlways_Limit_QuestList_2.m_Reward_Type_2)
			{
				case (int)MultiQuestRewardType.None_RewardType:
				{		
					ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_icon_reward1_1.gameObject);
					ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_txt_reward1_1.gameObject);
				}	
				break;
				
				case (int)MultiQuestRewardType.Coin_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward1_1.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward1_1.gameObject);
					
					m_ui_multiQuest_icon_reward1_1.spriteName = "quest_icon_gold";
					m_ui_multiQuest_icon_reward1_1.MakePixelPerfect();
					m_ui_multiQuest_txt_reward1_1.text = string.Format("{0}",m_GetAlways_Limit_QuestList_2.m_Reward_Value_2);
				}	
				break;
				
				case (int)MultiQuestRewardType.Candy_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward1_1.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward1_1.gameObject);
					
					m_ui_multiQuest_icon_reward1_1.spriteName = "quest_icon_candy";
					m_ui_multiQuest_icon_reward1_1.MakePixelPerfect();
					m_ui_multiQuest_txt_reward1_1.text = string.Format("{0}",m_GetAlways_Limit_QuestList_2.m_Reward_Value_2);
				}	
				break;
				
				case (int)MultiQuestRewardType.MagicPowder_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward1_1.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward1_1.gameObject);
					
					m_ui_multiQuest_icon_reward1_1.spriteName = "quest_icon_magic";
					m_ui_multiQuest_icon_reward1_1.MakePixelPerfect();
					m_ui_multiQuest_txt_reward1_1.text = string.Format("{0}",m_GetAlways_Limit_QuestList_2.m_Reward_Value_2);
				}	
				break;
				
				case (int)MultiQuestRewardType.Heart_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward1_1.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward1_1.gameObject);
					
					m_ui_multiQuest_icon_reward1_1.spriteName = "quest_icon_heart";
					m_ui_multiQuest_icon_reward1_1.MakePixelPerfect();
					m_ui_multiQuest_txt_reward1_1.text = string.Format("{0}", m_GetAlways_Limit_QuestList_2.m_Reward_Value_2);						
				}	
				break;
				
				case (int)MultiQuestRewardType.Exp_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward1_1.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward1_1.gameObject);

					m_ui_multiQuest_icon_reward1_1.spriteName = "quest_icon_exp";
					m_ui_multiQuest_icon_reward1_1.MakePixelPerfect();
					m_ui_multiQuest_txt_reward1_1.text = string.Format("{0}", m_GetAlways_Limit_QuestList_2.m_Reward_Value_2);
				}	
				break;	
			}
			
			if(TimeLimit_Constant_QuestMgr.m_SubQuestState_2 == (int)TimeLimit_Constant_QuestMgr.TimeLimit_Constant_State.Complete_TimeLimit_Constant_State)
			{
				ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_icon_reward1_0.gameObject);
				ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_txt_reward1_0.gameObject);
				ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_icon_reward1_1.gameObject);
				ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_txt_reward1_1.gameObject);
				m_ui_multiQuest_img_counterBg2.spriteName = "quest_img_workBg_dis";
				m_ui_multiQuest_img_counterBg2.MakePixelPerfect();
			
				ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward1End);
				// Here the end label is raised before CompleteQuest, the reverse of row 1. The two
				// steps touch different widgets, so the order has no effect.
				CompleteQuest(1);
			}
			else
			{
				m_ui_multiQuest_img_counterBg2.spriteName = "quest_img_workBg";
				m_ui_multiQuest_img_counterBg2.MakePixelPerfect();
				ObjLoader.SetLayer_Not_Render(	m_ui_multiQuest_txt_reward1End);
			}
			//달성 카운터 존재!
		}
		else
		{
			// For an absent row 2, only the placeholder's layer is set here.
			ObjLoader.SetLayer(pmultiQuest_img_noList0_Obj, 8);
		}
		
		// Row 3 repeats the row 2 steps with m_SubQuestID_3, listBg2, noList1 and the _2 widgets.
		if(0 != m_SubQuestID_3)
		{
			m_GetAlways_Limit_QuestList_3 = csvLoader.m_always_Limit_questList_attribute.GetData(m_SubQuestID_3);	

			ObjLoader.SetLayer(pmultiQuest_listBg2_Obj, 8);
			ObjLoader.SetLayer(pmultiQuest_img_noList1_Obj, 9);
			ShowGoShop(2, false);
			
			Util.Log("++++++++++m_GetAlways_Limit_QuestList_3.m_ID : " + m_GetAlways_Limit_QuestList_3.m_ID);
			Util.Log("++++++++++m_GetAlways_Limit_QuestList_3.m_Pass_Value : " + m_GetAlways_Limit_QuestList_3.m_Pass_Value);
			Util.Log("++++++++++m_GetAlways_Limit_QuestList_3.m_Reward_Type_1 : " + m_GetAlways_Limit_QuestList_3.m_Reward_Type_1);
			Util.Log("++++++++++m_GetAlways_Limit_QuestList_3.m_Reward_Value_1 : " + m_GetAlways_Limit_QuestList_3.m_Reward_Value_1);
			
			Util.Log("++++++++++m_GetAlways_Limit_QuestList_3.m_Reward_Type_2 : " + m_GetAlways_Limit_QuestList_3.m_Reward_Type_2);
			Util.Log("++++++++++m_GetAlways_Limit_QuestList_3.m_Reward_Value_2 : " + m_GetAlways_Limit_QuestList_3.m_Reward_Value_2);
			
			btn = Util.FindChild(pmultiQuest_listBg2_Obj, "ui_multiQuest_bt_cash2").GetComponent<UIButton>();
			uiLb = Util.FindChild(pmultiQuest_listBg2_Obj, "ui_multiQuest_txt_cash2").GetComponent<UILabel>();
			
			if(m_GetAlways_Limit_QuestList_3.m_Pass_Check == 1) //캔디로
			{
				btn.gameObject.SetActive(true);
				string	candyString = string.Format(csvLoader.m_string_common.GetName(73000050), m_GetAlways_Limit_QuestList_3.m_Pass_Value);
				uiLb.text =  candyString;
				uiSp = Util.FindChild(btn.gameObject, "Background").GetComponent<UISprite>();
				uiSp.spriteName = "quest_bt_cash";
				uiSp.MakePixelPerfect();
			}
			else //없다 비활성화 or 캔디 사용이 불가 할때
			{
				uiSp = Util.FindChild(btn.gameObject, "Background").GetComponent<UISprite>();
				uiSp.spriteName = "quest_bt_cash_dis";
				uiSp.MakePixelPerfect();
				uiLb.text = string.Empty;
				m_IsComplete2 = true;
			}
			
			
			//활성화
			m_ui_multiQuest_img_rewardBg2.spriteName = "quest_img_rewardBg0";
			m_ui_multiQuest_img_rewardBg2.MakePixelPerfect();
				
			reward0_Count = Util.FindChild(pmultiQuest_listBg2_Obj, "ui_multiQuest_txt_counter2").GetComponent<UILabel>();
			
			// Row 3 progress uses m_SubQuestCount_3 unless the row is Complete.
			if(TimeLimit_Constant_QuestMgr.m_SubQuestState_3 == (int)TimeLimit_Constant_QuestMgr.TimeLimit_Constant_State.Complete_TimeLimit_Constant_State)
			{
				reward0_Cash_String = string.Format(P_string_quest.GetData(m_GetAlways_Limit_QuestList_3.m_Condition_Stirng_ID).Desc, m_GetAlways_Limit_QuestList_3.m_Misson_Value, m_GetAlways_Limit_QuestList_3.m_Misson_Value);
			}
			else
			{
				reward0_Cash_String = string.Format(P_string_quest.GetData(m_GetAlways_Limit_QuestList_3.m_Condition_Stirng_ID).Desc, TimeLimit_Constant_QuestMgr.m_SubQuestCount_3, m_GetAlways_Limit_QuestList_3.m_Misson_Value);
			}
			
			//설정
			reward0_Count.text =  string.Format("{0}",reward0_Cash_String);
			
			switch(m_GetAlways_Limit_QuestList_3.m_Reward_Type_1)
			{
				case (int)MultiQuestRewardType.None_RewardType:
				{
					ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_icon_reward2_0.gameObject);
					ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_txt_reward2_0.gameObject);
				}
				break;
				
				case (int)MultiQuestRewardType.Coin_RewardType:
				{					
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward2_0.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward2_0.gameObject);
					
					m_ui_multiQuest_icon_reward2_0.spriteName = "quest_icon_gold";
					m_ui_multiQuest_icon_reward2_0.MakePixelPerfect();
					m_ui_multiQuest_txt_reward2_0.text = string.Format("{0}",m_GetAlways_Limit_QuestList_3.m_Reward_Value_1);
				}
				break;
				
				case (int)MultiQuestRewardType.Candy_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward2_0.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward2_0.gameObject);
					
					m_ui_multiQuest_icon_reward2_0.spriteName = "quest_icon_candy";
					m_ui_multiQuest_icon_reward2_0.MakePixelPerfect();
					m_ui_multiQuest_txt_reward2_0.text = string.Format("{0}",m_GetAlways_Limit_QuestList_3.m_Reward_Value_1);
				}
				break;
				
				case (int)MultiQuestRewardType.MagicPowder_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward2_0.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward2_0.gameObject);
					
					m_ui_multiQuest_icon_reward2_0.spriteName = "quest_icon_magic";
					m_ui_multiQuest_icon_reward2_0.MakePixelPerfect();
					m_ui_multiQuest_txt_reward2_0.text = string.Format("{0}",m_GetAlways_Limit_QuestList_3.m_Reward_Value_1);
				}	
				break;
				
				case (int)MultiQuestRewardType.Heart_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward2_0.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward2_0.gameObject);
					
					m_ui_multiQuest_icon_reward2_0.spriteName = "quest_icon_heart";
					m_ui_multiQuest_icon_reward2_0.MakePixelPerfect();
					m_ui_multiQuest_txt_reward2_0.text = string.Format("{0}",m_GetAlways_Limit_QuestList_3.m_Reward_Value_1);
				}	
				break;
				
				case (int)MultiQuestRewardType.Exp_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward2_0.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward2_0.gameObject);
					
					m_ui_multiQuest_icon_reward2_0.spriteName = "quest_icon_exp";
					m_ui_multiQuest_icon_reward2_0.MakePixelPerfect();
					m_ui_multiQuest_txt_reward2_0.text = string.Format("{0}",m_GetAlways_Limit_QuestList_3.m_Reward_Value_1);
				}	
				break;	
			}
			
			switch(m_GetAlways_Limit_QuestList_3.m_Reward_Type_2)
			{
				case (int)MultiQuestRewardType.None_RewardType:
				{		
					ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_icon_reward2_1.gameObject);
					ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_txt_reward2_1.gameObject);
				}	
				break;
				
				case (int)MultiQuestRewardType.Coin_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward2_1.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward2_1.gameObject);
					
					m_ui_multiQuest_icon_reward2_1.spriteName = "quest_icon_gold";
					m_ui_multiQuest_icon_reward2_1.MakePixelPerfect();
					m_ui_multiQuest_txt_reward2_1.text = string.Format("{0}",m_GetAlways_Limit_QuestList_3.m_Reward_Value_2);
				}	
				break;
				
				case (int)MultiQuestRewardType.Candy_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward2_1.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward2_1.gameObject);
					
					m_ui_multiQuest_icon_reward2_1.spriteName = "quest_icon_candy";
					m_ui_multiQuest_icon_reward2_1.MakePixelPerfect();
					m_ui_multiQuest_txt_reward2_1.text = string.Format("{0}",m_GetAlways_Limit_QuestList_3.m_Reward_Value_2);
				}	
				break;
				
				case (int)MultiQuestRewardType.MagicPowder_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward2_1.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward2_1.gameObject);
					
					m_ui_multiQuest_icon_reward2_1.spriteName = "quest_icon_magic";
					m_ui_multiQuest_icon_reward2_1.MakePixelPerfect();
					m_ui_multiQuest_txt_reward2_1.text = string.Format("{0}",m_GetAlways_Limit_QuestList_3.m_Reward_Value_2);
				}	
				break;
				
				case (int)MultiQuestRewardType.Heart_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward2_1.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward2_1.gameObject);
					
					m_ui_multiQuest_icon_reward2_1.spriteName = "quest_icon_heart";
					m_ui_multiQuest_icon_reward2_1.MakePixelPerfect();
					m_ui_multiQuest_txt_reward2_1.text = string.Format("{0}", m_GetAlways_Limit_QuestList_3.m_Reward_Value_2);						
				}	
				break;
				
				case (int)MultiQuestRewardType.Exp_RewardType:
				{
					ObjLoader.SetLayer_UI(m_ui_multiQuest_icon_reward2_1.gameObject);
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward2_1.gameObject);

					m_ui_multiQuest_icon_reward2_1.spriteName = "quest_icon_exp";
					m_ui_multiQuest_icon_reward2_1.MakePixelPerfect();
					m_ui_multiQuest_txt_reward2_1.text = string.Format("{0}", m_GetAlways_Limit_QuestList_3.m_Reward_Value_2);
				}	
				break;	
			}
				
			// Completion check for row 3, with the same effect as for rows 1 and 2.
			if(TimeLimit_Constant_QuestMgr.m_SubQuestState_3 == (int)TimeLimit_Constant_QuestMgr.TimeLimit_Constant_State.Complete_TimeLimit_Constant_State)
			{
				ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_icon_reward2_0.gameObject);
				ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_txt_reward2_0.gameObject);
				ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_icon_reward2_1.gameObject);
				ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_txt_reward2_1.gameObject);
				m_ui_multiQuest_img_counterBg3.spriteName = "quest_img_workBg_dis";
				m_ui_multiQuest_img_counterBg3.MakePixelPerfect();
				
				ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_reward2End);
				CompleteQuest(2);
			}
			else
			{
				m_ui_multiQuest_img_counterBg3.spriteName = "quest_img_workBg";
				m_ui_multiQuest_img_counterBg3.MakePixelPerfect();
				ObjLoader.SetLayer_Not_Render(m_ui_multiQuest_txt_reward2End);
			}
			//달성 카운터 존재!
		}
		else
		{
			ObjLoader.SetLayer(pmultiQuest_img_noList1_Obj, 8);
		}
	}
	
	/// <summary>
	/// Starts the intro. It sets the panel layers by number, counts pages from the main quest
	/// record and shows page 0 at once, so m_Page is 1 when the first page appears. Open calls it
	/// only when switching into the NotActive state.
	/// </summary>
	public void StartNotActive_TimeLimit_QuestState()
	{
		//퀘스트 시작
		Util.Log("StartNotActive_TimeLimit_QuestState()");
		
		ObjLoader.SetLayer(pmultiQuest_0_Obj, 8);
		ObjLoader.SetLayer(pmultiQuest_1_Obj, 9);
		ObjLoader.SetLayer(pmultiQuest_2_Obj, 9);

		// ProcessMaxPage must run before ProcessPage, because it also loads
		// m_GetAlways_Limit_Quest, the record every page reads.
		ProcessMaxPage();
		
		m_Page = 0;
		ProcessPage();
	}
	
	/// <summary>
	/// Each call shows the page at m_Page; the call after the last page finishes the intro.
	/// </summary>
	public void ui_multiQuest_bt_next()
	{
		Util.Log("Event ui_multiQuest_bt_next");
		ProcessPage();
	}
	
	/// <summary>
	/// Counts intro pages by finding the first Step_Start string ID from 02 to 06 that is 0; page
	/// 01 always counts. Example: nonzero 01 to 03 with zero 04 gives m_MaxPage 3. A zero in 02
	/// gives 1 even when later IDs are nonzero, because the checks stop at the first zero. It also
	/// reloads m_MainQuestID and the main record.
	/// </summary>
	public void ProcessMaxPage()
	{
		m_MainQuestID = TimeLimit_Constant_QuestMgr.m_MainQuestID;
		m_GetAlways_Limit_Quest = csvLoader.m_always_Limit_quest_attribute.GetData(m_MainQuestID);
		Util.Log("m_MainQuestID : " + m_MainQuestID);
		Util.Log("m_GetAlways_Limit_Quest : " + m_GetAlways_Limit_Quest);
		 
		if(m_GetAlways_Limit_Quest.m_Step_Start_String_ID_02 == 0)
		{
			m_MaxPage = 1;
			Util.Log("ProcessMaxPage : " + m_MaxPage);
		}
		else if(m_GetAlways_Limit_Quest.m_Step_Start_String_ID_03 == 0)
		{
			m_MaxPage = 2;
			Util.Log("ProcessMaxPage : " + m_MaxPage);
		}
		else if(m_GetAlways_Limit_Quest.m_Step_Start_String_ID_04 == 0)
		{
			m_MaxPage = 3;
			Util.Log("ProcessMaxPage : " + m_MaxPage);
		}
		else if(m_GetAlways_Limit_Quest.m_Step_Start_String_ID_05 == 0)
		{
			m_MaxPage = 4;
			Util.Log("ProcessMaxPage : " + m_MaxPage);
		}
		else
		{
			Util.Log("m_Step_Start_String_ID_06 : " + m_GetAlways_Limit_Quest.m_Step_Start_String_ID_06);
			// Reached only when 02 to 05 are all nonzero; 06 decides between 5 and 6 pages.
			if(m_GetAlways_Limit_Quest.m_Step_Start_String_ID_06 == 0)
			{
				m_MaxPage = 5;
				Util.Log("ProcessMaxPage : " + m_MaxPage);
			}
			else
			{
				m_MaxPage = 6;
				Util.Log("ProcessMaxPage : " + m_MaxPage);
			}
		}
	}
	
	/// <summary>
	/// Shows intro page m_Page and advances it, or finishes once m_Page has reached m_MaxPage.
	/// Trace with m_MaxPage 3: StartNotActive_TimeLimit_QuestState shows page 0 and m_Page becomes
	/// 1. Two clicks show pages 1 and 2, leaving m_Page at 3. The third click finishes.
	/// </summary>
	public void ProcessPage()
	{
		Util.Log("ProcessPage() : Page : " + m_Page);
		//마지막 페이지라면
		if(m_MaxPage <= m_Page)
		{
			// Finishing changes guest quest 20000010 to the progress state and reports the main
			// quest ID through Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE. It then hides, which also
			// resets m_QuestState to None.
			GuestMgr.ChangeQuest(20000010, QuestData.HaveQuestState.HaveQuest_Progress_State);
			//서버에 퀘스트 상태  활성화 됬다고 던짐
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(1, m_MainQuestID , 1);
			//완료
			Hide();
		}
		else
		{
			// Each page uses the matching numbered Step_Start image and string ID. m_Page can only
			// be 0 to 5 here, because m_MaxPage is at most 6.
			switch(m_Page)
			{
				case 0:
					SetCharName(m_GetAlways_Limit_Quest.m_Step_Start_Img_01);
					pmultiQuest_Txt_data_Obj.text = string.Format("{0}",P_string_quest.GetData(m_GetAlways_Limit_Quest.m_Step_Start_String_ID_01).Desc);
					pmultiQuest_img_cha0_Obj.spriteName = m_GetAlways_Limit_Quest.m_Step_Start_Img_01;
					pmultiQuest_img_cha0_Obj.MakePixelPerfect();
					break;
				
				case 1:
					SetCharName(m_GetAlways_Limit_Quest.m_Step_Start_Img_02);
					pmultiQuest_Txt_data_Obj.text = string.Format("{0}",P_string_quest.GetData(m_GetAlways_Limit_Quest.m_Step_Start_String_ID_02).Desc);
					pmultiQuest_img_cha0_Obj.spriteName = m_GetAlways_Limit_Quest.m_Step_Start_Img_02;
					pmultiQuest_img_cha0_Obj.MakePixelPerfect();
					break;
				
				case 2:
					SetCharName(m_GetAlways_Limit_Quest.m_Step_Start_Img_03);
					pmultiQuest_Txt_data_Obj.text = string.Format("{0}",P_string_quest.GetData(m_GetAlways_Limit_Quest.m_Step_Start_String_ID_03).Desc);
					pmultiQuest_img_cha0_Obj.spriteName = m_GetAlways_Limit_Quest.m_Step_Start_Img_03;
					pmultiQuest_img_cha0_Obj.MakePixelPerfect();
					break;
				
				case 3:
					SetCharName(m_GetAlways_Limit_Quest.m_Step_Start_Img_04);
					pmultiQuest_Txt_data_Obj.text = string.Format("{0}",P_string_quest.GetData(m_GetAlways_Limit_Quest.m_Step_Start_String_ID_04).Desc);
					pmultiQuest_img_cha0_Obj.spriteName = m_GetAlways_Limit_Quest.m_Step_Start_Img_04;
					pmultiQuest_img_cha0_Obj.MakePixelPerfect();
					break;
				
				case 4:
					SetCharName(m_GetAlways_Limit_Quest.m_Step_Start_Img_05);
					pmultiQuest_Txt_data_Obj.text = string.Format("{0}",P_string_quest.GetData(m_GetAlways_Limit_Quest.m_Step_Start_String_ID_05).Desc);
					pmultiQuest_img_cha0_Obj.spriteName = m_GetAlways_Limit_Quest.m_Step_Start_Img_05;
					pmultiQuest_img_cha0_Obj.MakePixelPerfect();
					break;
					
				case 5:
					SetCharName(m_GetAlways_Limit_Quest.m_Step_Start_Img_06);
					pmultiQuest_Txt_data_Obj.text = string.Format("{0}",P_string_quest.GetData(m_GetAlways_Limit_Quest.m_Step_Start_String_ID_06).Desc);
					pmultiQuest_img_cha0_Obj.spriteName = m_GetAlways_Limit_Quest.m_Step_Start_Img_06;
					pmultiQuest_img_cha0_Obj.MakePixelPerfect();
					break;				
			}
			
			// Incremented after the page is drawn, so m_Page counts the pages shown so far.
			m_Page++;
		}
	}
	
	//보이기
	public void SetEndCharName(string CharID, bool IsMainQuest)
	{
		#region Title String
		// The title is the item string whose ID is the part of the sprite name before the first
		// underscore. Example: a sprite named 1234_happy splits into 1234 and happy, and item
		// 1234's name becomes the title.
		string	myString = CharID;
		
		// int.Parse throws FormatException if that first part is not an integer. A name with no
		// underscore is parsed whole.
		string[] words = myString.Split('_');
		
		// IsMainQuest picks the main end panel's title label or the sub-quest end panel's title
		// label.
		if(IsMainQuest)
			pui_questEnd_txt_title_Obj.text = string.Format("{0}",P_string_item.GetName(int.Parse(words[0])));
		else
			pui_multiQuest_txt_title2_Obj.text = string.Format("{0}",P_string_item.GetName(int.Parse(words[0])));
		
		Util.Log("SetIngCharName : " + words[0]);
		#endregion
	}
	
	//보이기
	public void SetIngCharName(string CharID)
	{
		#region Title String
		// Same parsing as SetEndCharName, writing the in-progress panel's title.
		string	myString = CharID;
		
		string[] words = myString.Split('_');
		
		pmultiQuest_txt_title1_Obj.text = string.Format("{0}",P_string_item.GetName(int.Parse(words[0])));
		
		Util.Log("SetIngCharName : " + words[0]);
		#endregion
	}
	
	public void SetCharName(string CharID)
	{
		#region Title String
		string	myString = CharID;
		
		// Same parsing again, writing the intro panel's title for the current page.
		string[] words = myString.Split('_');
		Util.Log("SetCharName : " + words[0]);
		pmultiQuest_Txt_Title_Obj.text = string.Format("{0}",P_string_item.GetName(int.Parse(words[0])));
		#endregion
	}
	
	/// <summary>
	/// Closes through the base class, then resets m_QuestState to None, so the next Open in state 0
	/// or 2 builds a screen instead of hiding. It also undoes the camera lock and the guest and
	/// guide hiding done when a screen opened.
	/// </summary>
	public override void Hide()
	{
		Util.Log("Hide() ");
		base.Hide();
		m_QuestState = QuestState.None_TimeLimit_Constant_State;
		
		Global.Set_EnableCamScroll(true);
		Global.Set_EnableCamZoom(true);
		GuestMgr.Show_All_By_Zoom();
		BuildingMgr.GuideShow(true);
	}
	
	/// <summary>
	/// Intro close: hides without sending any packet. The next Open in state 0 restarts the intro
	/// from page 0.
	/// </summary>
	public void ui_multiQuest_bt_close0()
	{
		Util.Log("ui_multiQuest_bt_close0");
		Hide();
	}

	//아직 퀘스트를 안땟으므로 
	public void ShowGoShop(int Index, bool ShowFlag)
	{
		// For row Index (0 to 2) with a nonzero sub quest ID, sets the go-shop button sprite to
		// enabled or _dis by ShowFlag and raises that row's go-shop label. Any other Index does
		// nothing. Every call in this class passes false.
		switch(Index)
		{
			case 0:
				if(m_SubQuestID_1 !=  0)
				{
					UIButton goShop = Util.FindChild(pmultiQuest_listBg0_Obj, "ui_multiQuest_bt_goShop0").GetComponent<UIButton>();
					UISprite sp = Util.FindChild(goShop.gameObject, "Background").GetComponent<UISprite>();
					
					if(ShowFlag)
						sp.spriteName = "quest_bt_goShop";
					else
						sp.spriteName = "quest_bt_goShop_dis";
					
					sp.MakePixelPerfect();
					
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_goShop0);
				}
				break;
			
			case 1:
				if(m_SubQuestID_2 !=  0)
				{
					UIButton goShop = Util.FindChild(pmultiQuest_listBg1_Obj, "ui_multiQuest_bt_goShop1").GetComponent<UIButton>();
					UISprite sp = Util.FindChild(goShop.gameObject, "Background").GetComponent<UISprite>();
					
					if(ShowFlag)
						sp.spriteName = "quest_bt_goShop";
					else
						sp.spriteName = "quest_bt_goShop_dis";
					
					sp.MakePixelPerfect();
					
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_goShop1);
				}
				break;	
				
			case 2:
				if(m_SubQuestID_3 !=  0)
				{
					UIButton goShop = Util.FindChild(pmultiQuest_listBg2_Obj, "ui_multiQuest_bt_goShop2").GetComponent<UIButton>();
					UISprite sp = Util.FindChild(goShop.gameObject, "Background").GetComponent<UISprite>();
					
					if(ShowFlag)
						sp.spriteName = "quest_bt_goShop";
					else
						sp.spriteName = "quest_bt_goShop_dis";
					
					sp.MakePixelPerfect();
					
					ObjLoader.SetLayer_UI(m_ui_multiQuest_txt_goShop2);
				}
				break;	
		}
	}
	
	/// <summary>
	/// Locks row Index (0 to 2). It sets the row's complete flag, gives the candy button the _dis
	/// sprite and resets the go-shop button through ShowGoShop. Other Index values do nothing.
	/// </summary>
	public void CompleteQuest(int Index)
	{
		UIButton CandyButton = null;
		UISprite sp = null;
				
		switch(Index)
		{
			case 0:
				// Setting the flag here makes ui_multiQuest_bt_cash0 ignore later clicks on this
				// row.
				m_IsComplete0 = true;
				CandyButton = Util.FindChild(pmultiQuest_listBg0_Obj, "ui_multiQuest_bt_cash0").GetComponent<UIButton>();
				sp = Util.FindChild(CandyButton.gameObject, "Background").GetComponent<UISprite>();
				sp.spriteName = "quest_bt_cash_dis";
				sp.MakePixelPerfect();
				
				ShowGoShop(Index, false);
				break;
				
			case 1:
				m_IsComplete1 = true;
				CandyButton = Util.FindChild(pmultiQuest_listBg1_Obj, "ui_multiQuest_bt_cash1").GetComponent<UIButton>();
				sp = Util.FindChild(CandyButton.gameObject, "Background").GetComponent<UISprite>();
				sp.spriteName = "quest_bt_cash_dis";
				sp.MakePixelPerfect();
				
				ShowGoShop(Index, false);
				break;
				
			case 2:
				m_IsComplete2 = true;
				CandyButton = Util.FindChild(pmultiQuest_listBg2_Obj, "ui_multiQuest_bt_cash2").GetComponent<UIButton>();
				sp = Util.FindChild(CandyButton.gameObject, "Background").GetComponent<UISprite>();
				sp.spriteName = "quest_bt_cash_dis";
				sp.MakePixelPerfect();
				
				ShowGoShop(Index, false);
				break;
		}
	}
	
	/// <summary>
	/// Close button of the main end panel: reports completion of m_EndQuestID with a first argument
	/// of 1, marks it Complete in the manager through SetQuestID_A, and hides. The sub-quest close
	/// handler below sends 0 instead, so the first argument differs between the two end screens.
	/// </summary>
	public void ui_questEnd_bt_close()
	{
		//완료 버튼을 누르면 완료 처리를 해주고
		//PK_CM_COMPLETE_ALWAYS_QUEST
		//메인 서브는 1 메인이라면 m_EndQuestID 서브면 m_EndQuestID
		PacketSendMgr.Send_PK_CM_COMPLETE_ALWAYS_QUEST(1, m_EndQuestID);
		
		//테임리밋 서버를 한번씩 불러주고 지워 주어야 한다 
		TimeLimit_Constant_QuestMgr.SetQuestID_A(0, m_EndQuestID, (int)TimeLimit_Constant_QuestMgr.TimeLimit_Constant_State.Complete_TimeLimit_Constant_State, 0);
		
		Hide();
	}
	
	/// <summary>
	/// Close button of the sub-quest end panel: reports completion with 0 and m_EndQuestID, sets
	/// that quest to Complete through ChangeState, and hides. It relies on m_EndQuestID from the
	/// last StartEnd_TimeLimit_Constant_QuestState call.
	/// </summary>
	public void ui_multiQuest_bt_close1()
	{
		//완료 버튼을 누르면 완료 처리를 해주고
		//PK_CM_COMPLETE_ALWAYS_QUEST
		//메인 서브는 1 메인이라면 m_EndQuestID 서브면 m_EndQuestID
		PacketSendMgr.Send_PK_CM_COMPLETE_ALWAYS_QUEST(0, m_EndQuestID);
		
		TimeLimit_Constant_QuestMgr.ChangeState(m_EndQuestID, (int)TimeLimit_Constant_QuestMgr.TimeLimit_Constant_State.Complete_TimeLimit_Constant_State);
		
		Hide();
	}
	

	
	/// <summary>
	/// Counts Process calls between timer refreshes. It starts at 0 and does not use the _deltaTime
	/// argument.
	/// </summary>
	int	DeltaTime;
	
	/// <summary>
	/// Refreshes the countdown once every 21 calls. Trace: calls 1 to 21 raise DeltaTime to 21;
	/// call 22 sees 21 &gt; 20, refreshes and resets to 0, and the increment makes it 1. The next
	/// refresh is on call 43. The refresh rate follows how often Process is called, not elapsed
	/// seconds.
	/// </summary>
	public override void Process(float _deltaTime)
	{
		if(DeltaTime > 20)
		{
			// 시간제한 퀘스트 시간갱신을 한다
			if(m_QuestState == QuestState.Ing_TimeLimit_Constant_State && false == TimeLimit_Constant_QuestMgr.m_IsEndQuest)
			{
				// Only the in-progress screen shows a timer, and only while the manager's
				// m_IsEndQuest is false; GetTime supplies the text.
				pui_multiQuest_txt_time_Obj.text = TimeLimit_Constant_QuestMgr.GetTime();
				
				// When the manager reports Timeover, the dialog closes itself at this refresh, up
				// to 21 calls after the state changed.
				if(TimeLimit_Constant_QuestMgr.m_State == TimeLimit_Constant_QuestMgr.TimeLimit_Constant_State.Timeover_TimeLimit_Constant_State)
				{
					Hide();
				}
			}
			
			DeltaTime = 0;
		}
		
		DeltaTime++;
	}

	/// <summary>
	/// Candy pass for row 1. Unless the row is complete, it sends the candy-use packet for the
	/// stored list record's m_ID with 1, sets that quest to state 2 in the manager, and hides. It
	/// reads m_GetAlways_Limit_QuestList_1, so StartIng_TimeLimit_Constant_QuestState must have
	/// loaded that record first.
	/// </summary>
	public void ui_multiQuest_bt_cash0()
	{
		if(false == m_IsComplete0)
		{
			PacketSendMgr.Send_PK_CM_USE_CANDY_END_ALWAYS_QUEST(m_GetAlways_Limit_QuestList_1.m_ID, 1);
			TimeLimit_Constant_QuestMgr.ChangeState(m_GetAlways_Limit_QuestList_1.m_ID, 2);
			Hide();
		}
	}
	
	/// <summary>
	/// Row 2 candy pass. It also requires m_SubQuestID_2 to be nonzero, because m_IsComplete1 stays
	/// false when the row is absent.
	/// </summary>
	public void ui_multiQuest_bt_cash1()
	{
		if(false == m_IsComplete1 && 0 != m_SubQuestID_2)
		{
			PacketSendMgr.Send_PK_CM_USE_CANDY_END_ALWAYS_QUEST(m_GetAlways_Limit_QuestList_2.m_ID, 1);
			TimeLimit_Constant_QuestMgr.ChangeState(m_GetAlways_Limit_QuestList_2.m_ID, 2);
			Hide();
		}
	}
	
	/// <summary>
	/// Row 3 candy pass, with the same checks using m_IsComplete2 and m_SubQuestID_3.
	/// </summary>
	public void ui_multiQuest_bt_cash2()
	{
		if(false == m_IsComplete2 && 0 != m_SubQuestID_3)
		{
			PacketSendMgr.Send_PK_CM_USE_CANDY_END_ALWAYS_QUEST(m_GetAlways_Limit_QuestList_3.m_ID, 1);
			TimeLimit_Constant_QuestMgr.ChangeState(m_GetAlways_Limit_QuestList_3.m_ID, 2);
			Hide();
		}
	}
}
