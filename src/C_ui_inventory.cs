/*
 * Shows a paged inventory window of ten slots per page across five item categories. Each slot's
 * child objects are shown or hidden by moving them between the UI layer and a non-rendering layer,
 * and item records come from InventoryMgr. Open or a category tab first resets the slots with
 * Clear. It then either asks the server to load that category or, if the category is already
 * loaded, calls Setting, which maps slot i to record 10*m_CurrentPage+i and picks the empty, add,
 * equipped or plain layout for it. Clicking a plain item selects it and shows its sell and use
 * buttons, which act on the shared m_SelectIndex; the server's delete and equip replies come back
 * through the Recv methods, which update InventoryMgr, re-sort and redraw only when that category
 * is on screen.
 */
using UnityEngine;

public class C_ui_inventory : UiBase
{
	//     내부 제어를 위한 Index Type
	public enum IndexType
	{
		/// <summary>
		/// Zero is also the default of a new IndexType array, but Initialize and Clear set every
		/// slot to eTYPE_NONE_ITEM, so this value appears only after SetEmpteSlotRenderState runs
		/// for a record whose inven key is -1.
		/// </summary>
		eTYPE_EMPTE_ITEM = 0,           // 인벤 공간이 남은 경우
		eTYPE_EXIST_ITEM = 1,           // 현재 아이템 보여주는 중
		/// <summary>
		/// Set for records whose inven key is -2; such a slot shows the add button, which leads to
		/// BuyAdd.
		/// </summary>
		eTYPE_ADD_ITEM,                 // 인벤 추가 하는 경우
		/// <summary>
		/// Set only for the emblem, background image and music categories when the record's equip
		/// flag is 1; SelectItem ignores slots in this state, so an equipped item cannot be picked
		/// for sell or use.
		/// </summary>
		eTYPE_EQUIP_ITEM,               // 선택된 아이템인 경우
		/// <summary>
		/// At most one slot holds this state, because SelectItem rolls every selected slot back
		/// before it selects a new one. The sell and use paths act only when m_SelectIndex points
		/// at a slot in this state.
		/// </summary>
		eTYPE_SELECT_ITEM,              // 아이템이 선택된 경우.
		/// <summary>
		/// Slots past the end of the record list keep this state after Setting, because Setting
		/// skips them and Clear has already hidden them.
		/// </summary>
		eTYPE_NONE_ITEM,                // 아이템이 없는 경우(Index Out).
	}

	// Label : CurrentPage
	UILabel		m_PageInfo = null;

	// Label : Cash
	UILabel		m_ui_inventory_txt_cash = null;

	// radion-Btn
	UICheckbox[] m_TypeRadioButtonList = new UICheckbox[5];
	/// <summary>
	/// Page count per category, indexed by the category's enum value; calculate_MaxPage recomputes
	/// all five entries each time Setting runs.
	/// </summary>
	int[] m_MaxPage = new int[5];

	//         New Image
	GameObject[] m_ui_inventory_img_mainNew = new GameObject[5];

	// Slot
	GameObject[] m_SlotMainList = new GameObject[10];
	/// <summary>
	/// Holder for each slot's item icon; the icon prefab created in the basic and equipped layouts
	/// is parented under this transform.
	/// </summary>
	private GameObject[] m_ui_inventory_img_obj = new GameObject[10];
	private GameObject[] m_ui_inventory_slot_add = new GameObject[10];                                        //  추가
	private UILabel[] m_ui_inventory_slot_txt_add = new UILabel[10];                                         //     텍스트
	/// <summary>
	/// The dark overlay is shown only in the selected layout, together with the sell and use
	/// buttons.
	/// </summary>
	private GameObject[] m_ui_inventory_slot_black = new GameObject[10];                                      //     검은 Image
	private GameObject[] m_ui_inventory_slot_button_sell = new GameObject[10];                                //  버튼
	private GameObject[] m_ui_inventory_slot_button_use = new GameObject[10];                                 // 버튼
	GameObject[] m_ui_inventory_slot_empty = new GameObject[10];                                        //   비었다
	/// <summary>
	/// This image is shown only in the equipped layout and is hidden by every other layout.
	/// </summary>
	GameObject[] m_ui_inventory_slot_select = new GameObject[10];                                                //           선택됨 , 그림
	UILabel[] m_ui_inventory_slot_txt_title = new UILabel[10];
	UILabel[] m_ui_inventory_slot_txt_sell = new UILabel[10];                                                //  판매
	UILabel[] m_ui_inventory_slot_txt_use = new UILabel[10];                                                 // 사용
	GameObject[] m_ui_inventory_img_new = new GameObject[10];                                                // Image
	/// <summary>
	/// The empty text is shown only for free-space records (inven key -1).
	/// </summary>
	GameObject[] m_ui_inventory_slot_txt_empty = new GameObject[10];                                   //              비었습니다.
	UILabel[] m_ui_inventory_slot_txt_select = new UILabel[10];                                            //  착용 텍스트

	/// <summary>
	/// Icon instance created for each slot that shows an item. Every layout method destroys the
	/// previous instance before it draws, so a slot holds at most one icon; the selected layout
	/// keeps the existing one.
	/// </summary>
	GameObject[]	m_pObjIcon = new GameObject[10];

	/// <summary>
	/// Page-relative slot (0 to 9) that was last clicked; every sell and use button acts on this
	/// value rather than on its own number. It stays -1 until the first slot click.
	/// </summary>
	int m_SelectIndex = -1;     // 현재 선택된 아이템
	/// <summary>
	/// Layout state of each on-screen slot. It is written by every layout method and by Clear, and
	/// read by SelectItem, RollBackSelectRender and the sell and use paths.
	/// </summary>
	IndexType[] m_IndexItemList = new IndexType[10];
		
	/// <summary>
	/// Category on screen. It is cast to byte for InventoryMgr and for packets, and to int as the
	/// index into the five-entry tab, marker and page arrays, so its value must be 0 to 4.
	/// </summary>
	eInvenType	m_SelectType;

	// 0 ~ 9  : 만약 현재 인벤 페이지의 값이 1이면 , 열 값은 10~19 그 때의 인덱스.
	// 0 ~ 9	  : 만약 현재 인벤 페이지의 값이 2이면  , 열 값은 20~29 그 때인덱스임.
	int m_CurrentPage = 0;

	/// <summary>
	/// Shop attribute table, assigned in Open. The basic and equipped layouts read each item's icon
	/// route and sprite name from it, so Setting must not run before Open has run once.
	/// </summary>
	private D_shop_renewal_attribute pCsv;
	/// <summary>
	/// Binds every widget by scene name, once. GameObject.Find returns only active objects, so each
	/// named object must be active at this point; for the label lookups, a missing object makes the
	/// GetComponent call throw on a null reference.
	/// </summary>
	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		// 인벤 타입 RadioBtn
		m_TypeRadioButtonList[0] = GameObject.Find("ui_inventory_bt_mainBt0").GetComponent<UICheckbox>();
		m_TypeRadioButtonList[1] = GameObject.Find("ui_inventory_bt_mainBt1").GetComponent<UICheckbox>();
		m_TypeRadioButtonList[2] = GameObject.Find("ui_inventory_bt_mainBt2").GetComponent<UICheckbox>();
		m_TypeRadioButtonList[3] = GameObject.Find("ui_inventory_bt_mainBt3").GetComponent<UICheckbox>();
		m_TypeRadioButtonList[4] = GameObject.Find("ui_inventory_bt_mainBt4").GetComponent<UICheckbox>();

		
		// 최대치
		m_MaxPage[0] = 0;
		m_MaxPage[1] = 0;
		m_MaxPage[2] = 0;
		m_MaxPage[3] = 0;
		m_MaxPage[4] = 0;

		// 새로운 아이템.
		m_ui_inventory_img_mainNew[0] = GameObject.Find("ui_inventory_img_mainNew0");
		m_ui_inventory_img_mainNew[1] = GameObject.Find("ui_inventory_img_mainNew1");
		m_ui_inventory_img_mainNew[2] = GameObject.Find("ui_inventory_img_mainNew2");
		m_ui_inventory_img_mainNew[3] = GameObject.Find("ui_inventory_img_mainNew3");
		m_ui_inventory_img_mainNew[4] = GameObject.Find("ui_inventory_img_mainNew4");

		// 슬롯.
		m_SlotMainList[0] = GameObject.Find("ui_inventory_slot0");
		m_SlotMainList[1] = GameObject.Find("ui_inventory_slot1");
		m_SlotMainList[2] = GameObject.Find("ui_inventory_slot2");
		m_SlotMainList[3] = GameObject.Find("ui_inventory_slot3");
		m_SlotMainList[4] = GameObject.Find("ui_inventory_slot4");
		m_SlotMainList[5] = GameObject.Find("ui_inventory_slot5");
		m_SlotMainList[6] = GameObject.Find("ui_inventory_slot6");
		m_SlotMainList[7] = GameObject.Find("ui_inventory_slot7");
		m_SlotMainList[8] = GameObject.Find("ui_inventory_slot8");
		m_SlotMainList[9] = GameObject.Find("ui_inventory_slot9");

