/*
 * Shows the level-up popup, built on UiBase. Initialize finds the labels, the scroll grid and the
 * panel under m_pGO. Open reads this level's row from csvLoader.m_levelup_popup and fills the
 * message and level number. It then rebuilds the scroll list with a candy row, a mepa row and one
 * row for each non-zero entry of the row's eight Buy_Item slots. After that it spawns the level-up
 * effect, moves the popup to the popup layer and plays the sound. Hide destroys the effect, opens
 * the star popup for the player's current level, saves, opens the account screen at certain
 * levels, and shows the guests again.
 */
using UnityEngine;

public class C_ui_lvUpPopup : UiBase
{
	public enum eLB
	{
		/// <summary>
		/// Indexes m_textList: 0 is the message label and 1 is the level number label.
		/// </summary>
		_ment = 0,
		_level,		
		Max,
	}

	/// <summary>
	/// The numeric value is added to the row prefab name: Candy loads "...obj0", Mepa "...obj1" and
	/// Item "...obj2".
	/// </summary>
	private enum eSort
	{
		Candy = 0,
		Mepa,
		Item,
	}

	private UIGrid m_pScrollList;
    private UIDraggablePanel m_pDraggablePanel;
    private UIPanel m_pPanel;
	private GameObject m_pEffect;

	UILabel[] m_textList = new UILabel[(int)eLB.Max] ;

	//=================================================================================================

	public override void Initialize(eUI _ui)
	{
		base.Initialize (_ui);

		m_textList[0] = Util.FindChild(m_pGO,"ui_lvUpPopup_txt_data").GetComponent<UILabel>() ;

		/* level */
		m_textList[1] = Util.FindChild(m_pGO,"ui_lvUpPopup_txt_lvNum").GetComponent<UILabel>() ;
		m_textList[0].text = string.Empty;
		m_textList[1].text = string.Empty;
		
		m_pScrollList	= Util.FindChild(m_pGO , "ui_lvUpPopup_scroll_grid").GetComponent<UIGrid>();
		m_pDraggablePanel = Util.FindChild(m_pGO , "ui_lvUpPopup_scroll_panel").GetComponent<UIDraggablePanel>();
		m_pPanel	= Util.FindChild(m_pGO, "ui_lvUpPopup_scroll_panel").GetComponent<UIPanel>();

		
		Initialize_text(m_pGO , "ui_lvUpPopup_txt_close"	,70000235) ;
		Initialize_text(m_pGO , "ui_lvUpPopup_txt_data"	,70000706) ;
	}


	//=================================================================================================
	// hide all gui

	public override void Just_Show(bool _IsShow)
	{
		Util.Log("Ui_view ====  Just_Show +" + m_Identity + ", IsShow :" + _IsShow);
		IsShowing = _IsShow;

		// While the popup is showing, camera scroll and zoom are turned off. Hiding turns them
		// back on.
		if (_IsShow == true)
		{
			ObjLoader.SetLayer_UI(gameObject);
			Global.Set_EnableCamScroll(false);
			Global.Set_EnableCamZoom(false);		
		}
		else
		{
			ObjLoader.SetLayer_Not_Render(gameObject); 
			Global.Set_EnableCamScroll(true);
			Global.Set_EnableCamZoom(true);
		}

		// The circle grid and all guests are hidden whether the popup is being shown or hidden.
		CircleGrid.Show(false);
		GuestMgr.Hide_All();
	}

	private void Add_Item_To_List(eSort _sort ,int _value)
	{
		GameObject item_obj ;
		GameObject reward_obj ;
		
		item_obj = ObjLoader.Create("UI_data/0_prefab/3_scroll/", "ui_lvUpPopup_scroll_con_obj" + (byte)_sort);

		
		/* value text */
		UILabel _valueLabel = Util.FindChild(item_obj , "ui_lvUpPopup_scroll_txt_data").GetComponent<UILabel>() ; 
		// The row joins the grid before its content is filled. So in the Item case, missing
		// attribute data returns early and leaves a row with a name but no icon.
		m_pScrollList.AddItem(item_obj.transform);
		
		switch(_sort)
		{
			case eSort.Candy : 	
				_valueLabel.text = string.Format(csvLoader.m_string_common.GetName(70000324), _value); 
				Initialize_text(item_obj , "ui_lvUpPopup_scroll_txt_bonus"	,70000684) ;
				break ;
			case eSort.Mepa : 	
				_valueLabel.text = string.Format(csvLoader.m_string_common.GetName(70000325), _value);		
				Initialize_text(item_obj , "ui_lvUpPopup_scroll_txt_bonus"	,70000684) ;					
				break ;
			case eSort.Item : 
				// For items, _value is the item code. It is used for both the item name lookup and
				// the attribute lookup.
				_valueLabel.text = csvLoader.m_string_item.GetName(_value);
				
				/* image */
				GameObject itemImg_obj = Util.FindChild(item_obj , "ui_lvUpPopup_scroll_img_obj");
				D_item_i_attribute._Data _data  = csvLoader.m_item_i_attribute.GetData(_value);
				if(_data==null)
				{
					Util.Log("@@@@ Refresh_ByBuildingData error , itemCode :"+_value);
					return  ;
				}


				// The icon prefab is loaded from the data's UI_Route under the image holder, and
				// its sprite is set to UI_Icon_Name.
				reward_obj = ObjLoader.Create( "UI_data/0_prefab/2_icon/shop/",_data.UI_Route , itemImg_obj.transform); 
									
				UISprite spr = reward_obj.GetComponent<UISprite>();
				spr.Set( _data.UI_Icon_Name );


				break ;
		}

	}

