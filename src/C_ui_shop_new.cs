/*
 * Runs a tabbed in-game shop screen. Each CDefine.ShopRenewalTypeEnum value has a main tab with
 * its own sub-tabs, and each sub-tab has a scrollable grid of item buttons. Init finds every
 * widget once, and AddScrolList fills all grids from the shop table in csvLoader. The chosen
 * category and sub-tab are kept in Global.m_MyInfo.m_BackupShopSelectA and B, so they survive
 * closing and reopening; tab handlers write them and then call ShowTab or ShowScrollList. ShowTab
 * starts a one-second loading delay that Process counts down; Process then calls ShowScrollList to
 * show and rebind the chosen grid, and on the next call ShowDetailScrollList scrolls to a
 * requested product.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using UnityEngine;
using Vectrosity;

using CSprSelect = ToolFunc_SortSprFromDepth;

/// <summary>
/// A UiBase screen. Initialize must run before any call to Open, OpenTest or EditMode_ShopOpen,
/// because those calls index the widget arrays that Init fills.
/// </summary>
public class C_ui_shop_new : UiBase
{
//	enum
	public enum ShopSortFlagEnum
	{
		/// <summary>
		/// Records which sort was last applied to the shop table. RefreshSort treats None, the
		/// default, like NormalSort: there is nothing to revert.
		/// </summary>
		None = 0,
		NormalSort,
		LevelSort,
		Max_Count,
	};

	
//	public
//	private
	private UILabel m_ui_shop_txt_lv;
	/// <summary>
	/// Shows the value from GetCandy. ShowMyInfo puts coin into m_ui_shop_txt_userCoin and candy
	/// here.
	/// </summary>
	private UILabel m_ui_shop_txt_userCash;
	private UILabel m_ui_shop_txt_userCoin;
	private UILabel m_ui_shop_txt_userDp;
	private UILabel m_ui_shop_txt_userMp;
	/// <summary>
	/// Preview popup instance that Init creates under ui_shop_list. ShowPreview reads the
	/// Shop_Preview_popup component that Init attaches to it.
	/// </summary>
	private GameObject m_ui_shop_img_popup;
	/// <summary>
	/// Each category keeps three parallel arrays, indexed by its sub-tab enum and sized by that
	/// enum's MAX_COUNT. The draggable panel scrolls the list, the panel is hidden or shown by
	/// switching its layer, and the grid holds the item buttons as children.
	/// </summary>
	private UIDraggablePanel[]		m_TypeBMiffyScrollList_UIDraggablePanel = new UIDraggablePanel[(int)CDefine.ShopRenewalMiffyTypeEnum.MAX_COUNT];
	private UIDraggablePanel[]		m_TypeBInteriorScrollList_UIDraggablePanel = new UIDraggablePanel[(int)CDefine.ShopRenewalProduceTypeEnum.MAX_COUNT];
	private UIDraggablePanel[]		m_TypeBExteriorScrollList_UIDraggablePanel = new UIDraggablePanel[(int)CDefine.ShopRenewalDecoration_TypeEnum.MAX_COUNT];
	private UIDraggablePanel[]		m_TypeBSnowgloveScrollList_UIDraggablePanel = new UIDraggablePanel[(int)CDefine.ShopRenewalSnowgloveTypeEnum.MAX_COUNT];
	private UIDraggablePanel[]		m_TypeBCashScrollList_UIDraggablePanel = new UIDraggablePanel[(int)CDefine.ShopRenewalCashTypeEnum.MAX_COUNT];
	private UIDraggablePanel[]		m_TypeBHeartScrollList_UIDraggablePanel = new UIDraggablePanel[(int)CDefine.ShopRenewalHeartTypeEnum.MAX_COUNT];
	private UIPanel[]		m_TypeBMiffyScrollList_UIPanel = new UIPanel[(int)CDefine.ShopRenewalMiffyTypeEnum.MAX_COUNT];
	private UIPanel[]		m_TypeBInteriorScrollList_UIPanel = new UIPanel[(int)CDefine.ShopRenewalProduceTypeEnum.MAX_COUNT];
	private UIPanel[]		m_TypeBExteriorScrollList_UIPanel = new UIPanel[(int)CDefine.ShopRenewalDecoration_TypeEnum.MAX_COUNT];
	private UIPanel[]		m_TypeBSnowgloveScrollList_UIPanel = new UIPanel[(int)CDefine.ShopRenewalSnowgloveTypeEnum.MAX_COUNT];
	private UIPanel[]		m_TypeBCashScrollList_UIPanel = new UIPanel[(int)CDefine.ShopRenewalCashTypeEnum.MAX_COUNT];
	private UIPanel[]		m_TypeBHeartScrollList_UIPanel = new UIPanel[(int)CDefine.ShopRenewalHeartTypeEnum.MAX_COUNT];
	private UIGrid[]		m_TypeBMiffyScrollList_UIGrid = new UIGrid[(int)CDefine.ShopRenewalMiffyTypeEnum.MAX_COUNT];
	private UIGrid[]		m_TypeBInteriorScrollList_UIGrid = new UIGrid[(int)CDefine.ShopRenewalProduceTypeEnum.MAX_COUNT];
	private UIGrid[]		m_TypeBExteriorScrollList_UIGrid = new UIGrid[(int)CDefine.ShopRenewalDecoration_TypeEnum.MAX_COUNT];
	private UIGrid[]		m_TypeBSnowgloveScrollList_UIGrid = new UIGrid[(int)CDefine.ShopRenewalSnowgloveTypeEnum.MAX_COUNT];
	private UIGrid[]		m_TypeBCashScrollList_UIGrid = new UIGrid[(int)CDefine.ShopRenewalCashTypeEnum.MAX_COUNT];
	private UIGrid[]		m_TypeBHeartScrollList_UIGrid = new UIGrid[(int)CDefine.ShopRenewalHeartTypeEnum.MAX_COUNT];
	private List<ShopItemUiData>[]		m_TypeBMiffyScroll_ShopItemUiData_List = new List<ShopItemUiData>[(int)CDefine.ShopRenewalMiffyTypeEnum.MAX_COUNT];
	private List<ShopItemUiData>[]		m_TypeBInterior_ShopItemUiData_List = new List<ShopItemUiData>[(int)CDefine.ShopRenewalProduceTypeEnum.MAX_COUNT];
	private List<ShopItemUiData>[]		m_TypeBExterior_ShopItemUiData_List = new List<ShopItemUiData>[(int)CDefine.ShopRenewalDecoration_TypeEnum.MAX_COUNT];
	private List<ShopItemUiData>[]		m_TypeBSnowglove_ShopItemUiData_List = new List<ShopItemUiData>[(int)CDefine.ShopRenewalSnowgloveTypeEnum.MAX_COUNT];
	private List<ShopItemUiData>[]		m_TypeBCashScroll_ShopItemUiData_List = new List<ShopItemUiData>[(int)CDefine.ShopRenewalCashTypeEnum.MAX_COUNT];
	private List<ShopItemUiData>[]		m_TypeBHeartScroll_ShopItemUiData_List = new List<ShopItemUiData>[(int)CDefine.ShopRenewalHeartTypeEnum.MAX_COUNT];
	/// <summary>
	/// Main tab checkboxes, indexed by CDefine.ShopRenewalTypeEnum. ShowTab checks the one at
	/// m_BackupShopSelectA after clearing all of them.
	/// </summary>
	private UICheckbox[] m_ui_shop_bt_mainBt_CheckBox = new UICheckbox[(int)CDefine.ShopRenewalTypeEnum.MAX_COUNT];
	private GameObject[] m_ui_shop_bt_mainBt_GameObject = new GameObject[(int)CDefine.ShopRenewalTypeEnum.MAX_COUNT];
	/// <summary>
	/// Each sub-tab row keeps two things per index: the button object, whose layer hides or shows
	/// it, and that button's checkbox.
	/// </summary>
	private UICheckbox[] m_ui_shop_bt_subBt0_CheckBox = new UICheckbox[(int)CDefine.ShopRenewalMiffyTypeEnum.MAX_COUNT];
	private GameObject[] m_ui_shop_bt_subBt0_GameObject = new GameObject[(int)CDefine.ShopRenewalMiffyTypeEnum.MAX_COUNT];
	private UICheckbox[] m_ui_shop_bt_subBt1_CheckBox = new UICheckbox[(int)CDefine.ShopRenewalProduceTypeEnum.MAX_COUNT];
	private GameObject[] m_ui_shop_bt_subBt1_GameObject = new GameObject[(int)CDefine.ShopRenewalProduceTypeEnum.MAX_COUNT];
	private UICheckbox[] m_ui_shop_bt_subBt2_CheckBox = new UICheckbox[(int)CDefine.ShopRenewalDecoration_TypeEnum.MAX_COUNT];
	private GameObject[] m_ui_shop_bt_subBt2_GameObject = new GameObject[(int)CDefine.ShopRenewalDecoration_TypeEnum.MAX_COUNT];
	private UICheckbox[] m_ui_shop_bt_subBt3_CheckBox = new UICheckbox[(int)CDefine.ShopRenewalSnowgloveTypeEnum.MAX_COUNT];
	private GameObject[] m_ui_shop_bt_subBt3_GameObject = new GameObject[(int)CDefine.ShopRenewalSnowgloveTypeEnum.MAX_COUNT];
	private UICheckbox[] m_ui_shop_bt_subBt4_CheckBox = new UICheckbox[(int)CDefine.ShopRenewalCashTypeEnum.MAX_COUNT];
	private GameObject[] m_ui_shop_bt_subBt4_GameObject = new GameObject[(int)CDefine.ShopRenewalCashTypeEnum.MAX_COUNT];
	private UICheckbox[] m_ui_shop_bt_subBt5_CheckBox = new UICheckbox[(int)CDefine.ShopRenewalHeartTypeEnum.MAX_COUNT];
	private GameObject[] m_ui_shop_bt_subBt5_GameObject = new GameObject[(int)CDefine.ShopRenewalHeartTypeEnum.MAX_COUNT];
	/// <summary>
	/// Shop table from csvLoader, read when this object is constructed. AddScrolList,
	/// ShowScrollList, ShowDetailScrollList and OpenTest read its per-category lists and entries.
	/// </summary>
	private D_shop_renewal_attribute	pCsv = csvLoader.m_shop_renewal_attribute;
	private D_item_sg_attribute			pSgCsv = csvLoader.m_item_sg_attribute;
	private D_item_c_attribute			pcCsv = csvLoader.m_item_c_attribute;
	/// <summary>
	/// Seconds elapsed since ShowTab armed the loading delay. Process advances it only while
	/// m_IsLoading is true.
	/// </summary>
	private float	m_Time;
	/// <summary>
	/// Product code to jump to. A nonzero value makes OpenTest select that product's category and
	/// makes ShowDetailScrollList scroll to it. Only Open assigns it, so later openings reuse the
	/// last value.
	/// </summary>
	private int		m_DirectGoShopCode;
	private bool	m_IsLoading;
	/// <summary>
	/// Set by LevelUpSort and NormalSorting, so that RefreshSort can undo a level-up sort on the
	/// next opening.
	/// </summary>
	private ShopSortFlagEnum m_ShopSortFlag;
	private UILabel m_LB_Desc;
	private float	_ColorV;
	private Color	m_DP_Color = new Color(0.0f, 0.0f, 0.0f);
	private bool	_IsUp = true;


	
//	public
	public override void	Initialize( eUI _ui )
	{
		// Init finds most widgets with GameObject.Find, which only returns active objects, so the
		// shop hierarchy must be active in the scene when this runs.
		base.Initialize(_ui);

		Init();
		
		m_LB_Desc = Util.FindChild(m_pGO, "ui_shop_txt_event0_1").GetComponent<UILabel>();
		
		// Each call binds a label under m_pGO to the text entry with the given ID. Tab labels use
		// the same mainBtN and subBtN_M numbering as the buttons and scroll lists they caption.
		Initialize_text(	m_pGO,	"ui_shop_txt_buy",				70000609);
		Initialize_text(	m_pGO,	"ui_shop_txt_cancel",			70000236);
		Initialize_text(	m_pGO,	"ui_shop_txt_previewTitle",		70000610);
		
		Initialize_text(	m_pGO,	"ui_shop_txt_subBt0_0",			70000612);	//바니
		Initialize_text(	m_pGO,	"ui_shop_txt_subBt0_1",			70000701);	//노르
		Initialize_text(	m_pGO,	"ui_shop_txt_subBt0_2",			70000702);	//바니
		Initialize_text(	m_pGO,	"ui_shop_txt_mainBt0",			70000594);
		
		Initialize_text(	m_pGO,	"ui_shop_txt_subBt1_0",			70000613);
		Initialize_text(	m_pGO,	"ui_shop_txt_subBt1_1",			70000614);
		Initialize_text(	m_pGO,	"ui_shop_txt_mainBt1",			70000584);
		
		Initialize_text(	m_pGO,	"ui_shop_txt_subBt2_0",			70000615);
		Initialize_text(	m_pGO,	"ui_shop_txt_subBt2_1",			70000616);
		Initialize_text(	m_pGO,	"ui_shop_txt_subBt2_2",			70000617);
		Initialize_text(	m_pGO,	"ui_shop_txt_subBt2_3",			70000618);
		Initialize_text(	m_pGO,	"ui_shop_txt_subBt2_4",			70000619);
		Initialize_text(	m_pGO,	"ui_shop_txt_mainBt2",			70000585);
		
		Initialize_text(	m_pGO,	"ui_shop_txt_subBt3_0",			70000620);
		Initialize_text(	m_pGO,	"ui_shop_txt_subBt3_1",			70000586);
		Initialize_text(	m_pGO,	"ui_shop_txt_subBt3_2",			70000590);
		Initialize_text(	m_pGO,	"ui_shop_txt_subBt3_3",			70000589);
		Initialize_text(	m_pGO,	"ui_shop_txt_mainBt3",			70000586);
		
		Initialize_text(	m_pGO,	"ui_shop_txt_subBt4_0",			73000086);  //좋아하는 선물 보기
		Initialize_text(	m_pGO,	"ui_shop_txt_subBt4_1",			73000085);	//	팻이 좋아하는 선물
		Initialize_text(	m_pGO,	"ui_shop_txt_subBt4_3",			73000087);	//	싫어하는 선물
		Initialize_text(	m_pGO,	"ui_shop_txt_mainBt4",			70000611);

		Initialize_text(	m_pGO,	"ui_shop_txt_subBt5_0",			70000621); 
		Initialize_text(	m_pGO,	"ui_shop_txt_mainBt5",				70000621);

		Initialize_text(	m_pGO,	"ui_shop_txt_shopTitle",			70000596);
	}

	/// <summary>
	/// Opens the shop at a given product. Pass 0 to open at the remembered tab with no
	/// scroll-to-product step.
	/// </summary>
	public void Open(int ItemCode)
	{
		m_DirectGoShopCode = ItemCode;
		OpenTest();
	}

	/// <summary>
	/// Shared opening path. It applies tutorial restrictions, switches cameras and hides world
	/// overlays, and turns a requested product into a tab selection. It then refreshes sorting and
	/// builds the tab view. ShowTab at the end arms the loading delay, so the item grid appears
	/// about one second later through Process.
	/// </summary>
	public void OpenTest()
	{
		TutorialMgr.NextTutorialStep();
		// During this tutorial step only main tab 1 stays usable. The other main tabs, the three
		// sub-tab buttons of tab 1, the close button and dragging of the first interior list are
		// all disabled. The else branch restores every one of them, so each opening decides this
		// state again.
		if(TutorialMgr.IsSameStep( eTutorialStep.eStep_5_2 ) )
		{
			UiMain.Enable(eUI.Shop_Renewal,"ui_shop_bt_mainBt0", false );
			UiMain.Enable(eUI.Shop_Renewal,"ui_shop_bt_mainBt2", false );
			UiMain.Enable(eUI.Shop_Renewal,"ui_shop_bt_mainBt3", false );
			UiMain.Enable(eUI.Shop_Renewal,"ui_shop_bt_mainBt4", false );
			UiMain.Enable(eUI.Shop_Renewal,"ui_shop_bt_mainBt5", false );

			UiMain.Enable(eUI.Shop_Renewal,"ui_shop_bt_subBt1_0", false );
			UiMain.Enable(eUI.Shop_Renewal,"ui_shop_bt_subBt1_1", false );
			UiMain.Enable(eUI.Shop_Renewal,"ui_shop_bt_subBt1_2", false );

			UiMain.Enable(eUI.Shop_Renewal,"ui_shop_bt_end", false );

			// Stops drag scrolling of the first interior list while the tutorial step is active.
			m_TypeBInteriorScrollList_UIDraggablePanel[0].enabled = false;
			
		}
		else
		{
			UiMain.Enable(eUI.Shop_Renewal,"ui_shop_bt_mainBt0", true );
			UiMain.Enable(eUI.Shop_Renewal,"ui_shop_bt_mainBt2", true );
			UiMain.Enable(eUI.Shop_Renewal,"ui_shop_bt_mainBt3", true );
			UiMain.Enable(eUI.Shop_Renewal,"ui_shop_bt_mainBt4", true );
			UiMain.Enable(eUI.Shop_Renewal,"ui_shop_bt_mainBt5", true );

			UiMain.Enable(eUI.Shop_Renewal,"ui_shop_bt_subBt1_0", true );
			UiMain.Enable(eUI.Shop_Renewal,"ui_shop_bt_subBt1_1", true );
			UiMain.Enable(eUI.Shop_Renewal,"ui_shop_bt_subBt1_2", true );

			UiMain.Enable(eUI.Shop_Renewal,"ui_shop_bt_end", true );
			m_TypeBInteriorScrollList_UIDraggablePanel[0].enabled = true;
			
		}

		Global.SetUICam_To_Ui_and_Popup();
		
		// Turns off any loading indicator still showing; ShowTab below turns it on again for the
		// delay.
		UiMain.Show_Loading(false);

		Thread.Sleep(1);

		// Camera scroll and zoom stay off while the shop is open. Hide and Edit turn them back on.
		Global.Set_EnableCamScroll(false);
		Global.Set_EnableCamZoom(false);

		// Guests are hidden and the building guide is off while the shop is open. Hide always
		// shows the guide again, but shows guests again only while the game state is Playing.
		GuestMgr.Hide_All();
		BuildingMgr.GuideShow(false);

		// The product's Type1 and Type2 become the saved selection, so ShowTab opens the category
		// and sub-tab that hold it. Precondition: the code must exist in the table, because the
		// returned data is used directly.
		if (m_DirectGoShopCode != 0)
		{
			D_shop_renewal_attribute._Data data = pCsv.GetData(m_DirectGoShopCode);

			Global.m_MyInfo.m_BackupShopSelectA = data.Type1;
			Global.m_MyInfo.m_BackupShopSelectB = data.Type2;
		}

		// Calls the preview's Show with false, then applies any pending sort. ShowScrollList later
		// rebinds the grid slots to the resulting table order.
		ShowPreview(false, 0);
		RefreshSort();

		ShowTab();
	}

	/// <summary>
	/// Leaves the shop to place a building. It hides the screen through base.Hide, not this class's
	/// Hide, so default UI, balloons, guests, guide and main camera are not restored here. It then
	/// passes the product code to GameMain with the Shop entry type.
	/// </summary>
	public void Edit(int _productCode)
	{
		Global.CleanResource();
		
		Util.Log("Edit : "+_productCode);
		BG_EtcMgr.Play_BGM(true);
		
		base.Hide();

		Global.Set_EnableCamScroll(true);
		Global.Set_EnableCamZoom(true);

		// m_GameMain is either the inherited value or the instance Init found by name when that
		// value was null.
		m_GameMain.Create_Building_From(_productCode, eEnterType.Shop, 3);	//	수정 Click 했을 때 넘어 온 값
	}


	/// <summary>
	/// Closes the shop and undoes what OpenTest changed: frees resources, resumes background music,
	/// turns camera scroll and zoom back on, and shows the guide and main camera. Default UI,
	/// building balloons and guests come back only when the game state is Playing.
	/// </summary>
	public override void	Hide()
	{
		Global.CleanResource();

		base.Hide();

		BG_EtcMgr.Play_BGM(true);

		Global.Set_EnableCamScroll(true);
		Global.Set_EnableCamZoom(true);

		if( GameStateMgr.State == eGameState.Playing )
		{
			UiMain.Show_DefaultUI(true);
			BuildingMgr.Show_BalloonUI_All(true);
			GuestMgr.Show_All_By_Zoom();
		}

		BuildingMgr.GuideShow(true);
		Global.Show_MainCamera(true);
	}

	
	/// <summary>
	/// Handler for the close button; it routes to Hide.
	/// </summary>
	void	ui_shop_bt_end()
	{
		Hide();
	}

	/// <summary>
	/// Reopening path used from edit mode. It does the same camera and tab setup as OpenTest, but
	/// skips tutorial gating, the jump to m_DirectGoShopCode, turning off the loading indicator,
	/// and hiding guests or the guide.
	/// </summary>
	public void EditMode_ShopOpen()
	{
		Util.Log("EditMode_ShopOpen()");
		
		Global.SetUICam_To_Ui_and_Popup();
		
		Global.Set_EnableCamScroll(false);
		Global.Set_EnableCamZoom(false);

		ShowPreview(false, 0);
		RefreshSort();

		ShowTab();
	}

	/// <summary>
	/// Marks the level sort as active so the next RefreshSort reverts it, then asks the table to
	/// sort by the player's current level.
	/// </summary>
	void LevelUpSort()
	{
		m_ShopSortFlag = ShopSortFlagEnum.LevelSort;
		csvLoader.m_shop_renewal_attribute.LevelUpSort(Global.m_MyInfo.GetLevel());
	}
	
	/// <summary>
	/// Asks the table for its basic sort and clears the level-sort mark.
	/// </summary>
	void NormalSorting()
	{
		m_ShopSortFlag = ShopSortFlagEnum.NormalSort;
		csvLoader.m_shop_renewal_attribute.BasicSort();
	}

	/// <summary>
	/// Updates the currency labels, then chooses a sort. If the level-up flag is pending, it
	/// applies LevelUpSort and clears the flag. Otherwise, a level sort left from the previous
	/// opening is reverted to the basic sort. Returns true when either sort ran and false when the
	/// table is untouched; the callers here ignore the result. Example: the first opening after a
	/// level-up sorts by level, the next opening restores the basic sort, and the one after that
	/// changes nothing.
	/// </summary>
	bool RefreshSort()
	{
		ShowMyInfo();
		
		// The level-up flag lives on Global.m_MyShopInfo, outside this screen. It is cleared right
		// after use, so the level sort runs once per level-up.
		if(Global.m_MyShopInfo.GetIsLevelUpFlag()==true)
		{
			LevelUpSort();	//	상점 상품 level 업 에따른 개방 및 sort hp 100 이상 우선 예외 처리
			Global.m_MyShopInfo.ClearIsLevelUpFlag();
			return true;
		}
		
		if(m_ShopSortFlag == ShopSortFlagEnum.LevelSort)
		{
			NormalSorting();	//	Level 업에 의해 sort 된 값이라면 기본 sort 로 복구
			return true;
		}
		return false;
	}

	/// <summary>
	/// Finds each sub-tab's scroll list by name. The scroll object supplies the draggable panel and
	/// the panel, and the matching grid object holds the item buttons. Names follow the pattern
	/// noaml{category}_{sub-tab}. The loops in ShowTab, ShowScrollList and AddScrolList run over
	/// each enum's whole MAX_COUNT range, so every index they reach must be filled here.
	/// </summary>
	void ScrollListInit()
	{
		m_TypeBMiffyScrollList_UIDraggablePanel[0]			= GameObject.Find("ui_shop_scroll_noaml0_0").GetComponent<UIDraggablePanel>();
		m_TypeBMiffyScrollList_UIPanel[0]					= GameObject.Find("ui_shop_scroll_noaml0_0").GetComponent<UIPanel>();
		m_TypeBMiffyScrollList_UIGrid[0]					= GameObject.Find("ui_shop_grid_noaml0_0").GetComponent<UIGrid>();

		m_TypeBMiffyScrollList_UIDraggablePanel[1]			= GameObject.Find("ui_shop_scroll_noaml0_1").GetComponent<UIDraggablePanel>();
		m_TypeBMiffyScrollList_UIPanel[1]					= GameObject.Find("ui_shop_scroll_noaml0_1").GetComponent<UIPanel>();
		m_TypeBMiffyScrollList_UIGrid[1]					= GameObject.Find("ui_shop_grid_noaml0_1").GetComponent<UIGrid>();

		m_TypeBMiffyScrollList_UIDraggablePanel[2]			= GameObject.Find("ui_shop_scroll_noaml0_2").GetComponent<UIDraggablePanel>();
		m_TypeBMiffyScrollList_UIPanel[2]					= GameObject.Find("ui_shop_scroll_noaml0_2").GetComponent<UIPanel>();
		m_TypeBMiffyScrollList_UIGrid[2]					= GameObject.Find("ui_shop_grid_noaml0_2").GetComponent<UIGrid>();

		m_TypeBMiffyScrollList_UIDraggablePanel[3]			= GameObject.Find("ui_shop_scroll_noaml0_3").GetComponent<UIDraggablePanel>();
		m_TypeBMiffyScrollList_UIPanel[3]					= GameObject.Find("ui_shop_scroll_noaml0_3").GetComponent<UIPanel>();
		m_TypeBMiffyScrollList_UIGrid[3]					= GameObject.Find("ui_shop_grid_noaml0_3").GetComponent<UIGrid>();

		m_TypeBMiffyScrollList_UIDraggablePanel[4]			= GameObject.Find("ui_shop_scroll_noaml0_4").GetComponent<UIDraggablePanel>();
		m_TypeBMiffyScrollList_UIPanel[4]					= GameObject.Find("ui_shop_scroll_noaml0_4").GetComponent<UIPanel>();
		m_TypeBMiffyScrollList_UIGrid[4]					= GameObject.Find("ui_shop_grid_noaml0_4").GetComponent<UIGrid>();

		m_TypeBInteriorScrollList_UIDraggablePanel[0]			= GameObject.Find("ui_shop_scroll_noaml1_0").GetComponent<UIDraggablePanel>();
		m_TypeBInteriorScrollList_UIPanel[0]					= GameObject.Find("ui_shop_scroll_noaml1_0").GetComponent<UIPanel>();
		m_TypeBInteriorScrollList_UIGrid[0]						= GameObject.Find("ui_shop_grid_noaml1_0").GetComponent<UIGrid>();

		m_TypeBInteriorScrollList_UIDraggablePanel[1]			= GameObject.Find("ui_shop_scroll_noaml1_1").GetComponent<UIDraggablePanel>();
		m_TypeBInteriorScrollList_UIPanel[1]					= GameObject.Find("ui_shop_scroll_noaml1_1").GetComponent<UIPanel>();
		m_TypeBInteriorScrollList_UIGrid[1]						= GameObject.Find("ui_shop_grid_noaml1_1").GetComponent<UIGrid>();

		m_TypeBInteriorScrollList_UIDraggablePanel[2]			= GameObject.Find("ui_shop_scroll_noaml1_2").GetComponent<UIDraggablePanel>();
		m_TypeBInteriorScrollList_UIPanel[2]					= GameObject.Find("ui_shop_scroll_noaml1_2").GetComponent<UIPanel>();
		m_TypeBInteriorScrollList_UIGrid[2]						= GameObject.Find("ui_shop_grid_noaml1_2").GetComponent<UIGrid>();

		m_TypeBExteriorScrollList_UIDraggablePanel[0]			= GameObject.Find("ui_shop_scroll_noaml2_0").GetComponent<UIDraggablePanel>();
		m_TypeBExteriorScrollList_UIPanel[0]					= GameObject.Find("ui_shop_scroll_noaml2_0").GetComponent<UIPanel>();
		m_TypeBExteriorScrollList_UIGrid[0]						= GameObject.Find("ui_shop_grid_noaml2_0").GetComponent<UIGrid>();

		m_TypeBExteriorScrollList_UIDraggablePanel[1]			= GameObject.Find("ui_shop_scroll_noaml2_1").GetComponent<UIDraggablePanel>();
		m_TypeBExteriorScrollList_UIPanel[1]					= GameObject.Find("ui_shop_scroll_noaml2_1").GetComponent<UIPanel>();
		m_TypeBExteriorScrollList_UIGrid[1]						= GameObject.Find("ui_shop_grid_noaml2_1").GetComponent<UIGrid>();

		m_TypeBExteriorScrollList_UIDraggablePanel[2]			= GameObject.Find("ui_shop_scroll_noaml2_2").GetComponent<UIDraggablePanel>();
		m_TypeBExteriorScrollList_UIPanel[2]					= GameObject.Find("ui_shop_scroll_noaml2_2").GetComponent<UIPanel>();
		m_TypeBExteriorScrollList_UIGrid[2]						= GameObject.Find("ui_shop_grid_noaml2_2").GetComponent<UIGrid>();

		m_TypeBExteriorScrollList_UIDraggablePanel[3]			= GameObject.Find("ui_shop_scroll_noaml2_3").GetComponent<UIDraggablePanel>();
		m_TypeBExteriorScrollList_UIPanel[3]					= GameObject.Find("ui_shop_scroll_noaml2_3").GetComponent<UIPanel>();
		m_TypeBExteriorScrollList_UIGrid[3]						= GameObject.Find("ui_shop_grid_noaml2_3").GetComponent<UIGrid>();

		m_TypeBExteriorScrollList_UIDraggablePanel[4]			= GameObject.Find("ui_shop_scroll_noaml2_4").GetComponent<UIDraggablePanel>();
		m_TypeBExteriorScrollList_UIPanel[4]					= GameObject.Find("ui_shop_scroll_noaml2_4").GetComponent<UIPanel>();
		m_TypeBExteriorScrollList_UIGrid[4]						= GameObject.Find("ui_shop_grid_noaml2_4").GetComponent<UIGrid>();

		m_TypeBSnowgloveScrollList_UIDraggablePanel[0]			= GameObject.Find("ui_shop_scroll_noaml3_0").GetComponent<UIDraggablePanel>();
		m_TypeBSnowgloveScrollList_UIPanel[0]					= GameObject.Find("ui_shop_scroll_noaml3_0").GetComponent<UIPanel>();
		m_TypeBSnowgloveScrollList_UIGrid[0]					= GameObject.Find("ui_shop_grid_noaml3_0").GetComponent<UIGrid>();

		m_TypeBSnowgloveScrollList_UIDraggablePanel[1]			= GameObject.Find("ui_shop_scroll_noaml3_1").GetComponent<UIDraggablePanel>();
		m_TypeBSnowgloveScrollList_UIPanel[1]					= GameObject.Find("ui_shop_scroll_noaml3_1").GetComponent<UIPanel>();
		m_TypeBSnowgloveScrollList_UIGrid[1]					= GameObject.Find("ui_shop_grid_noaml3_1").GetComponent<UIGrid>();

		m_TypeBSnowgloveScrollList_UIDraggablePanel[2]			= GameObject.Find("ui_shop_scroll_noaml3_2").GetComponent<UIDraggablePanel>();
		m_TypeBSnowgloveScrollList_UIPanel[2]					= GameObject.Find("ui_shop_scroll_noaml3_2").GetComponent<UIPanel>();
		m_TypeBSnowgloveScrollList_UIGrid[2]					= GameObject.Find("ui_shop_grid_noaml3_2").GetComponent<UIGrid>();

		m_TypeBSnowgloveScrollList_UIDraggablePanel[3]			= GameObject.Find("ui_shop_scroll_noaml3_3").GetComponent<UIDraggablePanel>();
		m_TypeBSnowgloveScrollList_UIPanel[3]					= GameObject.Find("ui_shop_scroll_noaml3_3").GetComponent<UIPanel>();
		m_TypeBSnowgloveScrollList_UIGrid[3]					= GameObject.Find("ui_shop_grid_noaml3_3").GetComponent<UIGrid>();

		m_TypeBCashScrollList_UIDraggablePanel[0]			= GameObject.Find("ui_shop_scroll_noaml4_0").GetComponent<UIDraggablePanel>();
		m_TypeBCashScrollList_UIPanel[0]					= GameObject.Find("ui_shop_scroll_noaml4_0").GetComponent<UIPanel>();
		m_TypeBCashScrollList_UIGrid[0]						= GameObject.Find("ui_shop_grid_noaml4_0").GetComponent<UIGrid>();

		m_TypeBCashScrollList_UIDraggablePanel[1]			= GameObject.Find("ui_shop_scroll_noaml4_1").GetComponent<UIDraggablePanel>();
		m_TypeBCashScrollList_UIPanel[1]					= GameObject.Find("ui_shop_scroll_noaml4_1").GetComponent<UIPanel>();
		m_TypeBCashScrollList_UIGrid[1]						= GameObject.Find("ui_shop_grid_noaml4_1").GetComponent<UIGrid>();

		m_TypeBCashScrollList_UIDraggablePanel[2]			= GameObject.Find("ui_shop_scroll_noaml4_2").GetComponent<UIDraggablePanel>();
		m_TypeBCashScrollList_UIPanel[2]					= GameObject.Find("ui_shop_scroll_noaml4_2").GetComponent<UIPanel>();
		m_TypeBCashScrollList_UIGrid[2]						= GameObject.Find("ui_shop_grid_noaml4_2").GetComponent<UIGrid>();

		m_TypeBCashScrollList_UIDraggablePanel[3]			= GameObject.Find("ui_shop_scroll_noaml4_3").GetComponent<UIDraggablePanel>();
		m_TypeBCashScrollList_UIPanel[3]					= GameObject.Find("ui_shop_scroll_noaml4_3").GetComponent<UIPanel>();
		m_TypeBCashScrollList_UIGrid[3]						= GameObject.Find("ui_shop_grid_noaml4_3").GetComponent<UIGrid>();

		m_TypeBHeartScrollList_UIDraggablePanel[0]			= GameObject.Find("ui_shop_scroll_noaml5_0").GetComponent<UIDraggablePanel>();
		m_TypeBHeartScrollList_UIPanel[0]					= GameObject.Find("ui_shop_scroll_noaml5_0").GetComponent<UIPanel>();
		m_TypeBHeartScrollList_UIGrid[0]					= GameObject.Find("ui_shop_grid_noaml5_0").GetComponent<UIGrid>();
		
	}
	
	/// <summary>
	/// Copies the player's level, coin, candy and heart point counts into the header labels. The
	/// powder value comes from GetPowderPoint_forDisplay, which already returns a string. Runs on
	/// every opening through RefreshSort and at the end of UpdateAnsUpdate.
	/// </summary>
	void	ShowMyInfo()
	{
		m_ui_shop_txt_lv.text						= Global.m_MyInfo.GetLevel().ToString();
		m_ui_shop_txt_userCoin.text					= Global.m_MyInfo.GetCoin().ToString();	    //gold
		m_ui_shop_txt_userCash.text					= Global.m_MyInfo.GetCandy().ToString();        //coco
		m_ui_shop_txt_userDp.text					= Global.m_MyInfo.GetHeartPoint().ToString();   //dp
		m_ui_shop_txt_userMp.text					= Global.m_MyInfo.GetPowderPoint_forDisplay();
	}

	/// <summary>
	/// One-time setup run from Initialize, and the order matters. The scroll lists come first,
	/// because AddScrolList, called last, creates items under their grids. The preview popup is
	/// created before Shop_Preview_popup is attached to it. The checkbox arrays must be filled
	/// before any ShowTab call clears them.
	/// </summary>
	void	Init()
	{
		ScrollListInit();
		// Header labels are found by global name with GameObject.Find, while Initialize searches
		// for m_LB_Desc under m_pGO.
		m_ui_shop_txt_lv			= GameObject.Find("ui_shop_txt_lv").GetComponent<UILabel>();
		m_ui_shop_txt_userCash		= GameObject.Find("ui_shop_txt_userCash").GetComponent<UILabel>();
		m_ui_shop_txt_userCoin		= GameObject.Find("ui_shop_txt_userCoin").GetComponent<UILabel>();
		m_ui_shop_txt_userDp		= GameObject.Find("ui_shop_txt_userDp").GetComponent<UILabel>();
		m_ui_shop_txt_userMp		= GameObject.Find("ui_shop_txt_userMp").GetComponent<UILabel>();
		
		// Instantiates the preview popup prefab as a child of ui_shop_list; this is the object
		// ShowPreview later reads.
		m_ui_shop_img_popup			= ObjLoader.Create("UI_data/0_prefab/0_panel/", "ui_shop_img_popup", GameObject.Find("ui_shop_list").transform);
	
	//	CheckBox
		m_ui_shop_bt_mainBt_CheckBox[(int)CDefine.ShopRenewalTypeEnum.Miffy_Type]				= GameObject.Find("ui_shop_bt_mainBt0").GetComponent<UICheckbox>();
		m_ui_shop_bt_mainBt_CheckBox[(int)CDefine.ShopRenewalTypeEnum.Produce_Type]			= GameObject.Find("ui_shop_bt_mainBt1").GetComponent<UICheckbox>();
		m_ui_shop_bt_mainBt_CheckBox[(int)CDefine.ShopRenewalTypeEnum.Decoration_Type]		= GameObject.Find("ui_shop_bt_mainBt2").GetComponent<UICheckbox>();
		m_ui_shop_bt_mainBt_CheckBox[(int)CDefine.ShopRenewalTypeEnum.Snowglove_Type]			= GameObject.Find("ui_shop_bt_mainBt3").GetComponent<UICheckbox>();
		m_ui_shop_bt_mainBt_CheckBox[(int)CDefine.ShopRenewalTypeEnum.Cash_Type]				= GameObject.Find("ui_shop_bt_mainBt4").GetComponent<UICheckbox>();
		m_ui_shop_bt_mainBt_CheckBox[(int)CDefine.ShopRenewalTypeEnum.Heart_Type] 			= GameObject.Find("ui_shop_bt_mainBt5").GetComponent<UICheckbox>();

		// Each sub-tab button is stored as an object, whose layer ClearCheckTab and ShowTab
		// switch, and as a checkbox taken from that stored object.
		m_ui_shop_bt_subBt0_GameObject[(int)CDefine.ShopRenewalMiffyTypeEnum.Type_A]		= GameObject.Find("ui_shop_bt_subBt0_0");
		m_ui_shop_bt_subBt0_CheckBox[(int)CDefine.ShopRenewalMiffyTypeEnum.Type_A]			= m_ui_shop_bt_subBt0_GameObject[(int)CDefine.ShopRenewalMiffyTypeEnum.Type_A].GetComponent<UICheckbox>();
		m_ui_shop_bt_subBt0_GameObject[(int)CDefine.ShopRenewalMiffyTypeEnum.Type_B]		= GameObject.Find("ui_shop_bt_subBt0_1");
		m_ui_shop_bt_subBt0_CheckBox[(int)CDefine.ShopRenewalMiffyTypeEnum.Type_B] 			= m_ui_shop_bt_subBt0_GameObject[(int)CDefine.ShopRenewalMiffyTypeEnum.Type_B].GetComponent<UICheckbox>();
		m_ui_shop_bt_subBt0_GameObject[(int)CDefine.ShopRenewalMiffyTypeEnum.Type_C]		= GameObject.Find("ui_shop_bt_subBt0_2");
		m_ui_shop_bt_subBt0_CheckBox[(int)CDefine.ShopRenewalMiffyTypeEnum.Type_C]			= m_ui_shop_bt_subBt0_GameObject[(int)CDefine.ShopRenewalMiffyTypeEnum.Type_C].GetComponent<UICheckbox>();
		m_ui_shop_bt_subBt0_GameObject[(int)CDefine.ShopRenewalMiffyTypeEnum.Type_D]		= GameObject.Find("ui_shop_bt_subBt0_3");
		m_ui_shop_bt_subBt0_CheckBox[(int)CDefine.ShopRenewalMiffyTypeEnum.Type_D] 			= m_ui_shop_bt_subBt0_GameObject[(int)CDefine.ShopRenewalMiffyTypeEnum.Type_D].GetComponent<UICheckbox>();
		m_ui_shop_bt_subBt0_GameObject[(int)CDefine.ShopRenewalMiffyTypeEnum.Type_E]		= GameObject.Find("ui_shop_bt_subBt0_4");
		m_ui_shop_bt_subBt0_CheckBox[(int)CDefine.ShopRenewalMiffyTypeEnum.Type_E]			= m_ui_shop_bt_subBt0_GameObject[(int)CDefine.ShopRenewalMiffyTypeEnum.Type_E].GetComponent<UICheckbox>();

		
		m_ui_shop_bt_subBt1_GameObject[(int)CDefine.ShopRenewalProduceTypeEnum.Table_Type]		= GameObject.Find("ui_shop_bt_subBt1_0");
		m_ui_shop_bt_subBt1_CheckBox[(int)CDefine.ShopRenewalProduceTypeEnum.Table_Type]		= m_ui_shop_bt_subBt1_GameObject[(int)CDefine.ShopRenewalProduceTypeEnum.Table_Type].GetComponent<UICheckbox>();
		m_ui_shop_bt_subBt1_GameObject[(int)CDefine.ShopRenewalProduceTypeEnum.Produce_Interior_Type]		= GameObject.Find("ui_shop_bt_subBt1_1");
		m_ui_shop_bt_subBt1_CheckBox[(int)CDefine.ShopRenewalProduceTypeEnum.Produce_Interior_Type]			= m_ui_shop_bt_subBt1_GameObject[(int)CDefine.ShopRenewalProduceTypeEnum.Produce_Interior_Type].GetComponent<UICheckbox>();
		m_ui_shop_bt_subBt1_GameObject[(int)CDefine.ShopRenewalProduceTypeEnum.Produce_Interior_Friend_Type]	= GameObject.Find("ui_shop_bt_subBt1_2");
		m_ui_shop_bt_subBt1_CheckBox[(int)CDefine.ShopRenewalProduceTypeEnum.Produce_Interior_Friend_Type]		= m_ui_shop_bt_subBt1_GameObject[(int)CDefine.ShopRenewalProduceTypeEnum.Produce_Interior_Friend_Type].GetComponent<UICheckbox>();

		m_ui_shop_bt_subBt2_GameObject[(int)CDefine.ShopRenewalDecoration_TypeEnum.Floor_WallType]			= GameObject.Find("ui_shop_bt_subBt2_0");
		m_ui_shop_bt_subBt2_CheckBox[(int)CDefine.ShopRenewalDecoration_TypeEnum.Floor_WallType]			= m_ui_shop_bt_subBt2_GameObject[(int)CDefine.ShopRenewalDecoration_TypeEnum.Floor_WallType].GetComponent<UICheckbox>();
		m_ui_shop_bt_subBt2_GameObject[(int)CDefine.ShopRenewalDecoration_TypeEnum.Deco_Props_Type]		= GameObject.Find("ui_shop_bt_subBt2_1");
		m_ui_shop_bt_subBt2_CheckBox[(int)CDefine.ShopRenewalDecoration_TypeEnum.Deco_Props_Type]			= m_ui_shop_bt_subBt2_GameObject[(int)CDefine.ShopRenewalDecoration_TypeEnum.Deco_Props_Type].GetComponent<UICheckbox>();
		m_ui_shop_bt_subBt2_GameObject[(int)CDefine.ShopRenewalDecoration_TypeEnum.Air_Props_Type]			= GameObject.Find("ui_shop_bt_subBt2_2");
		m_ui_shop_bt_subBt2_CheckBox[(int)CDefine.ShopRenewalDecoration_TypeEnum.Air_Props_Type]			= m_ui_shop_bt_subBt2_GameObject[(int)CDefine.ShopRenewalDecoration_TypeEnum.Air_Props_Type].GetComponent<UICheckbox>();
		m_ui_shop_bt_subBt2_GameObject[(int)CDefine.ShopRenewalDecoration_TypeEnum.Way_Type]		= GameObject.Find("ui_shop_bt_subBt2_3");
		m_ui_shop_bt_subBt2_CheckBox[(int)CDefine.ShopRenewalDecoration_TypeEnum.Way_Type]			= m_ui_shop_bt_subBt2_GameObject[(int)CDefine.ShopRenewalDecoration_TypeEnum.Way_Type].GetComponent<UICheckbox>();
		m_ui_shop_bt_subBt2_GameObject[(int)CDefine.ShopRenewalDecoration_TypeEnum.Sign_Type]		= GameObject.Find("ui_shop_bt_subBt2_4");
		m_ui_shop_bt_subBt2_CheckBox[(int)CDefine.ShopRenewalDecoration_TypeEnum.Sign_Type]		= m_ui_shop_bt_subBt2_GameObject[(int)CDefine.ShopRenewalDecoration_TypeEnum.Sign_Type].GetComponent<UICheckbox>();
		
		m_ui_shop_bt_subBt3_GameObject[(int)CDefine.ShopRenewalSnowgloveTypeEnum.Glove_Extend_Type]			= GameObject.Find("ui_shop_bt_subBt3_0");
		m_ui_shop_bt_subBt3_CheckBox[(int)CDefine.ShopRenewalSnowgloveTypeEnum.Glove_Extend_Type]			= m_ui_shop_bt_subBt3_GameObject[(int)CDefine.ShopRenewalSnowgloveTypeEnum.Glove_Extend_Type].GetComponent<UICheckbox>();
		m_ui_shop_bt_subBt3_GameObject[(int)CDefine.ShopRenewalSnowgloveTypeEnum.Snowglove_Type]		= GameObject.Find("ui_shop_bt_subBt3_1");
		m_ui_shop_bt_subBt3_CheckBox[(int)CDefine.ShopRenewalSnowgloveTypeEnum.Snowglove_Type]		= m_ui_shop_bt_subBt3_GameObject[(int)CDefine.ShopRenewalSnowgloveTypeEnum.Snowglove_Type].GetComponent<UICheckbox>();
		m_ui_shop_bt_subBt3_GameObject[(int)CDefine.ShopRenewalSnowgloveTypeEnum.BackGround_Type]		= GameObject.Find("ui_shop_bt_subBt3_2");
		m_ui_shop_bt_subBt3_CheckBox[(int)CDefine.ShopRenewalSnowgloveTypeEnum.BackGround_Type]			= m_ui_shop_bt_subBt3_GameObject[(int)CDefine.ShopRenewalSnowgloveTypeEnum.BackGround_Type].GetComponent<UICheckbox>();
		m_ui_shop_bt_subBt3_GameObject[(int)CDefine.ShopRenewalSnowgloveTypeEnum.Music_Type]		= GameObject.Find("ui_shop_bt_subBt3_3");
		m_ui_shop_bt_subBt3_CheckBox[(int)CDefine.ShopRenewalSnowgloveTypeEnum.Music_Type]			= m_ui_shop_bt_subBt3_GameObject[(int)CDefine.ShopRenewalSnowgloveTypeEnum.Music_Type].GetComponent<UICheckbox>();

		m_ui_shop_bt_subBt4_GameObject[(int)CDefine.ShopRenewalCashTypeEnum.Candy_Direct_Buy_Type]		= GameObject.Find("ui_shop_bt_subBt4_0");
		m_ui_shop_bt_subBt4_CheckBox[(int)CDefine.ShopRenewalCashTypeEnum.Candy_Direct_Buy_Type]		= m_ui_shop_bt_subBt4_GameObject[(int)CDefine.ShopRenewalCashTypeEnum.Candy_Direct_Buy_Type].GetComponent<UICheckbox>();
		m_ui_shop_bt_subBt4_GameObject[(int)CDefine.ShopRenewalCashTypeEnum.Free_Candy_Buy_Type]				= GameObject.Find("ui_shop_bt_subBt4_1");
		m_ui_shop_bt_subBt4_CheckBox[(int)CDefine.ShopRenewalCashTypeEnum.Free_Candy_Buy_Type]					= m_ui_shop_bt_subBt4_GameObject[(int)CDefine.ShopRenewalCashTypeEnum.Free_Candy_Buy_Type].GetComponent<UICheckbox>();
		m_ui_shop_bt_subBt4_GameObject[(int)CDefine.ShopRenewalCashTypeEnum.Gold_Buy_Type]				= GameObject.Find("ui_shop_bt_subBt4_2");
		m_ui_shop_bt_subBt4_CheckBox[(int)CDefine.ShopRenewalCashTypeEnum.Gold_Buy_Type]					= m_ui_shop_bt_subBt4_GameObject[(int)CDefine.ShopRenewalCashTypeEnum.Gold_Buy_Type].GetComponent<UICheckbox>();
		m_ui_shop_bt_subBt4_GameObject[(int)CDefine.ShopRenewalCashTypeEnum.Magic_Buy_Type]				= GameObject.Find("ui_shop_bt_subBt4_3");
		m_ui_shop_bt_subBt4_CheckBox[(int)CDefine.ShopRenewalCashTypeEnum.Magic_Buy_Type]					= m_ui_shop_bt_subBt4_GameObject[(int)CDefine.ShopRenewalCashTypeEnum.Magic_Buy_Type].GetComponent<UICheckbox>();
		
		m_ui_shop_bt_subBt5_GameObject[(int)CDefine.ShopRenewalHeartTypeEnum.All_Heart_Type]				= GameObject.Find("ui_shop_bt_subBt5_0");
		m_ui_shop_bt_subBt5_CheckBox[(int)CDefine.ShopRenewalHeartTypeEnum.All_Heart_Type]				= m_ui_shop_bt_subBt5_GameObject[(int)CDefine.ShopRenewalHeartTypeEnum.All_Heart_Type].GetComponent<UICheckbox>();

		// Attaches the preview behaviour to the popup and gives it its root object before
		// SetInvoke. ShowPreview depends on this component being present.
		Shop_Preview_popup a = m_ui_shop_img_popup.AddComponent<Shop_Preview_popup>();
		a.Set(this.m_ui_shop_img_popup);
		a.SetInvoke();

		// Falls back to finding GameMain by name when m_GameMain is still null. Edit needs this
		// reference to create buildings.
		if (m_GameMain == null)
		{
			GameObject obj = GameObject.Find("GameMain");
			if (obj != null)
			{
				m_GameMain = obj.GetComponent<GameMain>();
			}
		}

		// Creates every item button for every category once. Later openings reuse these buttons
		// and only rebind them through ShopItemUiData.Reassign.
		AddScrolList();
	}

	/// <summary>
	/// When IsShowFlag is true, opens the buy popup for _ShopCode through
	/// Show_Buy_Popup_After_Inspect_Type. When it is false, passes both arguments to Show. Requires
	/// Init to have attached Shop_Preview_popup to m_ui_shop_img_popup.
	/// </summary>
	public void ShowPreview(bool IsShowFlag, int _ShopCode)
	{
		Shop_Preview_popup preview = m_ui_shop_img_popup.GetComponent<Shop_Preview_popup>();
		
		//	구매 팝업만 띄우는거라면 바로 Preview 출력을 해줄 때 아랫부분 호출
		if(IsShowFlag)
		{
			preview.Show_Buy_Popup_After_Inspect_Type(_ShopCode);
		}
		else
		{
			preview.Show(IsShowFlag, _ShopCode);
		}
	}

	/// <summary>
	/// Unchecks every main and sub-tab checkbox and hides every sub-tab button by moving it to the
	/// non-rendering layer. ShowTab then shows only the active row again.
	/// </summary>
	void	ClearCheckTab()
	{
		Util.Log("&&&&&&&&&&&&&&&&&&&&&&&&&&&ClearCheckTab() ")	;

		for (int i =0;i<(int)CDefine.ShopRenewalTypeEnum.MAX_COUNT; ++i)
		{
			m_ui_shop_bt_mainBt_CheckBox[i].isChecked  =false;
		}
		for (int i = 0; i < (int)CDefine.ShopRenewalMiffyTypeEnum.MAX_COUNT; ++i)
		{
			m_ui_shop_bt_subBt0_CheckBox[i].isChecked  =false;
			ObjLoader.SetLayer_Not_Render(m_ui_shop_bt_subBt0_GameObject[i]);
		}
		for (int i = 0; i < (int)CDefine.ShopRenewalProduceTypeEnum.MAX_COUNT; ++i)
		{
			m_ui_shop_bt_subBt1_CheckBox[i].isChecked  =false;
			ObjLoader.SetLayer_Not_Render(m_ui_shop_bt_subBt1_GameObject[i]);
		}
		for (int i = 0; i < (int)CDefine.ShopRenewalDecoration_TypeEnum.MAX_COUNT; ++i)
		{
			m_ui_shop_bt_subBt2_CheckBox[i].isChecked  =false;
			ObjLoader.SetLayer_Not_Render(m_ui_shop_bt_subBt2_GameObject[i]);
		}
		for (int i = 0; i < (int)CDefine.ShopRenewalSnowgloveTypeEnum.MAX_COUNT; ++i)
		{
			m_ui_shop_bt_subBt3_CheckBox[i].isChecked  =false;
			ObjLoader.SetLayer_Not_Render(m_ui_shop_bt_subBt3_GameObject[i]);
		}
		for (int i = 0; i < (int)CDefine.ShopRenewalCashTypeEnum.MAX_COUNT; ++i)
		{
			m_ui_shop_bt_subBt4_CheckBox[i].isChecked  =false;
			ObjLoader.SetLayer_Not_Render(m_ui_shop_bt_subBt4_GameObject[i]);
		}
		for (int i = 0; i < (int)CDefine.ShopRenewalHeartTypeEnum.MAX_COUNT; ++i)
		{
			m_ui_shop_bt_subBt5_CheckBox[i].isChecked  =false;
			ObjLoader.SetLayer_Not_Render(m_ui_shop_bt_subBt5_GameObject[i]);
		}

	}

	/// <summary>
	/// Rebuilds the tab bar from the saved selection. It checks main tab A, shows that category's
	/// sub-tab buttons and checks sub-tab B, then hides every scroll panel and arms the loading
	/// delay. A must be a valid main tab index and B a valid sub-tab of category A, or the checkbox
	/// lookups go out of range. Process shows the grid itself about one second later by calling
	/// ShowScrollList.
	/// </summary>
	void	ShowTab()
	{
		ClearCheckTab();
		
		// m_BackupShopSelectA indexes the main checkbox array directly, before the switch. So it
		// must lie between 0 and ShopRenewalTypeEnum.MAX_COUNT minus 1; the default branch only
		// skips the sub-tab setup.
		m_ui_shop_bt_mainBt_CheckBox[Global.m_MyInfo.m_BackupShopSelectA].isChecked = true;
		
		switch (Global.m_MyInfo.m_BackupShopSelectA)
		{
		case (int)CDefine.ShopRenewalTypeEnum.Miffy_Type:
			for (int i =0; i<(int)CDefine.ShopRenewalMiffyTypeEnum.MAX_COUNT; i++)
			{
				// A Miffy sub-tab whose grid got no items in AddScrolList stays hidden. In every
				// other category, all sub-tab buttons are shown.
				if (m_TypeBMiffyScrollList_UIGrid[i].transform.GetChildCount()==0)
				{
					ObjLoader.SetLayer_Not_Render(m_ui_shop_bt_subBt0_GameObject[i]);
				}
				else
				{
					ObjLoader.SetLayer_UI(m_ui_shop_bt_subBt0_GameObject[i]);
				}
			}
			m_ui_shop_bt_subBt0_CheckBox[Global.m_MyInfo.m_BackupShopSelectB].isChecked = true;
			break;
		case (int)CDefine.ShopRenewalTypeEnum.Produce_Type:
			for (int i = 0; i<(int)CDefine.ShopRenewalProduceTypeEnum.MAX_COUNT; i++)
			{
				ObjLoader.SetLayer_UI(m_ui_shop_bt_subBt1_GameObject[i]);
			}
			m_ui_shop_bt_subBt1_CheckBox[Global.m_MyInfo.m_BackupShopSelectB].isChecked = true;
			break;
		case (int)CDefine.ShopRenewalTypeEnum.Decoration_Type:
			for (int i = 0; i<(int)CDefine.ShopRenewalDecoration_TypeEnum.MAX_COUNT; i++)
			{
				ObjLoader.SetLayer_UI(m_ui_shop_bt_subBt2_GameObject[i]);
			}
			m_ui_shop_bt_subBt2_CheckBox[Global.m_MyInfo.m_BackupShopSelectB].isChecked = true;
			break;
		case (int)CDefine.ShopRenewalTypeEnum.Snowglove_Type:
			for (int i = 0; i<(int)CDefine.ShopRenewalSnowgloveTypeEnum.MAX_COUNT; i++)
			{
				ObjLoader.SetLayer_UI(m_ui_shop_bt_subBt3_GameObject[i]);
			}
			m_ui_shop_bt_subBt3_CheckBox[Global.m_MyInfo.m_BackupShopSelectB].isChecked = true;
			break;
		case (int)CDefine.ShopRenewalTypeEnum.Cash_Type:
			for (int i = 0; i<(int)CDefine.ShopRenewalCashTypeEnum.MAX_COUNT; i++)
			{
				ObjLoader.SetLayer_UI(m_ui_shop_bt_subBt4_GameObject[i]);
			}
			m_ui_shop_bt_subBt4_CheckBox[Global.m_MyInfo.m_BackupShopSelectB].isChecked = true;
			break;
		case (int)(CDefine.ShopRenewalTypeEnum.Heart_Type):
			for (int i = 0; i<(int)CDefine.ShopRenewalHeartTypeEnum.MAX_COUNT; i++)
			{
				ObjLoader.SetLayer_UI(m_ui_shop_bt_subBt5_GameObject[i]);
			}
			m_ui_shop_bt_subBt5_CheckBox[Global.m_MyInfo.m_BackupShopSelectB].isChecked = true;
			break;
		default:
			break;
		}
		
		// Every panel is hidden here; the chosen one is shown again only when the delay ends.
		for (int i =0; i<(int)CDefine.ShopRenewalMiffyTypeEnum.MAX_COUNT; ++i)
		{
			ObjLoader.SetLayer_Not_Render(m_TypeBMiffyScrollList_UIPanel[i].gameObject);
		}
		for (int i =0; i<(int)CDefine.ShopRenewalProduceTypeEnum.MAX_COUNT; ++i)
		{
			ObjLoader.SetLayer_Not_Render(m_TypeBInteriorScrollList_UIPanel[i].gameObject);
		}
		for (int i =0; i<(int)CDefine.ShopRenewalHeartTypeEnum.MAX_COUNT; ++i)
		{
			ObjLoader.SetLayer_Not_Render(m_TypeBHeartScrollList_UIPanel[i].gameObject);
		}
		for (int i =0; i<(int)CDefine.ShopRenewalDecoration_TypeEnum.MAX_COUNT; ++i)
		{
			ObjLoader.SetLayer_Not_Render(m_TypeBExteriorScrollList_UIPanel[i].gameObject);
		}
		for (int i =0; i<(int)CDefine.ShopRenewalSnowgloveTypeEnum.MAX_COUNT; ++i)
		{
			ObjLoader.SetLayer_Not_Render(m_TypeBSnowgloveScrollList_UIPanel[i].gameObject);
		}
		for (int i =0; i<(int)CDefine.ShopRenewalCashTypeEnum.MAX_COUNT; ++i)
		{
			ObjLoader.SetLayer_Not_Render(m_TypeBCashScrollList_UIPanel[i].gameObject);
		}
		
		// Arms the loading delay. Process adds frame time to m_Time, and once it passes 1.0 second
		// it shows the grid and hides the loading indicator.
		m_Time = 0.0f;
		m_IsLoading = true;
		UiMain.Show_Loading(true);
	}

	/// <summary>
	/// Shows only the scroll panel for the saved category and sub-tab. It then rebinds each item
	/// button in that grid to the table entry at the same position, so a new sort changes which
	/// product each slot shows without recreating buttons. Child i of the grid is paired with list
	/// entry i, so the grid must not hold more children than the list has entries. Finally it sets
	/// mShowDetail so the next Process call scrolls to m_DirectGoShopCode.
	/// </summary>
	void	ShowScrollList()
	{
		Util.Log("Call  ShowScrollList()");
		Util.Log("Global.m_MyInfo.m_BackupShopSelectB : "+ Global.m_MyInfo.m_BackupShopSelectB);
		
		for (int i =0; i<(int)CDefine.ShopRenewalMiffyTypeEnum.MAX_COUNT; ++i)
		{
			ObjLoader.SetLayer_Not_Render(m_TypeBMiffyScrollList_UIPanel[i].gameObject);
		}
		for (int i =0; i<(int)CDefine.ShopRenewalProduceTypeEnum.MAX_COUNT; ++i)
		{
			ObjLoader.SetLayer_Not_Render(m_TypeBInteriorScrollList_UIPanel[i].gameObject);
		}
		for (int i =0; i<(int)CDefine.ShopRenewalHeartTypeEnum.MAX_COUNT; ++i)
		{
			ObjLoader.SetLayer_Not_Render(m_TypeBHeartScrollList_UIPanel[i].gameObject);
		}
		for (int i =0; i<(int)CDefine.ShopRenewalDecoration_TypeEnum.MAX_COUNT; ++i)
		{
			ObjLoader.SetLayer_Not_Render(m_TypeBExteriorScrollList_UIPanel[i].gameObject);
		}
		for (int i =0; i<(int)CDefine.ShopRenewalSnowgloveTypeEnum.MAX_COUNT; ++i)
		{
			ObjLoader.SetLayer_Not_Render(m_TypeBSnowgloveScrollList_UIPanel[i].gameObject);
		}
		for (int i =0; i<(int)CDefine.ShopRenewalCashTypeEnum.MAX_COUNT; ++i)
		{
			ObjLoader.SetLayer_Not_Render(m_TypeBCashScrollList_UIPanel[i].gameObject);
		}

		switch (Global.m_MyInfo.m_BackupShopSelectA)
		{
			case (int)CDefine.ShopRenewalTypeEnum.Miffy_Type:
				// B indexes the chosen category's panel array, so it must be a valid sub-tab of
				// that category. The main tab handlers ensure this by resetting B whenever they
				// change A.
				ObjLoader.SetLayer_UI(m_TypeBMiffyScrollList_UIPanel[Global.m_MyInfo.m_BackupShopSelectB].gameObject);
				break;
			case (int)CDefine.ShopRenewalTypeEnum.Produce_Type:
				ObjLoader.SetLayer_UI(m_TypeBInteriorScrollList_UIPanel[Global.m_MyInfo.m_BackupShopSelectB].gameObject);
				break;
			case (int)CDefine.ShopRenewalTypeEnum.Decoration_Type:
				ObjLoader.SetLayer_UI(m_TypeBExteriorScrollList_UIPanel[Global.m_MyInfo.m_BackupShopSelectB].gameObject);
				break;
			case (int)CDefine.ShopRenewalTypeEnum.Snowglove_Type:
				ObjLoader.SetLayer_UI(m_TypeBSnowgloveScrollList_UIPanel[Global.m_MyInfo.m_BackupShopSelectB].gameObject);
				break;
			case (int)CDefine.ShopRenewalTypeEnum.Cash_Type:
				ObjLoader.SetLayer_UI(m_TypeBCashScrollList_UIPanel[Global.m_MyInfo.m_BackupShopSelectB].gameObject);
				break;
			case (int)CDefine.ShopRenewalTypeEnum.Heart_Type:
				ObjLoader.SetLayer_UI(m_TypeBHeartScrollList_UIPanel[Global.m_MyInfo.m_BackupShopSelectB].gameObject);
				break;
			default:
				break;
		}
		
		// For a category outside the switch, gridTransform stays null and child_cnt stays 0; the
		// early return below handles that case.
		Transform gridTransform = null;
		int child_cnt= 0;
		
		ShopItemUiData sd = null;
		
		switch (Global.m_MyInfo.m_BackupShopSelectA)
		{
			case (int)CDefine.ShopRenewalTypeEnum.Miffy_Type:
				gridTransform = m_TypeBMiffyScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform;
				child_cnt = m_TypeBMiffyScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform.GetChildCount();
				break;
			case (int)CDefine.ShopRenewalTypeEnum.Produce_Type:
				gridTransform = m_TypeBInteriorScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform;
				child_cnt = m_TypeBInteriorScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform.GetChildCount();
				break;
			case (int)CDefine.ShopRenewalTypeEnum.Decoration_Type:
				gridTransform = m_TypeBExteriorScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform;
				child_cnt = m_TypeBExteriorScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform.GetChildCount();
				break;
			case (int)CDefine.ShopRenewalTypeEnum.Snowglove_Type:
				gridTransform = m_TypeBSnowgloveScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform;
				child_cnt = m_TypeBSnowgloveScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform.GetChildCount();
				break;
			case (int)CDefine.ShopRenewalTypeEnum.Cash_Type:
				gridTransform = m_TypeBCashScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform;
				child_cnt = m_TypeBCashScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform.GetChildCount();
				break;
			case (int)CDefine.ShopRenewalTypeEnum.Heart_Type:
				gridTransform = m_TypeBHeartScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform;
				child_cnt = m_TypeBHeartScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform.GetChildCount();
				break;
			default :
				break;
		}
		
		// Empty grid or unknown category: there is nothing to rebind, and mShowDetail stays false,
		// so no scroll-to-product follows.
		if (	child_cnt <= 0)	return;
		
		for (int i =0; i<child_cnt;++i)
		{
			Transform	item	=	gridTransform.GetChild ( i);
			// Unity's overloaded equality makes a destroyed child compare equal to null, so such
			// slots are skipped.
			if(item == null ||	item.gameObject == null)	continue;
			
			sd = item.gameObject.GetComponent<ShopItemUiData>();
			
			switch (Global.m_MyInfo.m_BackupShopSelectA)
			{
				case (int)CDefine.ShopRenewalTypeEnum.Miffy_Type:
					Util.Log("m_ShopRenewalMiffyList count : "+ pCsv.m_ShopRenewalMiffyList[Global.m_MyInfo.m_BackupShopSelectB].Count);
					Util.Log("ID : "+ pCsv.m_ShopRenewalMiffyList[Global.m_MyInfo.m_BackupShopSelectB][i].ID);
					// Passing the ID from the current table order rebinds this slot to that
					// product.
					sd.Reassign(pCsv.m_ShopRenewalMiffyList[Global.m_MyInfo.m_BackupShopSelectB][i].ID);
					break;
				case (int)CDefine.ShopRenewalTypeEnum.Produce_Type:
					sd.Reassign(pCsv.m_ShopRenewalInteriorList[Global.m_MyInfo.m_BackupShopSelectB][i].ID);
					break;
				case (int)CDefine.ShopRenewalTypeEnum.Decoration_Type:
					sd.Reassign(pCsv.m_ShopRenewalDecorationList[Global.m_MyInfo.m_BackupShopSelectB][i].ID);
					break;
				case (int)CDefine.ShopRenewalTypeEnum.Snowglove_Type:
					sd.Reassign(pCsv.m_ShopRenewalSnowgloveList[Global.m_MyInfo.m_BackupShopSelectB][i].ID);
					break;
				case (int)CDefine.ShopRenewalTypeEnum.Cash_Type:
					sd.Reassign(pCsv.m_ShopRenewalCashList[Global.m_MyInfo.m_BackupShopSelectB][i].ID);
					break;
				case (int)CDefine.ShopRenewalTypeEnum.Heart_Type:
					sd.Reassign(pCsv.m_ShopRenewalHeartList[Global.m_MyInfo.m_BackupShopSelectB][i].ID);
					break;
			}
		}

		mShowDetail = true;
	}

	/// <summary>
	/// Set by ShowScrollList and consumed by Process, which clears it before calling
	/// ShowDetailScrollList. So the scroll-to-product step runs once per ShowScrollList, on the
	/// next Process call.
	/// </summary>
	bool mShowDetail = false;

	/// <summary>
	/// Scrolls the current sub-tab's list so that m_DirectGoShopCode comes into view. It searches
	/// the category's table list for the code and turns the match's index into a drag fraction
	/// between 0 and 1. Example: in a list of 5 entries, a match at index 2 gives 2 / 4 = 0.5, the
	/// middle of the list. A single-entry list gives 0 instead of dividing by zero. If the code is
	/// 0 or not in the current list, the scroll position stays as it is.
	/// </summary>
	void ShowDetailScrollList()
	{
		if (m_DirectGoShopCode != 0)
		{
			int gridTransform_Count = 0;
			float pp = 0.0f;//shopcsv index
			switch (Global.m_MyInfo.m_BackupShopSelectA)
			{
				case (int)CDefine.ShopRenewalTypeEnum.Miffy_Type:
					// The search walks the table list, not the grid, so it follows the same order
					// ShowScrollList used to rebind the slots.
					gridTransform_Count = pCsv.m_ShopRenewalMiffyList[Global.m_MyInfo.m_BackupShopSelectB].Count ;
					for (int i=0;i<gridTransform_Count;++i)
					{
						if (pCsv.m_ShopRenewalMiffyList[Global.m_MyInfo.m_BackupShopSelectB][i].ID == m_DirectGoShopCode)
						{
							pp = (gridTransform_Count > 1) ? (float)(i) / (float)(gridTransform_Count-1) : 0.0f;
							// Sets the horizontal drag position to pp and the vertical one to 0,
							// then stops at the first match.
							m_TypeBMiffyScrollList_UIDraggablePanel[Global.m_MyInfo.m_BackupShopSelectB].SetDragAmount( pp,0, false);
							break;
						}
					}
					break;
				case (int)CDefine.ShopRenewalTypeEnum.Heart_Type:
					gridTransform_Count = pCsv.m_ShopRenewalHeartList[Global.m_MyInfo.m_BackupShopSelectB].Count ;
					for (int i=0;i<gridTransform_Count;++i)
					{
						if (pCsv.m_ShopRenewalHeartList[Global.m_MyInfo.m_BackupShopSelectB][i].ID == m_DirectGoShopCode)
						{
							pp = (gridTransform_Count > 1) ? (float)(i) / (float)(gridTransform_Count-1) : 0.0f;
							m_TypeBHeartScrollList_UIDraggablePanel[Global.m_MyInfo.m_BackupShopSelectB].SetDragAmount( pp,0, false);
							break;
						}
					}
					break;
				case (int)CDefine.ShopRenewalTypeEnum.Produce_Type:
					gridTransform_Count = pCsv.m_ShopRenewalInteriorList[Global.m_MyInfo.m_BackupShopSelectB].Count ;
					for (int i=0;i<gridTransform_Count;++i)
					{
						if (pCsv.m_ShopRenewalInteriorList[Global.m_MyInfo.m_BackupShopSelectB][i].ID == m_DirectGoShopCode)
						{
							pp = (gridTransform_Count > 1) ? (float)(i) / (float)(gridTransform_Count-1) : 0.0f;
							m_TypeBInteriorScrollList_UIDraggablePanel[Global.m_MyInfo.m_BackupShopSelectB].SetDragAmount( pp,0, false);
							break;
						}
					}
					break;
				case (int)CDefine.ShopRenewalTypeEnum.Decoration_Type:
					gridTransform_Count = pCsv.m_ShopRenewalDecorationList[Global.m_MyInfo.m_BackupShopSelectB].Count ;
					for (int i=0;i<gridTransform_Count;++i)
					{
						if (pCsv.m_ShopRenewalDecorationList[Global.m_MyInfo.m_BackupShopSelectB][i].ID == m_DirectGoShopCode)
						{
							pp = (gridTransform_Count > 1) ? (float)(i) / (float)(gridTransform_Count-1) : 0.0f;
							m_TypeBExteriorScrollList_UIDraggablePanel[Global.m_MyInfo.m_BackupShopSelectB].SetDragAmount( pp,0, false);
							break;
						}
					}
					break;
				case (int)CDefine.ShopRenewalTypeEnum.Snowglove_Type:
					gridTransform_Count = pCsv.m_ShopRenewalSnowgloveList[Global.m_MyInfo.m_BackupShopSelectB].Count ;
					for (int i=0;i<gridTransform_Count;++i)
					{
						if (pCsv.m_ShopRenewalSnowgloveList[Global.m_MyInfo.m_BackupShopSelectB][i].ID == m_DirectGoShopCode)
						{
							pp = (gridTransform_Count > 1) ? (float)(i) / (float)(gridTransform_Count-1) : 0.0f;
							m_TypeBSnowgloveScrollList_UIDraggablePanel[Global.m_MyInfo.m_BackupShopSelectB].SetDragAmount( pp,0, false);
							break;
						}
					}
					break;
				case (int)CDefine.ShopRenewalTypeEnum.Cash_Type:
					gridTransform_Count = pCsv.m_ShopRenewalCashList[Global.m_MyInfo.m_BackupShopSelectB].Count ;
					for (int i=0;i<gridTransform_Count;++i)
					{
						if (pCsv.m_ShopRenewalCashList[Global.m_MyInfo.m_BackupShopSelectB][i].ID == m_DirectGoShopCode)
						{
							pp = (gridTransform_Count > 1) ? (float)(i) / (float)(gridTransform_Count-1) : 0.0f;
							m_TypeBCashScrollList_UIDraggablePanel[Global.m_MyInfo.m_BackupShopSelectB].SetDragAmount( pp,0, false);
							break;
						}
					}
					break;
				default :
					break;
			}
		}
	}
	
	/// <summary>
	/// Runs the parameterless Reassign on each item button in the current sub-tab's grid, then
	/// updates the header currency labels. It returns early, skipping the label update, when the
	/// grid is empty or the category is not in the switch.
	/// </summary>
	public void UpdateAnsUpdate()
	{
		UnityEngine.Transform	gridTransform = null;
		int		child_cnt= 0;
		
		ShopItemUiData sd = null;
		
		switch (Global.m_MyInfo.m_BackupShopSelectA)
		{
			case (int)CDefine.ShopRenewalTypeEnum.Miffy_Type:
				gridTransform = m_TypeBMiffyScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform;
				child_cnt = m_TypeBMiffyScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform.GetChildCount();
				break;
			case (int)CDefine.ShopRenewalTypeEnum.Produce_Type:
				gridTransform = m_TypeBInteriorScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform;
				child_cnt = m_TypeBInteriorScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform.GetChildCount();
				break;
			case (int)CDefine.ShopRenewalTypeEnum.Decoration_Type:
				gridTransform = m_TypeBExteriorScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform;
				child_cnt = m_TypeBExteriorScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform.GetChildCount();
				break;
			case (int)CDefine.ShopRenewalTypeEnum.Snowglove_Type:
				gridTransform = m_TypeBSnowgloveScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform;
				child_cnt = m_TypeBSnowgloveScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform.GetChildCount();
				break;
			case (int)CDefine.ShopRenewalTypeEnum.Cash_Type:
				gridTransform = m_TypeBCashScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform;
				child_cnt = m_TypeBCashScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform.GetChildCount();
				break;
			case (int)CDefine.ShopRenewalTypeEnum.Heart_Type:
				gridTransform = m_TypeBHeartScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform;
				child_cnt = m_TypeBHeartScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform.GetChildCount();
				break;
			default :
				break;
		}
		
		if (child_cnt <= 0)				return;

		for (int i =0; i<child_cnt;++i)
		{
			Transform	item	=	gridTransform.GetChild ( i);
			if(item == null ||	item.gameObject == null)	continue;
			
			sd = item.gameObject.GetComponent<ShopItemUiData>();
			
			switch (Global.m_MyInfo.m_BackupShopSelectA)
			{
				case (int)CDefine.ShopRenewalTypeEnum.Miffy_Type:
					sd.Reassign();
					break;
				case (int)CDefine.ShopRenewalTypeEnum.Produce_Type:
					sd.Reassign();
					break;
				case (int)CDefine.ShopRenewalTypeEnum.Decoration_Type:
					sd.Reassign();
					break;
				case (int)CDefine.ShopRenewalTypeEnum.Snowglove_Type:
					sd.Reassign();
					break;
				case (int)CDefine.ShopRenewalTypeEnum.Cash_Type:
					sd.Reassign();
					break;
				default :
					break;
			}
		}
		
		ShowMyInfo();
	}

	/// <summary>
	/// Builds every item button once, category by category, from the table's per-category lists, in
	/// the order Miffy, Heart, Produce, Decoration, Snowglove, Cash. After filling each grid it
	/// repositions the grid's children, refreshes the panel and restricts the scroll view to its
	/// bounds. This way each list is laid out before it is first shown.
	/// </summary>
	void	AddScrolList()
	{
		// The Miffy lists are walked by j, but AddItem picks the grid from each entry's Type2 and
		// event type, so list j does not have to feed grid j.
		for (int j=0;j<(int)CDefine.ShopRenewalMiffyTypeEnum.MAX_COUNT;++j)
		{
			for (int i = 0; i < pCsv.m_ShopRenewalMiffyList[j].Count; ++i) 
			{
				// Only Miffy entries pass m_EventType, which AddItem uses to pick among the Miffy
				// grids; the other categories use the default of 99.
				AddItem(pCsv.m_ShopRenewalMiffyList[j][i].ID, pCsv.m_ShopRenewalMiffyList[j][i].Type1, pCsv.m_ShopRenewalMiffyList[j][i].Type2, pCsv.m_ShopRenewalMiffyList[j][i].m_EventType);
			}
			m_TypeBMiffyScrollList_UIGrid[j].Reposition();
			m_TypeBMiffyScrollList_UIPanel[j].Refresh();
			m_TypeBMiffyScrollList_UIDraggablePanel[j].RestrictWithinBounds(false);
		}
		for (int j=0;j<(int)CDefine.ShopRenewalHeartTypeEnum.MAX_COUNT;++j)
		{
			for (int i = 0; i < pCsv.m_ShopRenewalHeartList[j].Count; ++i) 
			{
				AddItem(pCsv.m_ShopRenewalHeartList[j][i].ID, pCsv.m_ShopRenewalHeartList[j][i].Type1, pCsv.m_ShopRenewalHeartList[j][i].Type2);
			}
			m_TypeBHeartScrollList_UIGrid[j].Reposition();
			m_TypeBHeartScrollList_UIPanel[j].Refresh();
			m_TypeBHeartScrollList_UIDraggablePanel[j].RestrictWithinBounds(false);
		}
		for (int j=0;j<(int)CDefine.ShopRenewalProduceTypeEnum.MAX_COUNT;++j)
		{
			for (int i = 0; i < pCsv.m_ShopRenewalInteriorList[j].Count; ++i) 
			{
				AddItem(pCsv.m_ShopRenewalInteriorList[j][i].ID, pCsv.m_ShopRenewalInteriorList[j][i].Type1, pCsv.m_ShopRenewalInteriorList[j][i].Type2);
			}
			m_TypeBInteriorScrollList_UIGrid[j].Reposition();
			m_TypeBInteriorScrollList_UIPanel[j].Refresh();
			m_TypeBInteriorScrollList_UIDraggablePanel[j].RestrictWithinBounds(false);
		}
		for (int j=0;j<(int)CDefine.ShopRenewalDecoration_TypeEnum.MAX_COUNT;++j)
		{
			for (int i = 0; i < pCsv.m_ShopRenewalDecorationList[j].Count; ++i) 
			{
				AddItem(pCsv.m_ShopRenewalDecorationList[j][i].ID, pCsv.m_ShopRenewalDecorationList[j][i].Type1, pCsv.m_ShopRenewalDecorationList[j][i].Type2);
			}
			m_TypeBExteriorScrollList_UIGrid[j].Reposition();
			m_TypeBExteriorScrollList_UIPanel[j].Refresh();
			m_TypeBExteriorScrollList_UIDraggablePanel[j].RestrictWithinBounds(false);
		}
		for (int j=0;j<(int)CDefine.ShopRenewalSnowgloveTypeEnum.MAX_COUNT;++j)
		{
			for (int i = 0; i <pCsv.m_ShopRenewalSnowgloveList[j].Count; ++i) 
			{
				AddItem(pCsv.m_ShopRenewalSnowgloveList[j][i].ID, pCsv.m_ShopRenewalSnowgloveList[j][i].Type1, pCsv.m_ShopRenewalSnowgloveList[j][i].Type2);
			}
			m_TypeBSnowgloveScrollList_UIGrid[j].Reposition();
			m_TypeBSnowgloveScrollList_UIPanel[j].Refresh();
			m_TypeBSnowgloveScrollList_UIDraggablePanel[j].RestrictWithinBounds(false);
		}
		for (int j=0;j<(int)CDefine.ShopRenewalCashTypeEnum.MAX_COUNT;++j)
		{
			for (int i = 0; i <pCsv.m_ShopRenewalCashList[j].Count; ++i) 
			{
				AddItem(pCsv.m_ShopRenewalCashList[j][i].ID, pCsv.m_ShopRenewalCashList[j][i].Type1, pCsv.m_ShopRenewalCashList[j][i].Type2);
			}
			m_TypeBCashScrollList_UIGrid[j].Reposition();
			m_TypeBCashScrollList_UIPanel[j].Refresh();
			m_TypeBCashScrollList_UIDraggablePanel[j].RestrictWithinBounds(false);
		}
	}

	/// <summary>
	/// Creates one item button from the shared prefab under the grid chosen by _Type1 (category)
	/// and _Type2 (sub-tab), then attaches a ShopItemUiData bound to ShopCode. For Miffy items,
	/// EventType adds an offset to _Type2: 0 for Type_A up to 4 for Type_E. For example, _Type2 0
	/// with EventType Type_C goes into grid 2. Each call adds a new child, so calling it twice for
	/// the same code gives two buttons.
	/// </summary>
	void AddItem(int ShopCode, int _Type1, int _Type2, byte EventType = 99)	//EventType 는 miffy raw 의 type enum 값중 현재 사용할 값만 전달
	{
		GameObject obj = null;
		
		switch (_Type1)
		{
			case (int)CDefine.ShopRenewalTypeEnum.Miffy_Type:
				Util.Log("AddItem : _Type1 : "+ _Type1+" / _Type2 : "+_Type2+" / EventType : "+EventType);
				if(EventType == (byte)CDefine.ShopRenewalMiffyTypeEnum.Type_A)
				{
					Util.Log("EventType == (int)CDefine.ShopRenewalMiffyTypeEnum.Type_A");
					obj = ObjLoader.Create("UI_data/0_prefab/3_scroll/", "ui_shop_scroll_bt_nomal",	m_TypeBMiffyScrollList_UIGrid[_Type2].transform);
				}
				else if(EventType == (byte)CDefine.ShopRenewalMiffyTypeEnum.Type_B)
				{
					Util.Log("EventType == (int)CDefine.ShopRenewalMiffyTypeEnum.Type_B");
					obj = ObjLoader.Create("UI_data/0_prefab/3_scroll/", "ui_shop_scroll_bt_nomal",	m_TypeBMiffyScrollList_UIGrid[_Type2+1].transform);
				}
				else if(EventType == (byte)CDefine.ShopRenewalMiffyTypeEnum.Type_C)
				{
					Util.Log("EventType == (int)CDefine.ShopRenewalMiffyTypeEnum.Type_C");
					obj = ObjLoader.Create("UI_data/0_prefab/3_scroll/", "ui_shop_scroll_bt_nomal",	m_TypeBMiffyScrollList_UIGrid[_Type2+2].transform);
				}
				else if(EventType == (byte)CDefine.ShopRenewalMiffyTypeEnum.Type_D)
				{
					Util.Log("EventType == (int)CDefine.ShopRenewalMiffyTypeEnum.Type_D");
					obj = ObjLoader.Create("UI_data/0_prefab/3_scroll/", "ui_shop_scroll_bt_nomal",	m_TypeBMiffyScrollList_UIGrid[_Type2+3].transform);
				}
				else if(EventType == (byte)CDefine.ShopRenewalMiffyTypeEnum.Type_E)
				{
					Util.Log("EventType == (int)CDefine.ShopRenewalMiffyTypeEnum.Type_E");
					obj = ObjLoader.Create("UI_data/0_prefab/3_scroll/", "ui_shop_scroll_bt_nomal",	m_TypeBMiffyScrollList_UIGrid[_Type2+4].transform);
				}
				break;
			case (int)CDefine.ShopRenewalTypeEnum.Produce_Type:
				// Items outside the Miffy category go straight into the grid at index _Type2 of
				// their category.
				obj		= ObjLoader.Create("UI_data/0_prefab/3_scroll/", "ui_shop_scroll_bt_nomal",	m_TypeBInteriorScrollList_UIGrid[_Type2].transform);	//	_Type2
				break;
			case (int)CDefine.ShopRenewalTypeEnum.Decoration_Type:
				obj		= ObjLoader.Create("UI_data/0_prefab/3_scroll/", "ui_shop_scroll_bt_nomal",	m_TypeBExteriorScrollList_UIGrid[_Type2].transform);	//	_Type2
				break;
			case (int)CDefine.ShopRenewalTypeEnum.Snowglove_Type:
				obj		= ObjLoader.Create("UI_data/0_prefab/3_scroll/", "ui_shop_scroll_bt_nomal",	m_TypeBSnowgloveScrollList_UIGrid[_Type2].transform);	//	_Type2
				break;
			case (int)CDefine.ShopRenewalTypeEnum.Cash_Type:
				obj		= ObjLoader.Create("UI_data/0_prefab/3_scroll/", "ui_shop_scroll_bt_nomal",	m_TypeBCashScrollList_UIGrid[_Type2].transform);		//	_Type2
				break;
			case (int)CDefine.ShopRenewalTypeEnum.Heart_Type:
				obj	= ObjLoader.Create("UI_data/0_prefab/3_scroll/", "ui_shop_scroll_bt_nomal",	m_TypeBHeartScrollList_UIGrid[_Type2].transform);
				break;
			default:
				break;
		}
		
		// Setup receives both the button object and its product code. ShowScrollList later rebinds
		// this same component to other codes through Reassign.
		ShopItemUiData	sd = obj.AddComponent<ShopItemUiData>();
		sd.Setup(obj, ShopCode);
		sd.SetInvoke(obj.transform);
	}
	
	/// <summary>
	/// Main tab handlers. Each one selects its category, resets the sub-tab to that category's
	/// first value and calls ShowTab, so switching categories always goes through the one-second
	/// loading delay.
	/// </summary>
	void	ui_shop_bt_mainBt0()
	{
		Util.Log("**********ui_shop_bt_mainBt0");
		Global.m_MyInfo.m_BackupShopSelectA = (int)CDefine.ShopRenewalTypeEnum.Miffy_Type;

		Global.m_MyInfo.m_BackupShopSelectB = (int)CDefine.ShopRenewalMiffyTypeEnum.Type_A;
		ShowTab();
	}
	
	void 	ui_shop_bt_mainBt1()
	{
		Global.m_MyInfo.m_BackupShopSelectA = (int)CDefine.ShopRenewalTypeEnum.Produce_Type;
		Global.m_MyInfo.m_BackupShopSelectB = (int)CDefine.ShopRenewalProduceTypeEnum.Table_Type;
		ShowTab();
	}
	
	void 	ui_shop_bt_mainBt2()
	{
		Global.m_MyInfo.m_BackupShopSelectA = (int)CDefine.ShopRenewalTypeEnum.Decoration_Type;
		Global.m_MyInfo.m_BackupShopSelectB = (int)CDefine.ShopRenewalDecoration_TypeEnum.Floor_WallType;
		ShowTab();
	}
	
	void 	ui_shop_bt_mainBt3()
	{
		Global.m_MyInfo.m_BackupShopSelectA = (int)CDefine.ShopRenewalTypeEnum.Snowglove_Type;
		Global.m_MyInfo.m_BackupShopSelectB = (int)CDefine.ShopRenewalSnowgloveTypeEnum.Glove_Extend_Type;
		ShowTab();
	}
	
	void 	ui_shop_bt_mainBt4()
	{
		Global.m_MyInfo.m_BackupShopSelectA = (int)CDefine.ShopRenewalTypeEnum.Cash_Type;
		Global.m_MyInfo.m_BackupShopSelectB = (int)CDefine.ShopRenewalCashTypeEnum.Candy_Direct_Buy_Type;
		ShowTab();
	}
	
	void 	ui_shop_bt_mainBt5()
	{
		Global.m_MyInfo.m_BackupShopSelectA = (int)CDefine.ShopRenewalTypeEnum.Heart_Type;
		Global.m_MyInfo.m_BackupShopSelectB = (int)CDefine.ShopRenewalHeartTypeEnum.All_Heart_Type;
		ShowTab();
	}

	
	/// <summary>
	/// Sub-tab handlers change only m_BackupShopSelectB and call ShowScrollList directly, so
	/// switching within a category shows the list at once, with no loading delay.
	/// m_BackupShopSelectA keeps the category set by the last main tab or opening.
	/// </summary>
	void	ui_shop_bt_subBt0_0()
	{
		Global.m_MyInfo.m_BackupShopSelectB = (int)CDefine.ShopRenewalMiffyTypeEnum.Type_A;
		ShowScrollList();
	}
	
	void	ui_shop_bt_subBt0_1()
	{
		Global.m_MyInfo.m_BackupShopSelectB = (int)CDefine.ShopRenewalMiffyTypeEnum.Type_B;
		ShowScrollList();
	}
	
	void	ui_shop_bt_subBt0_2()
	{
		Global.m_MyInfo.m_BackupShopSelectB = (int)CDefine.ShopRenewalMiffyTypeEnum.Type_C;
		ShowScrollList();
	}

	void	ui_shop_bt_subBt0_3()
	{
		Global.m_MyInfo.m_BackupShopSelectB = (int)CDefine.ShopRenewalMiffyTypeEnum.Type_D;
		ShowScrollList();
	}

	void	ui_shop_bt_subBt0_4()
	{
		Global.m_MyInfo.m_BackupShopSelectB = (int)CDefine.ShopRenewalMiffyTypeEnum.Type_E;
		ShowScrollList();
	}

	
	void	ui_shop_bt_subBt1_0()
	{
		Global.m_MyInfo.m_BackupShopSelectB = (int)CDefine.ShopRenewalProduceTypeEnum.Table_Type;
		ShowScrollList();
	}
	
	void	ui_shop_bt_subBt1_1()
	{
		Global.m_MyInfo.m_BackupShopSelectB = (int)CDefine.ShopRenewalProduceTypeEnum.Produce_Interior_Type;
		ShowScrollList();
	}
	
	void	ui_shop_bt_subBt1_2()
	{
		Global.m_MyInfo.m_BackupShopSelectB = (int)CDefine.ShopRenewalProduceTypeEnum.Produce_Interior_Friend_Type;
		ShowScrollList();
	}
	
	void	ui_shop_bt_subBt1_3()
	{
	}



	void	ui_shop_bt_subBt2_0()
	{
		Global.m_MyInfo.m_BackupShopSelectB = (int)CDefine.ShopRenewalDecoration_TypeEnum.Floor_WallType;
		ShowScrollList();
	}
	
	void	ui_shop_bt_subBt2_1()
	{
		Global.m_MyInfo.m_BackupShopSelectB = (int)CDefine.ShopRenewalDecoration_TypeEnum.Deco_Props_Type;
		ShowScrollList();
	}
	
	void	ui_shop_bt_subBt2_2()
	{
		Global.m_MyInfo.m_BackupShopSelectB = (int)CDefine.ShopRenewalDecoration_TypeEnum.Air_Props_Type;
		ShowScrollList();
	}
	
	void	ui_shop_bt_subBt2_3()
	{
		Global.m_MyInfo.m_BackupShopSelectB = (int)CDefine.ShopRenewalDecoration_TypeEnum.Way_Type;
		ShowScrollList();
	}
	
	void	ui_shop_bt_subBt2_4()
	{
		Global.m_MyInfo.m_BackupShopSelectB = (int)CDefine.ShopRenewalDecoration_TypeEnum.Sign_Type;
		ShowScrollList();
	}


	
	void	ui_shop_bt_subBt3_0()
	{
		Global.m_MyInfo.m_BackupShopSelectB = (int)CDefine.ShopRenewalSnowgloveTypeEnum.Glove_Extend_Type;
		ShowScrollList();
	}
	
	void	ui_shop_bt_subBt3_1()
	{
		Global.m_MyInfo.m_BackupShopSelectB = (int)CDefine.ShopRenewalSnowgloveTypeEnum.Snowglove_Type;
		ShowScrollList();
	}
	
	void	ui_shop_bt_subBt3_2()
	{
		Global.m_MyInfo.m_BackupShopSelectB = (int)CDefine.ShopRenewalSnowgloveTypeEnum.BackGround_Type;
		ShowScrollList();
	}
	
	void	ui_shop_bt_subBt3_3()
	{
		Global.m_MyInfo.m_BackupShopSelectB = (int)CDefine.ShopRenewalSnowgloveTypeEnum.Music_Type;
		ShowScrollList();
	}



	void	ui_shop_bt_subBt4_0()
	{
		Global.m_MyInfo.m_BackupShopSelectB = (int)CDefine.ShopRenewalCashTypeEnum.Candy_Direct_Buy_Type;
		ShowScrollList();
	}
	
	void	ui_shop_bt_subBt4_1()
	{
		Global.m_MyInfo.m_BackupShopSelectB = (int)CDefine.ShopRenewalCashTypeEnum.Gold_Buy_Type;
		ShowScrollList();
	}
	
	void	ui_shop_bt_subBt4_3()
	{
		Global.m_MyInfo.m_BackupShopSelectB = (int)CDefine.ShopRenewalCashTypeEnum.Magic_Buy_Type;
		ShowScrollList();
	}

	
	void	ui_shop_bt_subBt5_0()
	{
		Global.m_MyInfo.m_BackupShopSelectB = (int)CDefine.ShopRenewalHeartTypeEnum.All_Heart_Type;
		ShowScrollList();
	}

	
	void	ui_shop_bt_cancel()
	{
		Util.LogError("ui_shop_bt_cancel");
	}
	
	void	ui_shop_bt_buy()
	{
		Util.LogError("ui_shop_bt_buy");
	}

	/// <summary>
	/// Per-frame driver. First, a pending scroll-to-product from the last ShowScrollList runs once.
	/// Then, while the loading delay is armed, frame time accumulates. When it passes 1.0 second,
	/// the grid is shown, the loading indicator is hidden and the timer is reset. Example: at 60
	/// frames per second, with deltas near 0.0167, about the 61st frame pushes m_Time past 1.0. The
	/// scroll-to-product follows on the next call, because mShowDetail is checked before the timer.
	/// </summary>
	public override void Process(float _deltaTime)
	{
		if (mShowDetail)
		{
			// Cleared before the call, so each request triggers the scroll only once.
			mShowDetail = false;
			ShowDetailScrollList();
		}
		
		if (m_IsLoading)
		{
			m_Time +=_deltaTime;
			
			if (m_Time > 1.0f)
			{
				// Cleared before ShowScrollList, so a later Process call cannot show the list a
				// second time for the same delay.
				m_IsLoading =false;
				ShowScrollList();
			
				UiMain.Show_Loading(false);
				
				m_Time = 0.0f;
			}
		}
	}

	/// <summary>
	/// Schedules Recovery_From_Preview_Setting2 one second later through MonoBehaviour.Invoke.
	/// Invoke finds the method by its name string, so renaming that method breaks the call without
	/// a compile error.
	/// </summary>
	public void Return_From_Preview()
	{
		Invoke("Recovery_From_Preview_Setting2", 1.0f);
	}

	/// <summary>
	/// Restores the world view after a preview. It reloads the player's globe and background image
	/// by their stored IDs and sets the camera zoom back to Global.m_Prev_ZoomRate.
	/// </summary>
	void Recovery_From_Preview_Setting2()
	{
		int globeID	= Global.m_MyInfo.GetGlobeID();
		BG_EtcMgr.Load_Globe( globeID );

		int backImage	= Global.m_MyInfo.GetBackImage();
		BG_EtcMgr.Load_BGI( backImage );

		Global.Get_RpCam().Zoom_byRate( Global.m_Prev_ZoomRate );
	}
}