		// 슬롯Img 1
		m_ui_inventory_img_obj[0] = GameObject.Find("ui_inventory_img_obj0");
		m_ui_inventory_img_obj[1] = GameObject.Find("ui_inventory_img_obj1");
		m_ui_inventory_img_obj[2] = GameObject.Find("ui_inventory_img_obj2");
		m_ui_inventory_img_obj[3] = GameObject.Find("ui_inventory_img_obj3");
		m_ui_inventory_img_obj[4] = GameObject.Find("ui_inventory_img_obj4");
		m_ui_inventory_img_obj[5] = GameObject.Find("ui_inventory_img_obj5");
		m_ui_inventory_img_obj[6] = GameObject.Find("ui_inventory_img_obj6");
		m_ui_inventory_img_obj[7] = GameObject.Find("ui_inventory_img_obj7");
		m_ui_inventory_img_obj[8] = GameObject.Find("ui_inventory_img_obj8");
		m_ui_inventory_img_obj[9] = GameObject.Find("ui_inventory_img_obj9");

		// 슬롯 : 추가
		m_ui_inventory_slot_add[0] = GameObject.Find("ui_inventory_slot_add0");
		m_ui_inventory_slot_add[1] = GameObject.Find("ui_inventory_slot_add1");
		m_ui_inventory_slot_add[2] = GameObject.Find("ui_inventory_slot_add2");
		m_ui_inventory_slot_add[3] = GameObject.Find("ui_inventory_slot_add3");
		m_ui_inventory_slot_add[4] = GameObject.Find("ui_inventory_slot_add4");
		m_ui_inventory_slot_add[5] = GameObject.Find("ui_inventory_slot_add5");
		m_ui_inventory_slot_add[6] = GameObject.Find("ui_inventory_slot_add6");
		m_ui_inventory_slot_add[7] = GameObject.Find("ui_inventory_slot_add7");
		m_ui_inventory_slot_add[8] = GameObject.Find("ui_inventory_slot_add8");
		m_ui_inventory_slot_add[9] = GameObject.Find("ui_inventory_slot_add9");

		// 슬롯 : 추가 Txt
		m_ui_inventory_slot_txt_add[0] = GameObject.Find("ui_inventory_slot_txt_add0").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_add[1] = GameObject.Find("ui_inventory_slot_txt_add1").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_add[2] = GameObject.Find("ui_inventory_slot_txt_add2").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_add[3] = GameObject.Find("ui_inventory_slot_txt_add3").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_add[4] = GameObject.Find("ui_inventory_slot_txt_add4").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_add[5] = GameObject.Find("ui_inventory_slot_txt_add5").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_add[6] = GameObject.Find("ui_inventory_slot_txt_add6").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_add[7] = GameObject.Find("ui_inventory_slot_txt_add7").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_add[8] = GameObject.Find("ui_inventory_slot_txt_add8").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_add[9] = GameObject.Find("ui_inventory_slot_txt_add9").GetComponent<UILabel>();

		// 슬롯 : 검은Img
		m_ui_inventory_slot_black[0] = GameObject.Find("ui_inventory_slot_black0");
		m_ui_inventory_slot_black[1] = GameObject.Find("ui_inventory_slot_black1");
		m_ui_inventory_slot_black[2] = GameObject.Find("ui_inventory_slot_black2");
		m_ui_inventory_slot_black[3] = GameObject.Find("ui_inventory_slot_black3");
		m_ui_inventory_slot_black[4] = GameObject.Find("ui_inventory_slot_black4");
		m_ui_inventory_slot_black[5] = GameObject.Find("ui_inventory_slot_black5");
		m_ui_inventory_slot_black[6] = GameObject.Find("ui_inventory_slot_black6");
		m_ui_inventory_slot_black[7] = GameObject.Find("ui_inventory_slot_black7");
		m_ui_inventory_slot_black[8] = GameObject.Find("ui_inventory_slot_black8");
		m_ui_inventory_slot_black[9] = GameObject.Find("ui_inventory_slot_black9");

		// 슬롯 : 판매Btn
		m_ui_inventory_slot_button_sell[0] = GameObject.Find("ui_inventory_slot_button_sell0");
		m_ui_inventory_slot_button_sell[1] = GameObject.Find("ui_inventory_slot_button_sell1");
		m_ui_inventory_slot_button_sell[2] = GameObject.Find("ui_inventory_slot_button_sell2");
		m_ui_inventory_slot_button_sell[3] = GameObject.Find("ui_inventory_slot_button_sell3");
		m_ui_inventory_slot_button_sell[4] = GameObject.Find("ui_inventory_slot_button_sell4");
		m_ui_inventory_slot_button_sell[5] = GameObject.Find("ui_inventory_slot_button_sell5");
		m_ui_inventory_slot_button_sell[6] = GameObject.Find("ui_inventory_slot_button_sell6");
		m_ui_inventory_slot_button_sell[7] = GameObject.Find("ui_inventory_slot_button_sell7");
		m_ui_inventory_slot_button_sell[8] = GameObject.Find("ui_inventory_slot_button_sell8");
		m_ui_inventory_slot_button_sell[9] = GameObject.Find("ui_inventory_slot_button_sell9");

		// 슬롯 : 사용 Btn
		m_ui_inventory_slot_button_use[0] = GameObject.Find("ui_inventory_slot_button_use0");
		m_ui_inventory_slot_button_use[1] = GameObject.Find("ui_inventory_slot_button_use1");
		m_ui_inventory_slot_button_use[2] = GameObject.Find("ui_inventory_slot_button_use2");
		m_ui_inventory_slot_button_use[3] = GameObject.Find("ui_inventory_slot_button_use3");
		m_ui_inventory_slot_button_use[4] = GameObject.Find("ui_inventory_slot_button_use4");
		m_ui_inventory_slot_button_use[5] = GameObject.Find("ui_inventory_slot_button_use5");
		m_ui_inventory_slot_button_use[6] = GameObject.Find("ui_inventory_slot_button_use6");
		m_ui_inventory_slot_button_use[7] = GameObject.Find("ui_inventory_slot_button_use7");
		m_ui_inventory_slot_button_use[8] = GameObject.Find("ui_inventory_slot_button_use8");
		m_ui_inventory_slot_button_use[9] = GameObject.Find("ui_inventory_slot_button_use9");

		//  슬롯: 비었음
		m_ui_inventory_slot_empty[0] = GameObject.Find("ui_inventory_slot_empty0");
		m_ui_inventory_slot_empty[1] = GameObject.Find("ui_inventory_slot_empty1");
		m_ui_inventory_slot_empty[2] = GameObject.Find("ui_inventory_slot_empty2");
		m_ui_inventory_slot_empty[3] = GameObject.Find("ui_inventory_slot_empty3");
		m_ui_inventory_slot_empty[4] = GameObject.Find("ui_inventory_slot_empty4");
		m_ui_inventory_slot_empty[5] = GameObject.Find("ui_inventory_slot_empty5");
		m_ui_inventory_slot_empty[6] = GameObject.Find("ui_inventory_slot_empty6");
		m_ui_inventory_slot_empty[7] = GameObject.Find("ui_inventory_slot_empty7");
		m_ui_inventory_slot_empty[8] = GameObject.Find("ui_inventory_slot_empty8");
		m_ui_inventory_slot_empty[9] = GameObject.Find("ui_inventory_slot_empty9");

		// 슬롯: 선택 Img
		m_ui_inventory_slot_select[0] = GameObject.Find("ui_inventory_slot_select0");
		m_ui_inventory_slot_select[1] = GameObject.Find("ui_inventory_slot_select1");
		m_ui_inventory_slot_select[2] = GameObject.Find("ui_inventory_slot_select2");
		m_ui_inventory_slot_select[3] = GameObject.Find("ui_inventory_slot_select3");
		m_ui_inventory_slot_select[4] = GameObject.Find("ui_inventory_slot_select4");
		m_ui_inventory_slot_select[5] = GameObject.Find("ui_inventory_slot_select5");
		m_ui_inventory_slot_select[6] = GameObject.Find("ui_inventory_slot_select6");
		m_ui_inventory_slot_select[7] = GameObject.Find("ui_inventory_slot_select7");
		m_ui_inventory_slot_select[8] = GameObject.Find("ui_inventory_slot_select8");
		m_ui_inventory_slot_select[9] = GameObject.Find("ui_inventory_slot_select9");
	