	public void Open(byte _Level ,int _Candy, int _Mepa )
	{
		Util.Log("Level up Open ====  _Level +" + _Level + ", _Candy :" + _Candy+ ", _Mepa :" + _Mepa);
		D_levelup_popup._Data _data = csvLoader.m_levelup_popup.GetData(_Level);
		
		m_textList[0].text = csvLoader.m_string_common.GetName(_data.String);
		m_textList[1].text = _Level.ToString();
		
		// The grid is cleared first so that reopening the popup does not add to the previous rows.
		m_pScrollList.ClearItems();	
		Add_Item_To_List(eSort.Candy, _Candy);
		Add_Item_To_List(eSort.Mepa, _Mepa);
		
		// Reads exactly eight Buy_Item slots, where 0 means empty. Example: slots
		// {101,0,205,0,0,0,0,0} add two item rows after the candy and mepa rows.
		for(int i=0; i< 8;++i)
		{
			if(_data.Buy_Item[i] ==0)
				continue ; 
			
			Add_Item_To_List( eSort.Item, _data.Buy_Item[i]); 
		}

		// Runs after all rows are added, so the grid layout, the panel and the scroll bounds match
		// the new content.
		m_pScrollList.Reposition();
		m_pPanel.Refresh();
		m_pDraggablePanel.RestrictWithinBounds(false);			
		m_pEffect =ObjLoader.Create("3D_data/Prefab/_Effect/", "eff_LevelUp" ,m_pGO.transform);
		Vector3 pos; pos = new Vector3();
			pos = m_pEffect.transform.localPosition;
			// Only the effect's local z changes, to 5. Its x and y stay as the prefab placed them.
			pos.z =5;
			m_pEffect.transform.localPosition = pos ; 
        ObjLoader.SetLayer_UI_PopUp(m_pGO);
       Global.PlayEffectSound(eSoundEffType.LevelUp);
		// The post image opens only for level 10 and above.
		if(_Level >= 10)
			UiMain.Open_Post_Image(eTypeOfPost.Level_Up, (int)_Level , true);
	}


	public void ui_lvUpPopup_bt_close()
	{
		Hide();

	}

	public override void Hide()
	{
		base.Hide();

		// Destroys the effect that Open created, because each Open spawns a new one.
		ObjLoader.Destroy(m_pEffect);

		// 성계 팝업이 따라온다
		int _Level = Global.m_MyInfo.GetLevel();

		StarPopupMgr.Open(_Level);
		SaveMgr.Save();
		// The account screen opens only at levels 10, 20, 26, 30, 36 and 40, with the same call in
		// each case.
		switch(_Level)
		{
			case 10 :
				UiMain.Open_AccountFrom(eAccountOpenFrom.LevelUp );
				break ;
			case 20 :
				UiMain.Open_AccountFrom(eAccountOpenFrom.LevelUp );
				break ;
			case 26 :
				UiMain.Open_AccountFrom(eAccountOpenFrom.LevelUp );
				break ;
			case 30 :
				UiMain.Open_AccountFrom(eAccountOpenFrom.LevelUp );
				break ;
			case 36 :
				UiMain.Open_AccountFrom(eAccountOpenFrom.LevelUp );
				break ;
			case 40 :
				UiMain.Open_AccountFrom( eAccountOpenFrom.LevelUp );
				break ;
		}
		// Shows again the guests that Just_Show hid.
		GuestMgr.Show_All_By_Zoom();
	}

	// 이벤트 체크
	public void On_CheckList(bool _Is)
	{
		// Opens the fixed event page in the external browser only when _Is is true.
		if(_Is)
			Application.OpenURL("http://events.example/redirect/index.html?seq=260");
	}
//=================================================================================================
}