		// 슬롯: 제목
		m_ui_inventory_slot_txt_title[0] = GameObject.Find("ui_inventory_slot_txt_title0").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_title[1] = GameObject.Find("ui_inventory_slot_txt_title1").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_title[2] = GameObject.Find("ui_inventory_slot_txt_title2").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_title[3] = GameObject.Find("ui_inventory_slot_txt_title3").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_title[4] = GameObject.Find("ui_inventory_slot_txt_title4").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_title[5] = GameObject.Find("ui_inventory_slot_txt_title5").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_title[6] = GameObject.Find("ui_inventory_slot_txt_title6").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_title[7] = GameObject.Find("ui_inventory_slot_txt_title7").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_title[8] = GameObject.Find("ui_inventory_slot_txt_title8").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_title[9] = GameObject.Find("ui_inventory_slot_txt_title9").GetComponent<UILabel>();


		// 슬롯 : 새로운 아이템
		m_ui_inventory_img_new[0] = GameObject.Find("ui_inventory_img_new0");
		m_ui_inventory_img_new[1] = GameObject.Find("ui_inventory_img_new1");
		m_ui_inventory_img_new[2] = GameObject.Find("ui_inventory_img_new2");
		m_ui_inventory_img_new[3] = GameObject.Find("ui_inventory_img_new3");
		m_ui_inventory_img_new[4] = GameObject.Find("ui_inventory_img_new4");
		m_ui_inventory_img_new[5] = GameObject.Find("ui_inventory_img_new5");
		m_ui_inventory_img_new[6] = GameObject.Find("ui_inventory_img_new6");
		m_ui_inventory_img_new[7] = GameObject.Find("ui_inventory_img_new7");
		m_ui_inventory_img_new[8] = GameObject.Find("ui_inventory_img_new8");
		m_ui_inventory_img_new[9] = GameObject.Find("ui_inventory_img_new9");

		// 슬롯 : 빈 텍스트
		m_ui_inventory_slot_txt_empty[0] = GameObject.Find("ui_inventory_slot_txt_empty0");
		m_ui_inventory_slot_txt_empty[1] = GameObject.Find("ui_inventory_slot_txt_empty1");
		m_ui_inventory_slot_txt_empty[2] = GameObject.Find("ui_inventory_slot_txt_empty2");
		m_ui_inventory_slot_txt_empty[3] = GameObject.Find("ui_inventory_slot_txt_empty3");
		m_ui_inventory_slot_txt_empty[4] = GameObject.Find("ui_inventory_slot_txt_empty4");
		m_ui_inventory_slot_txt_empty[5] = GameObject.Find("ui_inventory_slot_txt_empty5");
		m_ui_inventory_slot_txt_empty[6] = GameObject.Find("ui_inventory_slot_txt_empty6");
		m_ui_inventory_slot_txt_empty[7] = GameObject.Find("ui_inventory_slot_txt_empty7");
		m_ui_inventory_slot_txt_empty[8] = GameObject.Find("ui_inventory_slot_txt_empty8");
		m_ui_inventory_slot_txt_empty[9] = GameObject.Find("ui_inventory_slot_txt_empty9");

		// 슬롯 : 착용
		m_ui_inventory_slot_txt_select[0] = GameObject.Find("ui_inventory_slot_txt_select0").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_select[1] = GameObject.Find("ui_inventory_slot_txt_select1").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_select[2] = GameObject.Find("ui_inventory_slot_txt_select2").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_select[3] = GameObject.Find("ui_inventory_slot_txt_select3").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_select[4] = GameObject.Find("ui_inventory_slot_txt_select4").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_select[5] = GameObject.Find("ui_inventory_slot_txt_select5").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_select[6] = GameObject.Find("ui_inventory_slot_txt_select6").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_select[7] = GameObject.Find("ui_inventory_slot_txt_select7").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_select[8] = GameObject.Find("ui_inventory_slot_txt_select8").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_select[9] = GameObject.Find("ui_inventory_slot_txt_select9").GetComponent<UILabel>();

		// 슬롯 : 판매하기
		m_ui_inventory_slot_txt_sell[0] = GameObject.Find("ui_inventory_slot_txt_sell0").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_sell[1] = GameObject.Find("ui_inventory_slot_txt_sell1").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_sell[2] = GameObject.Find("ui_inventory_slot_txt_sell2").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_sell[3] = GameObject.Find("ui_inventory_slot_txt_sell3").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_sell[4] = GameObject.Find("ui_inventory_slot_txt_sell4").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_sell[5] = GameObject.Find("ui_inventory_slot_txt_sell5").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_sell[6] = GameObject.Find("ui_inventory_slot_txt_sell6").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_sell[7] = GameObject.Find("ui_inventory_slot_txt_sell7").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_sell[8] = GameObject.Find("ui_inventory_slot_txt_sell8").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_sell[9] = GameObject.Find("ui_inventory_slot_txt_sell9").GetComponent<UILabel>();

		// 슬롯  : 사용하기
		m_ui_inventory_slot_txt_use[0] = GameObject.Find("ui_inventory_slot_txt_use0").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_use[1] = GameObject.Find("ui_inventory_slot_txt_use1").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_use[2] = GameObject.Find("ui_inventory_slot_txt_use2").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_use[3] = GameObject.Find("ui_inventory_slot_txt_use3").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_use[4] = GameObject.Find("ui_inventory_slot_txt_use4").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_use[5] = GameObject.Find("ui_inventory_slot_txt_use5").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_use[6] = GameObject.Find("ui_inventory_slot_txt_use6").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_use[7] = GameObject.Find("ui_inventory_slot_txt_use7").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_use[8] = GameObject.Find("ui_inventory_slot_txt_use8").GetComponent<UILabel>();
		m_ui_inventory_slot_txt_use[9] = GameObject.Find("ui_inventory_slot_txt_use9").GetComponent<UILabel>();

		// This label is refreshed from the player's candy each time Setting runs.
		m_ui_inventory_txt_cash = GameObject.Find("ui_inventory_txt_userCash").GetComponent<UILabel>();

		// Page
		m_PageInfo = GameObject.Find("ui_inventory_txt_page").GetComponent<UILabel>();

		// Every slot starts as NONE, so slot clicks do nothing before the first Setting.
		m_IndexItemList[0] = IndexType.eTYPE_NONE_ITEM;
		m_IndexItemList[1] = IndexType.eTYPE_NONE_ITEM;
		m_IndexItemList[2] = IndexType.eTYPE_NONE_ITEM;
		m_IndexItemList[3] = IndexType.eTYPE_NONE_ITEM;
		m_IndexItemList[4] = IndexType.eTYPE_NONE_ITEM;
		m_IndexItemList[5] = IndexType.eTYPE_NONE_ITEM;
		m_IndexItemList[6] = IndexType.eTYPE_NONE_ITEM;
		m_IndexItemList[7] = IndexType.eTYPE_NONE_ITEM;
		m_IndexItemList[8] = IndexType.eTYPE_NONE_ITEM;
		m_IndexItemList[9] = IndexType.eTYPE_NONE_ITEM;

		// Icon
		m_pObjIcon[0] =null;
		m_pObjIcon[1] =null;
		m_pObjIcon[2] =null;
		m_pObjIcon[3] =null;
		m_pObjIcon[4] =null;
		m_pObjIcon[5] =null;
		m_pObjIcon[6] =null;
		m_pObjIcon[7] =null;
		m_pObjIcon[8] =null;
		m_pObjIcon[9] =null;

		// 현재 페이지
		m_CurrentPage = 0;

		// The lookup runs only if the inherited field is still null. UseInvenSendData needs this
		// object to start placing a building.
		if( m_GameMain == null)
			m_GameMain = GameObject.Find("GameMain").GetComponent<GameMain>();
		
		Initialize_text(m_pGO, "ui_inventory_txt_inventoryTitle",		70000241);	
		Initialize_text(m_pGO, "ui_inventory_txt_mainBt0", 				70000584);
		Initialize_text(m_pGO, "ui_inventory_txt_mainBt1", 				70000585);
		Initialize_text(m_pGO, "ui_inventory_txt_mainBt2",				70000586);
		Initialize_text(m_pGO, "ui_inventory_txt_mainBt3", 				70000589);
		Initialize_text(m_pGO, "ui_inventory_txt_mainBt4",				70000590);
	}

	/// <summary>
	/// Undoes what Open switched off: camera scroll and zoom are re-enabled, the default UI is
	/// shown again, guests are shown again and the building guide is turned back on.
	/// </summary>
	public override void Hide()
	{
		base.Hide();
		Global.Set_EnableCamScroll( true);
		Global.Set_EnableCamZoom( true);
		UiMain.Show_DefaultUI( true);

		GuestMgr.Show_All_By_Zoom();			//BTS-3299 : 게스트 가리는 문제 수정.
		BuildingMgr.GuideShow(true);
	}

	// 화면을 비우기
	public void Clear()
	{

		// Hides each slot's root and resets its state to NONE. Icons in m_pObjIcon are left in
		// place until that slot is next drawn by a layout method, which destroys them.
		for(int i =0;i<10;i++)
		{
			ObjLoader.SetLayer_Not_Render( m_SlotMainList[i]);

			m_IndexItemList[i] = IndexType.eTYPE_NONE_ITEM;
		}
	}

	// 신규 슬롯 설치.
	public void SetAddSlotRenderState(int Index,int RealIndex)
	{
		InventoryData ReturnData =  InventoryMgr.GetData((byte)m_SelectType,RealIndex);

		// The add layout keeps only the slot root, the add button and its label visible. Every
		// other child is hidden, so nothing from an item or a selection previously drawn in this
		// slot stays visible after a page change.
		ObjLoader.SetLayer_UI( m_SlotMainList[Index]);
		ObjLoader.SetLayer_Not_Render( m_ui_inventory_img_obj[Index]);
		ObjLoader.SetLayer_UI( m_ui_inventory_slot_add[Index]);
		m_ui_inventory_slot_txt_add[Index].text =csvLoader.m_string_common.GetName(70000261);
		ObjLoader.SetLayer_Not_Render( m_ui_inventory_slot_black[Index]);
		ObjLoader.SetLayer_Not_Render( m_ui_inventory_slot_button_sell[Index]);
		ObjLoader.SetLayer_Not_Render( m_ui_inventory_slot_button_use[Index]);
		ObjLoader.SetLayer_Not_Render( m_ui_inventory_slot_empty[Index]);
		ObjLoader.SetLayer_Not_Render( m_ui_inventory_slot_select[Index]);
		ObjLoader.SetLayer_Not_Render( m_ui_inventory_slot_txt_select[Index].gameObject);
		ObjLoader.SetLayer_Not_Render( m_ui_inventory_slot_txt_title[Index].gameObject);
		ObjLoader.SetLayer_Not_Render( m_ui_inventory_img_new[Index]);
		ObjLoader.SetLayer_Not_Render( m_ui_inventory_slot_txt_empty[Index]);

		// Marking the slot ADD keeps SelectItem from treating it as an item.
		m_IndexItemList[Index] = IndexType.eTYPE_ADD_ITEM;

		// POOL에 있는 친구를..
		if(m_pObjIcon[Index] !=null)
			ObjLoader.Destroy(m_pObjIcon[Index]);
	}

	/// <summary>
	/// Draws a free-space record (inven key -1): only the slot root, the empty background and the
	/// empty text stay visible, and any icon left from an earlier draw of this slot is destroyed.
	/// </summary>
	public void SetEmpteSlotRenderState(int Index,int RealIndex)
	{
		InventoryData ReturnData =  InventoryMgr.GetData((byte)m_SelectType,RealIndex);

		ObjLoader.SetLayer_UI( m_SlotMainList[Index]);
		ObjLoader.SetLayer_Not_Render( m_ui_inventory_img_obj[Index]);
		ObjLoader.SetLayer_Not_Render( m_ui_inventory_slot_add[Index]);
		ObjLoader.SetLayer_Not_Render( m_ui_inventory_slot_black[Index]);
		ObjLoader.SetLayer_Not_Render( m_ui_inventory_slot_button_sell[Index]);
		ObjLoader.SetLayer_Not_Render( m_ui_inventory_slot_button_use[Index]);
		ObjLoader.SetLayer_UI( m_ui_inventory_slot_empty[Index]);
		ObjLoader.SetLayer_Not_Render( m_ui_inventory_slot_select[Index]);
		ObjLoader.SetLayer_Not_Render( m_ui_inventory_slot_txt_title[Index].gameObject);
		ObjLoader.SetLayer_Not_Render( m_ui_inventory_img_new[Index]);
		ObjLoader.SetLayer_UI( m_ui_inventory_slot_txt_empty[Index]);
		ObjLoader.SetLayer_Not_Render( m_ui_inventory_slot_txt_select[Index].gameObject);

		// DB	Index , RealIndex
		m_IndexItemList[Index] = IndexType.eTYPE_EMPTE_ITEM;

		// POOL에 있는 친구를..
		if(m_pObjIcon[Index] !=null)
			ObjLoader.Destroy(m_pObjIcon[Index]);
	}

	// 기본으로 보여줄 카테고리의 값을 준다.
	// Index	: 설정할 버튼 위치
	// RealIndex	: 실제 인벤으로 부터 불러와질 index
	public void SetItemSlot_Basic_RenderState(int Index,int RealIndex)
	{
		if(Util.IsLoging)Util.Log("SetItemSlot_Basic_RenderState( Index : "+Index+ " // RealIndex : "+RealIndex+")");

		// Example: slot 4 on page 1 reads record 14. Index and RealIndex must describe the same
		// slot, or the record drawn will not match the button that was clicked.
		InventoryData ReturnData =  InventoryMgr.GetData((byte)m_SelectType,RealIndex);

		if(Util.IsLoging)Util.Log("m_iInvenKey : "+ReturnData.m_iInvenKey+" // m_iItemID : "+ReturnData.m_iItemID+" // m_i64InputTime : "+ReturnData.m_i64InputTime
			+ " // m_byEquipFlag : "+ReturnData.m_byEquipFlag +" // m_IsNew :"+ReturnData.m_IsNew);

		// Plain item layout: the icon holder, the empty background and the title are shown. The
		// add button, overlay, sell and use buttons, equipped marks and empty text are hidden.
		ObjLoader.SetLayer_UI( m_SlotMainList[Index]);
		ObjLoader.SetLayer_UI( m_ui_inventory_img_obj[Index]);
		ObjLoader.SetLayer_Not_Render( m_ui_inventory_slot_add[Index]);
		ObjLoader.SetLayer_Not_Render( m_ui_inventory_slot_black[Index]);
		ObjLoader.SetLayer_Not_Render( m_ui_inventory_slot_button_sell[Index]);
		ObjLoader.SetLayer_Not_Render( m_ui_inventory_slot_button_use[Index]);
		ObjLoader.SetLayer_UI( m_ui_inventory_slot_empty[Index]);
		ObjLoader.SetLayer_Not_Render( m_ui_inventory_slot_select[Index]);
		ObjLoader.SetLayer_Not_Render( m_ui_inventory_slot_txt_select[Index].gameObject);
		ObjLoader.SetLayer_UI( m_ui_inventory_slot_txt_title[Index].gameObject);
		ObjLoader.SetLayer_Not_Render( m_ui_inventory_slot_txt_empty[Index]);
		
		// The new marker is decided from the flag read at the top of this call, before ClearNew
		// runs on the same record, so it still shows in this draw even though the flag is cleared
		// right after.
		if(ReturnData.m_IsNew ==0)
		{
						ObjLoader.SetLayer_Not_Render( m_ui_inventory_img_new[Index]);
		}
		else
		{
						ObjLoader.SetLayer_UI( m_ui_inventory_img_new[Index]);
		}
		InventoryMgr.ClearNew((byte)m_SelectType,RealIndex);

		// DB	Index , RealIndex
		m_IndexItemList[Index] = IndexType.eTYPE_EXIST_ITEM;

		// The title comes from the item string table, keyed by the record's item ID.
		D_string_item._Data itemNameCsv = csvLoader.m_string_item.GetData(ReturnData.m_iItemID);
		m_ui_inventory_slot_txt_title[Index].text =itemNameCsv.Name;

		// POOL에 있는 친구를..
		if(m_pObjIcon[Index] !=null)
			ObjLoader.Destroy(m_pObjIcon[Index]);

		// 실제 아이템(레벨에 따른) ..
		m_pObjIcon[Index] = ObjLoader.Create("UI_data/0_prefab/2_icon/shop/",pCsv.GetData_byItemCode(ReturnData.m_iItemID).UI_Route, m_ui_inventory_img_obj[Index].transform);
		m_pObjIcon[Index].GetComponent<UISprite>().spriteName = pCsv.GetData_byItemCode(ReturnData.m_iItemID).UI_Icon_Name;
		m_pObjIcon[Index].GetComponent<UISprite>().MakePixelPerfect();
	}

	/// <summary>
	/// Works like the basic layout, but also shows the selection image and the equipped text, and
	/// marks the slot EQUIP so that it cannot be selected for sell or use.
	/// </summary>
	public void SetItemSlot_Equip_RenderState(int Index,int RealIndex)
	{
		if(Util.IsLoging)Util.Log("SetItemSlot_Basic_RenderState( Index : "+Index+ " // RealIndex : "+RealIndex+")");

		InventoryData ReturnData =  InventoryMgr.GetData((byte)m_SelectType,RealIndex);

		if(Util.IsLoging)Util.Log("m_iInvenKey : "+ReturnData.m_iInvenKey+" // m_iItemID : "+ReturnData.m_iItemID+" // m_i64InputTime : "+ReturnData.m_i64InputTime
			+ " // m_byEquipFlag : "+ReturnData.m_byEquipFlag +" // m_IsNew :"+ReturnData.m_IsNew);

		ObjLoader.SetLayer_UI( m_SlotMainList[Index]);
		ObjLoader.SetLayer_UI( m_ui_inventory_img_obj[Index]);
		ObjLoader.SetLayer_Not_Render( m_ui_inventory_slot_add[Index]);
		ObjLoader.SetLayer_Not_Render( m_ui_inventory_slot_black[Index]);
		ObjLoader.SetLayer_Not_Render( m_ui_inventory_slot_button_sell[Index]);
		ObjLoader.SetLayer_Not_Render( m_ui_inventory_slot_button_use[Index]);
		ObjLoader.SetLayer_UI( m_ui_inventory_slot_empty[Index]);
		ObjLoader.SetLayer_UI( m_ui_inventory_slot_select[Index]);
		ObjLoader.SetLayer_UI( m_ui_inventory_slot_txt_title[Index].gameObject);
		ObjLoader.SetLayer_Not_Render( m_ui_inventory_slot_txt_empty[Index]);

		m_ui_inventory_slot_txt_select[Index].text = csvLoader.m_string_common.GetName(70000260);
		
		if(ReturnData.m_IsNew ==0)
		{
						ObjLoader.SetLayer_Not_Render( m_ui_inventory_img_new[Index]);
		}
		else
		{
						ObjLoader.SetLayer_UI( m_ui_inventory_img_new[Index]);
		}
		InventoryMgr.ClearNew((byte)m_SelectType,RealIndex);

		// DB	Index , RealIndex
		m_IndexItemList[Index] = IndexType.eTYPE_EQUIP_ITEM;
		
		D_string_item._Data itemNameCsv = csvLoader.m_string_item.GetData(ReturnData.m_iItemID);
		m_ui_inventory_slot_txt_title[Index].text =itemNameCsv.Name;
	
		// POOL에 있는 친구를..
		if(m_pObjIcon[Index] !=null)
			ObjLoader.Destroy(m_pObjIcon[Index]);

		// 실제 아이템(레벨에 따른) ..
		m_pObjIcon[Index] = ObjLoader.Create("UI_data/0_prefab/2_icon/shop/",pCsv.GetData_byItemCode(ReturnData.m_iItemID).UI_Route, m_ui_inventory_img_obj[Index].transform);
		m_pObjIcon[Index].GetComponent<UISprite>().spriteName = pCsv.GetData_byItemCode(ReturnData.m_iItemID).UI_Icon_Name;
		m_pObjIcon[Index].GetComponent<UISprite>().MakePixelPerfect();

	}

	// 슬롯이 선택될 경우
	public void SetItemSlot_Select_RenderState(int Index,int RealIndex)
	{
		// Turns an item slot into its selected layout: the dark overlay and the sell and use
		// buttons appear, and the empty background is hidden. It does not touch m_pObjIcon, so the
		// icon from the earlier basic draw stays in place.
		InventoryData ReturnData =  InventoryMgr.GetData((byte)m_SelectType,RealIndex);

		ObjLoader.SetLayer_UI( m_SlotMainList[Index]);
		ObjLoader.SetLayer_UI( m_ui_inventory_img_obj[Index]);
		ObjLoader.SetLayer_Not_Render( m_ui_inventory_slot_add[Index]);
		ObjLoader.SetLayer_UI( m_ui_inventory_slot_black[Index]);
		ObjLoader.SetLayer_UI( m_ui_inventory_slot_button_sell[Index]);
		ObjLoader.SetLayer_UI( m_ui_inventory_slot_button_use[Index]);
		ObjLoader.SetLayer_Not_Render( m_ui_inventory_slot_empty[Index]);
		ObjLoader.SetLayer_Not_Render( m_ui_inventory_slot_select[Index]);
		ObjLoader.SetLayer_Not_Render( m_ui_inventory_slot_txt_select[Index].gameObject);
		ObjLoader.SetLayer_UI( m_ui_inventory_slot_txt_title[Index].gameObject);
		ObjLoader.SetLayer_Not_Render( m_ui_inventory_slot_txt_empty[Index]);
		
		if(ReturnData.m_IsNew ==0)
		{
						ObjLoader.SetLayer_Not_Render( m_ui_inventory_img_new[Index]);
		}
		else
		{
						ObjLoader.SetLayer_UI( m_ui_inventory_img_new[Index]);
		}
		// ClearNew runs again here. The marker state shown is still the flag read at the top of
		// this call.
		InventoryMgr.ClearNew((byte)m_SelectType,RealIndex);

		// DB	Index , RealIndex
		m_IndexItemList[Index] = IndexType.eTYPE_SELECT_ITEM;

		D_string_item._Data itemNameCsv = csvLoader.m_string_item.GetData(ReturnData.m_iItemID);

		// The button labels are filled each time a slot is selected, because only the selected
		// layout shows these buttons.
		m_ui_inventory_slot_txt_sell[Index].text = csvLoader.m_string_common.GetName(70000267);//판매 텍스트입니다.
		m_ui_inventory_slot_txt_use[Index].text =csvLoader.m_string_common.GetName(70000266);//사용 텍스트입니다.
	}

	// Page is [1:3] => _index 1확인.
	public void Open(int _OpenIndex)
	{
		// Open moves the UI camera to the UI and popup view and turns off camera scroll and zoom
		// while the window is up.
		Global.SetUICam_To_Ui_and_Popup();
		Global.Set_EnableCamScroll( false);
		Global.Set_EnableCamZoom( false);

		//BTS-3299 : 게스트 가리는 문제 수정.
		GuestMgr.Hide_All();

		// 우선 Index에 대한 정보가 현재 인벤풀이었는지만고 확인한다.
		// 여부에 따라서 , Open을 적절하게 처리한다.
		// True : 해당 인벤의 정보가 Pool이 있었다면, 바로 그 값을 이용하여 화면 갱신.
		// False : 해당 인벤의 정보가 Pool이 없는 경우
		// 패킷을 서버에 보내 Pool을 확보 한 뒤,
		// 해당 값을 이용하여 화면 갱신

		// 풀에 인벤토리 정보가 있으면, 우선 초기화 해준다.
		InventoryMgr.Init();

		// -1 reopens the last category shown. Any other value is taken as an eInvenType and must
		// be 0 to 4, because it indexes the five radio buttons below. m_CurrentPage is not reset
		// here, so reopening keeps the page last viewed.
		if(_OpenIndex ==-1)
		{
		}
		else
		{
			m_SelectType = (eInvenType) _OpenIndex;	// 내가 선택된 ... Index
		}
		InventoryMgr.Clear();

		if( Util.IsLoging) Util.Log("++++++++++m_SelectType : "+m_SelectType);

		// pCsv is set here, before either branch below or any later tab handler can reach Setting.
		pCsv =  csvLoader.m_shop_renewal_attribute;
		// All five tabs are unchecked and all five new markers hidden. Setting turns markers back
		// on for categories that report new items.
		for(int i=0;i<5;i++)
		{
			m_TypeRadioButtonList[i].isChecked =false;
			ObjLoader.SetLayer_Not_Render(m_ui_inventory_img_mainNew[i]);
		}

		m_TypeRadioButtonList[(int)m_SelectType].isChecked =true;


		// Clear runs before the load check. While a load request is pending, every slot stays
		// hidden and in NONE state, so slot clicks do nothing until Setting draws the page.
		Clear();

		// 통신해서 Data 가져와야함.
		if(!InventoryMgr.IsCompleteLoad((byte)m_SelectType))
		{
			// 가 아직 불러와지지 않았다.
			PacketSendMgr.Send_PK_CM_INVEN_LOAD( (byte)m_SelectType, 1);
		}
		else
		{
			// 불러와 졌으니, 세팅해주면 된다.
			Setting();
			// The reset-new request is sent after Setting has drawn the page, so the new markers
			// shown in this pass were computed first.
			PacketSendMgr.Send_PK_CM_RESETNEW_INVEN( (byte)m_SelectType);
		}

		// BTS-2162	: 캐릭이랑 상호 작용 되지 않도록 끔.
		GuestMgr.Hide_All();
		BuildingMgr.GuideShow(false);
	}

	// 화면의 UI들을 세팅해준다.
	public void Setting()
	{
		// Must follow Clear: Setting draws only slots whose record index is below MaxCount, so
		// slots past the end keep the hidden NONE state that Clear gave them. The page label shows
		// m_CurrentPage+1 over the page count, e.g. "1 /  3".
		if( Util.IsLoging) Util.Log("++++++++++ Setting()");

		// 캔디.
		m_ui_inventory_txt_cash.text =Global.m_MyInfo.GetCandy().ToString();

		// 새로운 아이템 표시.
		for(int i =0;i<5;i++)
		{
			// Each tab's new marker follows InventoryMgr for that category index, independent of
			// the category being shown.
			if( InventoryMgr.IsNewItem((byte)i))
				ObjLoader.SetLayer_UI( m_ui_inventory_img_mainNew[i]);
			else
				ObjLoader.SetLayer_Not_Render(m_ui_inventory_img_mainNew[i]);
		}

		// 페이지당 몇개니 ?
		calculate_MaxPage();

		int AddValue = 0;

		// Example: page 2 gives AddValue 20, so slots 0 to 9 show records 20 to 29.
		AddValue = 10*m_CurrentPage;
		if( Util.IsLoging) Util.Log("++++++++++ m_SelectType : "+m_SelectType);
		if( Util.IsLoging) Util.Log("++++++++++ MaxCount : "+InventoryMgr.MaxCount((byte)m_SelectType));
		if( Util.IsLoging) Util.Log("++++++++++ AddValue : "+AddValue+" // m_MaxList : "+ m_MaxPage[(int)(byte)m_SelectType]);
		for(int i =0;i<10;i ++)
		{
			// With MaxCount 23 on page 2, only slots 0 to 2 pass this test; slots 3 to 9 stay
			// hidden.
			if(AddValue + i < InventoryMgr.MaxCount((byte)m_SelectType))
			{
				InventoryData Temp= InventoryMgr.GetData( (byte)m_SelectType,AddValue + i);

				// Inven key -1 marks a free-space record and -2 an add-slot record; any other key
				// is drawn as a real item.
				if(Temp.m_iInvenKey ==-1)
				{
					// 비었다.
					SetEmpteSlotRenderState(i,AddValue + i);
				}
				else if(Temp.m_iInvenKey ==-2)
				{
					// 추가하기.
					SetAddSlotRenderState(i,AddValue + i);
				}
				else
				{
					// 데이터가 있다.

					// 엠블렘 , 배경그림 , 배경음악 체크
					if(m_SelectType ==eInvenType.eTYPE_GLOBE_INVEN ||  //엠블럼
					   m_SelectType ==eInvenType.eTYPE_BACKIMAGE_INVEN ||  //배경그림
					   m_SelectType ==eInvenType.eTYPE_MUSIC_INVEN)  //배경음악
					{
						// 착용 여부 체크
						if(Temp.m_byEquipFlag ==1)
						{
							SetItemSlot_Equip_RenderState(i,AddValue + i);		//착용중
						}
						else
						{
							SetItemSlot_Basic_RenderState(i,AddValue + i);
						}
					}
					else
					{
						// Interior and exterior items always use the basic layout, whatever their
						// equip flag holds.
						SetItemSlot_Basic_RenderState(i,AddValue + i);
					}
				}
			}
		}

		// BTS-2062	: page는 +1수정.
		m_PageInfo.text = string.Format("{0} /  {1}",m_CurrentPage +1,m_MaxPage[(int)(byte)m_SelectType]);
	}

	// calculate Maxpage.
	public void calculate_MaxPage()
	{
		// Takes the ceiling of MaxCount/10 for every category. Example: 23 records give 2 full
		// pages plus 1 for the remainder, so 3; 20 give 2; 0 give 0, and the label then reads "1 /
		// 0".
		for(int i =0;i<5;i++)
		{
			m_MaxPage[i] = InventoryMgr.MaxCount((byte)i) / 10;
			int ModValue = InventoryMgr.MaxCount((byte)i) % 10;

			if(ModValue != 0)
				m_MaxPage[i]++;

			if(Util.IsLoging) Util.Log("*************m_MaxPage "+InventoryMgr.MaxCount((byte)i) / 10);
			if(Util.IsLoging) Util.Log("MaxCount "+InventoryMgr.MaxCount((byte)i));
		}
	}

	// 실내 인벤 버튼
	public void ui_inventory_bt_mainBt0()
	{
		// In both branches the page resets to 0 and Clear runs before anything is drawn, so
		// records from the previous category never stay on screen. When the category is not loaded
		// yet, only the load request goes out and the slots stay empty.
		m_SelectType = eInvenType.eTYPE_INTERIOR_INVEN;
		// Open checks the radio button at (int)m_SelectType, while each tab handler checks a fixed
		// position. The button order must match the enum values for both paths to highlight the
		// same tab.
		for(int i=0;i<5;i++)m_TypeRadioButtonList[i].isChecked =false;
		m_TypeRadioButtonList[0].isChecked =true;

		if(!InventoryMgr.IsCompleteLoad((byte)m_SelectType))
		{
			// 가 아직 불러와지지 않았다.
			PacketSendMgr.Send_PK_CM_INVEN_LOAD( (byte)m_SelectType, 1);

			m_CurrentPage =0;
			Clear();
		}
		else
		{
			m_CurrentPage =0;
			Clear();
			// 불러와 졌으니, 세팅해주면 된다.
			Setting();
			
			PacketSendMgr.Send_PK_CM_RESETNEW_INVEN( (byte)m_SelectType);
		}
	}


	// 실외 인벤 버튼
	public void ui_inventory_bt_mainBt1()
	{
		// Follows the same flow as the interior tab for the exterior category; a loaded category
		// is drawn at once and its reset-new request follows.
		m_SelectType = eInvenType.eTYPE_EXTERIOR_INVEN;
		for(int i=0;i<5;i++)m_TypeRadioButtonList[i].isChecked =false;
		m_TypeRadioButtonList[1].isChecked =true;

		if(!InventoryMgr.IsCompleteLoad((byte)m_SelectType))
		{
			// 가 아직 불러와지지 않았다.
			PacketSendMgr.Send_PK_CM_INVEN_LOAD( (byte)m_SelectType, 1);
			m_CurrentPage =0;
			Clear();
		}
		else
		{
			m_CurrentPage =0;
			Clear();
			// 불러와 졌으니, 세팅해주면 된다.
			Setting();
			PacketSendMgr.Send_PK_CM_RESETNEW_INVEN( (byte)m_SelectType);
		}
	}

	// 엠블럼 버튼
	public void ui_inventory_bt_mainBt2()
	{
		// Emblem is one of the three categories whose items can show the equipped layout and are
		// equipped straight from the use button.
		m_SelectType = eInvenType.eTYPE_GLOBE_INVEN;
		for(int i=0;i<5;i++)m_TypeRadioButtonList[i].isChecked =false;
		m_TypeRadioButtonList[2].isChecked =true;

		if(!InventoryMgr.IsCompleteLoad((byte)m_SelectType))
		{
			// 가 아직 불러와지지 않았다.
			PacketSendMgr.Send_PK_CM_INVEN_LOAD( (byte)m_SelectType, 1);
			m_CurrentPage =0;
			Clear();
		}
		else
		{
			m_CurrentPage =0;
			Clear();
			// 불러와 졌으니, 세팅해주면 된다.
			Setting();
			PacketSendMgr.Send_PK_CM_RESETNEW_INVEN((byte)m_SelectType);
		}
	}

	// 배경음악 버튼
	public void ui_inventory_bt_mainBt3()
	{
		// The fourth button (index 3) selects music and the fifth (index 4) selects background
		// image. In Open, the music value must therefore be 3 and the background image value 4 for
		// the same buttons to light up.
		m_SelectType = eInvenType.eTYPE_MUSIC_INVEN;
		for(int i=0;i<5;i++)m_TypeRadioButtonList[i].isChecked =false;
		m_TypeRadioButtonList[3].isChecked =true;

		if(!InventoryMgr.IsCompleteLoad((byte)m_SelectType))
		{
			// 가 아직 불러와지지 않았다.
			PacketSendMgr.Send_PK_CM_INVEN_LOAD( (byte)m_SelectType, 1);
			m_CurrentPage =0;
			Clear();
		}
		else
		{
			m_CurrentPage =0;
			Clear();
			// 불러와 졌으니, 세팅해주면 된다.
			Setting();
			PacketSendMgr.Send_PK_CM_RESETNEW_INVEN( (byte)m_SelectType);
		}
	}

	// 배경그림  버튼
	public void ui_inventory_bt_mainBt4()
	{
		// Page reset and Clear come first here too; only the order of the in-code comment differs
		// from the other tabs.
		m_SelectType = eInvenType.eTYPE_BACKIMAGE_INVEN;
		for(int i=0;i<5;i++)m_TypeRadioButtonList[i].isChecked =false;
		m_TypeRadioButtonList[4].isChecked =true;

		if(!InventoryMgr.IsCompleteLoad((byte)m_SelectType))
		{
			// 가 아직 불러와지지 않았다.
			PacketSendMgr.Send_PK_CM_INVEN_LOAD( (byte)m_SelectType, 1);
			m_CurrentPage =0;
			Clear();

		}
		else
		{
			// 불러와 졌으니, 세팅해주면 된다.
			m_CurrentPage =0;
			Clear();
			Setting();
			PacketSendMgr.Send_PK_CM_RESETNEW_INVEN( (byte)m_SelectType);

		}
	}

	// 슬롯 선택시 선택된 값을 롤백 시켜주는함수.
	public void RollBackSelectRender()
	{
		// Scans all ten slots instead of keeping track of the previous selection. Each selected
		// slot is redrawn with the basic layout for its record on the current page, which also
		// destroys and recreates its icon.
		for(int i =0;i<10;i++)
		{
			if(m_IndexItemList[i] == IndexType.eTYPE_SELECT_ITEM)
			{
				m_IndexItemList[i] = IndexType.eTYPE_EXIST_ITEM;

				int AddValue = 0;
				AddValue = 10*m_CurrentPage;

				SetItemSlot_Basic_RenderState(i,AddValue+i);
			}
		}
	}

	
	/// <summary>
	/// Only a slot in EXIST state can become selected. Empty, add, equipped, none and already
	/// selected slots are ignored, so clicking the selected slot again does nothing.
	/// </summary>
	public void SelectItem(int Index)
	{
		if( m_IndexItemList[Index] ==IndexType.eTYPE_EMPTE_ITEM){} 
		else if(m_IndexItemList[Index] == IndexType.eTYPE_EXIST_ITEM)
		{
			// 이전단계에 선택한걸로 보여지던걸 비워야한다.
			RollBackSelectRender();

			// 그걸 새로 리렌더어..
			int AddValue = 0;
			AddValue = 10*m_CurrentPage;

			SetItemSlot_Select_RenderState(Index,AddValue+ Index);	
		}
	}

	/// <summary>
	/// Each slot handler records its slot number in m_SelectIndex and passes it to SelectItem; the
	/// sell and use handlers read the same field later.
	/// </summary>
	public void ui_inventory_slot_empty0()
	{
		m_SelectIndex = 0;
		
		// 열다
		if(Util.IsLoging)Util.Log("Select "+m_SelectIndex+" // m_IndexItemList["+m_SelectIndex+"] : "+m_IndexItemList[m_SelectIndex]);
		SelectItem(m_SelectIndex);
	}
	public void ui_inventory_slot_empty1()
	{
		m_SelectIndex = 1;		// 열다
		if(Util.IsLoging)Util.Log("Select "+m_SelectIndex+" // m_IndexItemList[ "+m_SelectIndex+"] : "+m_IndexItemList[m_SelectIndex]);
		SelectItem(m_SelectIndex);
	}
	public void ui_inventory_slot_empty2()
	{
		m_SelectIndex = 2;		// 열다
		if(Util.IsLoging)Util.Log("Select "+m_SelectIndex+" // m_IndexItemList[ "+m_SelectIndex+"] : "+m_IndexItemList[m_SelectIndex]);
		SelectItem(m_SelectIndex);
	}
	public void ui_inventory_slot_empty3()
	{
		m_SelectIndex = 3;		// 열다
		if(Util.IsLoging)Util.Log("Select "+m_SelectIndex+" // m_IndexItemList[ "+m_SelectIndex+"] : "+m_IndexItemList[m_SelectIndex]);
		SelectItem(m_SelectIndex);
	}
	public void ui_inventory_slot_empty4()
	{
		m_SelectIndex = 4;		// 열다
		if(Util.IsLoging)Util.Log("Select "+m_SelectIndex+" // m_IndexItemList[ "+m_SelectIndex+"] : "+m_IndexItemList[m_SelectIndex]);
		SelectItem(m_SelectIndex);
	}
	public void ui_inventory_slot_empty5()
	{
		m_SelectIndex = 5;		// 열다
		if(Util.IsLoging)Util.Log("Select "+m_SelectIndex+" // m_IndexItemList[ "+m_SelectIndex+"] : "+m_IndexItemList[m_SelectIndex]);
		SelectItem(m_SelectIndex);
	}
	public void ui_inventory_slot_empty6()
	{
		m_SelectIndex = 6;		// 열다
		if(Util.IsLoging)Util.Log("Select "+m_SelectIndex+" // m_IndexItemList[ "+m_SelectIndex+"] : "+m_IndexItemList[m_SelectIndex]);
		SelectItem(m_SelectIndex);
	}
	public void ui_inventory_slot_empty7()
	{
		m_SelectIndex = 7;		// 열다
		if(Util.IsLoging)Util.Log("Select "+m_SelectIndex+" // m_IndexItemList[ "+m_SelectIndex+"] : "+m_IndexItemList[m_SelectIndex]);
		SelectItem(m_SelectIndex);
	}
	public void ui_inventory_slot_empty8()
	{
		m_SelectIndex = 8;		// 열다
		if(Util.IsLoging)Util.Log("Select "+m_SelectIndex+" // m_IndexItemList[ "+m_SelectIndex+"] : "+m_IndexItemList[m_SelectIndex]);
		SelectItem(m_SelectIndex);
	}
	public void ui_inventory_slot_empty9()
	{
		m_SelectIndex = 9;		// 열다
		if(Util.IsLoging)Util.Log("Select "+m_SelectIndex+" // m_IndexItemList[ "+m_SelectIndex+"] : "+m_IndexItemList[m_SelectIndex]);
		SelectItem(m_SelectIndex);
	}

	/// <summary>
	/// Acts only when the slot in m_SelectIndex is selected, and then asks for a yes or no
	/// confirmation. The answer arrives in BuyManager, which sends the delete request.
	/// </summary>
	public void DelInvenSendData()
	{
		if(Util.IsLoging)Util.Log("DelInvenSendData");

		if(m_IndexItemList[m_SelectIndex] ==IndexType.eTYPE_SELECT_ITEM)
		{
			MsgBox.Popup(csvLoader.m_string_common.GetName(70000203),ePopupStyle.YesNo,BuyManager);
		}
	}

	/// <summary>
	/// Recomputes the record index from the current page at the time of the answer; for example,
	/// page 1 and slot 3 delete record 13. Nothing changes locally until DelInvenRecvData handles
	/// the server's reply.
	/// </summary>
	public void BuyManager( bool _IsOk)
	{
		if(_IsOk)
		{
			InventoryData Data ;
			int AddValue = 0;
			AddValue =10*m_CurrentPage;

			Data = InventoryMgr.GetData( (byte)m_SelectType,AddValue+ m_SelectIndex);

			if(Util.IsLoging)Util.Log("DelInvenSendData m_SelectIndex : "+m_SelectIndex+" // m_iInvenKey  : "+Data.m_iInvenKey
				+" // ReturnData.m_iItemID : "+Data.m_iItemID);
			PacketSendMgr.Send_PK_CM_DELETE_INVENITEM( (byte)m_SelectType,Data.m_iInvenKey,Data.m_iItemID);
		}
	}

	/// <summary>
	/// The same method serves all ten use buttons and branches on the category on screen, not on
	/// the button.
	/// </summary>
	public void UseInvenSendData()
	{
		if(Util.IsLoging)Util.Log("UseInvenSendData");

		InventoryData Data ;
		int AddValue = 0;

		// Nothing happens unless the slot in m_SelectIndex is in selected state.
		if(m_IndexItemList[m_SelectIndex] ==IndexType.eTYPE_SELECT_ITEM)
		{
			// 엠블럼, 배경그림, 배경음악 일 경우엔 바로 사용 해버리고.. 
			if(m_SelectType ==eInvenType.eTYPE_GLOBE_INVEN ||  //엠블럼
			   m_SelectType ==eInvenType.eTYPE_BACKIMAGE_INVEN ||  //배경그림
			   m_SelectType ==eInvenType.eTYPE_MUSIC_INVEN)  //배경음악
			{
				AddValue = 10*m_CurrentPage;
				Data = InventoryMgr.GetData( (byte)m_SelectType,AddValue+ m_SelectIndex);

				if(Util.IsLoging)Util.Log("UseInvenSendData m_SelectIndex : "+m_SelectIndex+" // m_iInvenKey  : "+Data.m_iInvenKey
					+" // ReturnData.m_iItemID : "+Data.m_iItemID);
				// For these three categories the server is asked to equip the item;
				// UseInvenRecvData later updates the data and redraws the page.
				PacketSendMgr.Send_PK_CM_EQUIP_INVENITEM( (byte)m_SelectType,Data.m_iInvenKey,Data.m_iItemID);
			}
			else
			{
				// 나머지 경우에는 Key값과 인벤타입을 전역에 저장해둔뒤 배치를 시작한다.
				AddValue = 10*m_CurrentPage;
				Data = InventoryMgr.GetData( (byte)m_SelectType,AddValue+ m_SelectIndex);

				// BTS-4502 : 외관 재료 슬롯 1개.
				D_item_i_attribute._Data pTable = csvLoader.m_item_i_attribute.GetData(Data.m_iItemID);
				// Items with DB_Type 4 are checked against the building limit for the player's
				// level. When Is_Upgrade is not 1 and the current count equals the limit, a notice
				// pops up and placement does not start. Example: a limit of 5 with 5 buildings
				// stops here; 4 buildings continue.
				if(pTable.DB_Type == 4)		//외관
				{						
					int iTotalCount = BuildingMgr.GetCountOf_BasicTable();
					int iMaxCount  = csvLoader.m_maxGrade.GetBuy_Mepa_Count(Global.m_MyInfo.GetLevel());

					if(pTable.Is_Upgrade != 1)
						if( iTotalCount == iMaxCount)
					{
						// 안내.
						MsgBox.Popup(73000062);
						return;
					}
				}
				
				if(Util.IsLoging)Util.Log("UseInvenSendData m_SelectIndex : "+m_SelectIndex+" // m_iInvenKey  : "+Data.m_iInvenKey
					+" // ReturnData.m_iItemID : "+Data.m_iItemID);

				// The inven key and category are stored in MyInfo before placement starts, because
				// Create_Building_From receives only the item ID, the entry type and the scale.
				Global.m_MyInfo.SendInvenKey = Data.m_iInvenKey;				//통신하게 되면, 해당 인벤에 해당하는 페이지 인덱스를 갱신할 예정.
				Global.m_MyInfo.backupInvenIndex = (int)m_SelectType;

				m_GameMain.Create_Building_From(Data.m_iItemID,eEnterType.Inventory,Data.m_Scale);
			}
		}
		
	}


	// 서버로부터 받은 결과 값으로 인벤을 강제 동시설정.
	// => 같은 인벤이면 같이 설정하고, 다른 인벤이면 Data값만 수정. 
	// 사용으로 설정
	public void UseInvenRecvData(byte InvenType, int InvenKey , int ItemID)
	{
		// 단순히 사용으로 설정만.
		InventoryMgr.UseData(InvenType, InvenKey, ItemID );
		// Sorting can move records to other indexes, so a category on screen is fully redrawn with
		// Clear then Setting rather than patched slot by slot. Clear also resets every slot state,
		// which drops any selection; other categories only have their data changed.
		InventoryMgr.Sort( (eInvenType)InvenType );

		if(InvenType == (byte)m_SelectType)
		{
			Clear();
			Setting();
		}
	}

	// 서버로부터 받은 결과 값으로 인벤을 강제 동시설정.
	// => 같은 인벤이면 같이 설정하고, 다른 인벤이면 Data값만 수정. 
	public void DelInvenRecvData(byte InvenType, int InvenKey , int ItemID,int TotalCoin)
	{
		// 강제로 지우고.
		InventoryMgr.DelData(InvenType, InvenKey,ItemID);
		// Follows the same redraw rule as UseInvenRecvData, and the current page number is kept.
		InventoryMgr.Sort( (eInvenType)InvenType );

		// 같은 인벤이면 화면 갱신.
		if(InvenType == (byte)m_SelectType)
		{
			Clear();
			Setting();
		}
	}

	/// <summary>
	/// All ten sell buttons share one path; the slot acted on is m_SelectIndex, not the button's
	/// own number.
	/// </summary>
	public void ui_inventory_slot_button_sell0()
	{
		DelInvenSendData();
	}
	public void ui_inventory_slot_button_sell1()
	{
		DelInvenSendData();
	}
	public void ui_inventory_slot_button_sell2()
	{
		DelInvenSendData();
	}
	public void ui_inventory_slot_button_sell3()
	{
		DelInvenSendData();
	}
	public void ui_inventory_slot_button_sell4()
	{
		DelInvenSendData();
	}
	public void ui_inventory_slot_button_sell5()
	{
		DelInvenSendData();
	}
	public void ui_inventory_slot_button_sell6()
	{
		DelInvenSendData();
	}
	public void ui_inventory_slot_button_sell7()
	{
		DelInvenSendData();
	}
	public void ui_inventory_slot_button_sell8()
	{
		DelInvenSendData();
	}
	public void ui_inventory_slot_button_sell9()
	{
		DelInvenSendData();
	}

	/// <summary>
	/// All ten use buttons share one path, which also reads m_SelectIndex.
	/// </summary>
	public void ui_inventory_slot_button_use0()
	{
		UseInvenSendData();
	}
	public void ui_inventory_slot_button_use1()
	{
		UseInvenSendData();
	}
	public void ui_inventory_slot_button_use2()
	{
		UseInvenSendData();
	}
	public void ui_inventory_slot_button_use3()
	{
		UseInvenSendData();
	}
	public void ui_inventory_slot_button_use4()
	{
		UseInvenSendData();
	}
	public void ui_inventory_slot_button_use5()
	{
		UseInvenSendData();
	}
	public void ui_inventory_slot_button_use6()
	{
		UseInvenSendData();
	}
	public void ui_inventory_slot_button_use7()
	{
		UseInvenSendData();
	}
	public void ui_inventory_slot_button_use8()
	{
		UseInvenSendData();
	}
	public void ui_inventory_slot_button_use9()
	{
		UseInvenSendData();
	}

		
	// Page 넘기기 : NEXT
	public void ui_inventory_page1()
	{
		if( Util.IsLoging) Util.Log("Next Event");
		// The next page stops at the last page, and at the first while there are 0 pages (nothing
		// loaded yet).
		if( m_CurrentPage + 1 >= m_MaxPage[(int)m_SelectType])
		{
			
		}
		else 	// 정상입력
		{
			// Example: with 3 pages, pages 0 and 1 can advance; on page 2, 2+1 >= 3, so the click
			// is ignored.
			m_CurrentPage++;
			// 세팅해준다.
			Clear();
			Setting();
		}
	}

	// Page 넘기기 : PREV
	public void ui_inventory_page0()
	{
		if( Util.IsLoging) Util.Log("Prev Event");
		// Prev stops at page 0, and a redraw happens only when the page actually changes.
		if( m_CurrentPage ==0)
		{
			
		}
		else 	// 정상입력
		{
			m_CurrentPage--;
			Clear();
			Setting();
		}
	}

	// 버튼 , 끄기.
	public void ui_inventory_bt_end()
	{
		// Closing goes through the overridden Hide, which restores the camera and default UI
		// settings.
		Hide();
	}

	/// <summary>
	/// All ten add buttons lead to the same purchase, which enlarges the category on screen
	/// whatever slot was clicked.
	/// </summary>
	public void ui_inventory_slot_add0()
	{
		BuyAdd();
	}
	public void ui_inventory_slot_add1()
	{
		BuyAdd();
	}
	public void ui_inventory_slot_add2()
	{
		BuyAdd();
	}
	public void ui_inventory_slot_add3()
	{
		BuyAdd();
	}
	public void ui_inventory_slot_add4()
	{
		BuyAdd();
	}
	public void ui_inventory_slot_add5()
	{
		BuyAdd();
	}
	public void ui_inventory_slot_add6()
	{
		BuyAdd();
	}
	public void ui_inventory_slot_add7()
	{
		BuyAdd();
	}
	public void ui_inventory_slot_add8()
	{
		BuyAdd();
	}
	public void ui_inventory_slot_add9()
	{
		BuyAdd();
	}

	/// <summary>
	/// Checks the player's candy before any request. A yes answer in the prompt reaches Buy, and a
	/// shortfall shows its own popup instead.
	/// </summary>
	public void BuyAdd()
	{
		if( Util.IsLoging) Util.Log("++++++++++BuyAdd()");
		
		string ValueStr_1 = csvLoader.m_string_common.GetName(70000201);
		string ValueStr_2 ="";
		// Gap is the candy cost checked here. It fills the prompt's format string and sets the
		// shortfall, e.g. 3 candy gives a lack of 2.
		int Gap = 5;

		if(Global.m_MyInfo.GetCandy() >= Gap)
		{
			ValueStr_2 =  string.Format(ValueStr_1,Gap);
			MsgBox.Popup(ValueStr_2, ePopupStyle.YesNo, Buy);
		}
		else
		{
			int lack = Gap - Global.m_MyInfo.GetCandy();
			MsgBox.Popup_NotEnough_Candy(lack);
		}
	}

	// 확인 질문.
	public void Buy(bool _IsOk)
	{
		// A confirmed purchase only sends the size-up request for the category on screen; the
		// slots are not redrawn here.
		if(_IsOk == true)
		{
			PacketSendMgr.Send_PK_CM_INVEN_SIZEUP( (byte)m_SelectType);			
		}
	}
}
