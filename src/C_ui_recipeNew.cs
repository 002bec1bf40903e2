using UnityEngine;

/// <summary>
/// Recipe book: one page per chef (chef_attribute, ids from 0) with the chef's recipes and its
/// secret recipe; a chef not bought yet shows its price and level. Opened from a cooking table, a
/// recipe of a bought chef starts cooking there (through the recipe chooser's Cook); opened
/// without one, a recipe opens its info popup. RecipeMgr refreshes the book when a chef is bought.
/// </summary>
public class C_ui_recipeNew : UiBase
{
	public const int SLOT_COUNT = D_chef_attribute._Max_Cook + D_chef_attribute._Max_Cook_Secret;

	BuildingType		m_SelectedBuildingType = null;
	int					m_ChefIndex = 0;
	int					m_DirectCookID = 0;

	GameObject[]		m_Bt_Cook = new GameObject[SLOT_COUNT];
	UILabel[]			m_Txt_Cook = new UILabel[SLOT_COUNT];
	UILabel[]			m_Txt_Time = new UILabel[SLOT_COUNT];
	GameObject[]		m_Img_Select = new GameObject[SLOT_COUNT];
	int[]				m_CookID = new int[SLOT_COUNT];

	UILabel				m_Txt_Lock;
	UILabel				m_Txt_Page;
	GameObject			m_Img_Lock;
	UIDraggablePanel	m_DragPanel;

	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		for (int i = 0; i < SLOT_COUNT; ++i)
		{
			m_Bt_Cook[i]	= Util.FindChild(m_pGO, "ui_recipeNew_bt_cook" + i);
			m_Txt_Cook[i]	= Util.FindChild(m_pGO, "ui_recipeNew_txt_cook" + i).GetComponent<UILabel>();
			m_Txt_Time[i]	= Util.FindChild(m_pGO, "ui_recipeNew_txt_time" + i).GetComponent<UILabel>();
			m_Img_Select[i]	= Util.FindChild(m_pGO, "ui_recipeNew_img_select" + i);
		}

		m_Txt_Lock	= Util.FindChild(m_pGO, "ui_recipeNew_txt_lock").GetComponent<UILabel>();
		m_Txt_Page	= Util.FindChild(m_pGO, "ui_recipeNew_txt_page").GetComponent<UILabel>();
		m_Img_Lock	= Util.FindChild(m_pGO, "ui_recipeNew_img_lock");

		GameObject go = Util.FindChild(m_pGO, "ui_recipeNew_scroll_panel");
		if (go != null)
			m_DragPanel = go.GetComponent<UIDraggablePanel>();

		Initialize_text(m_pGO, "ui_recipeNew_txt_close", 70000235);
	}

	int Chef_Count()
	{
		return D_chef_attribute._Chef_Total_Count;
	}

	bool IsBuy_Chef(int _Chef)
	{
		return _Chef < RecipeMgr.m_IsBuy_Chef.Count && RecipeMgr.m_IsBuy_Chef[_Chef];
	}

	/// <summary>
	/// Opens on the table's chef, or the last chef the player got.
	/// </summary>
	public void Open(BuildingType _SelectedBuildingType)
	{
		m_SelectedBuildingType = _SelectedBuildingType;
		m_DirectCookID = 0;

		if (_SelectedBuildingType != null && _SelectedBuildingType.m_Chef_ID != 0)
			m_ChefIndex = _SelectedBuildingType.m_Chef_ID;
		else
			m_ChefIndex = Global.m_Last_Get_Chef;

		Global.Set_EnableCamScroll(false);
		Global.Set_EnableCamZoom(false);
		GuestMgr.Hide_All();

		Refresh();
	}

	/// <summary>
	/// Turns to the page of the recipe's chef and marks the recipe.
	/// </summary>
	public void Reserve_Direct_Diplay(int _Recipe_Code)
	{
		D_cook_attribute._Data attr = csvLoader.m_cook_attribute.GetData(_Recipe_Code);
		if (attr == null)
			return;

		m_ChefIndex = attr.Chef_ID;
		m_DirectCookID = _Recipe_Code;
		Refresh();
	}

	public void EnableRecipeDragpanel(bool _IsEnable)
	{
		if (m_DragPanel != null)
			m_DragPanel.enabled = _IsEnable;
	}

	public override void Just_Show(bool _IsShow)
	{
		base.Just_Show(_IsShow);

		if (_IsShow)
			Refresh();
	}

	public override void Hide()
	{
		base.Hide();

		m_SelectedBuildingType = null;
		m_DirectCookID = 0;

		Global.Set_EnableCamScroll(true);
		Global.Set_EnableCamZoom(true);
		GuestMgr.Show_All_By_Zoom();
	}

	/// <summary>
	/// Draws the current chef's page.
	/// </summary>
	public override void Refresh()
	{
		int count = Chef_Count();
		if (m_ChefIndex >= count)	m_ChefIndex = count - 1;
		if (m_ChefIndex < 0)		m_ChefIndex = 0;

		m_Txt_Page.text = (m_ChefIndex + 1) + " / " + count;

		D_chef_attribute._Data chef = (count > 0) ? csvLoader.m_chef_attribute.GetData(m_ChefIndex) : null;
		for (int i = 0; i < SLOT_COUNT; ++i)
		{
			m_CookID[i] = 0;
			if (chef != null)
				m_CookID[i] = (i < D_chef_attribute._Max_Cook) ? chef.Cook_ID[i] : chef.Cook_Secret_ID[i - D_chef_attribute._Max_Cook];
		}

		bool isBuy = IsBuy_Chef(m_ChefIndex);
		m_Txt_Lock.text = (chef != null && !isBuy) ? Lock_Text(chef) : string.Empty;

		for (int i = 0; i < SLOT_COUNT; ++i)
		{
			D_cook_attribute._Data attr = (m_CookID[i] != 0) ? csvLoader.m_cook_attribute.GetData(m_CookID[i]) : null;

			m_Txt_Cook[i].text = (attr != null) ? attr.Title : string.Empty;
			m_Txt_Time[i].text = (attr != null) ? Global.Get_RemainTimeString_ByHour_min(attr.Harvest_Time) : string.Empty;

			if (!IsShowing)
				continue;

			ObjLoader.Show_UI(m_Bt_Cook[i], attr != null);
			ObjLoader.Show_UI(m_Img_Select[i], attr != null && m_CookID[i] == m_DirectCookID);
		}

		if (IsShowing)
			ObjLoader.Show_UI(m_Img_Lock, chef != null && !isBuy);
	}

	/// <summary>
	/// Level needed and price of a chef not bought.
	/// </summary>
	string Lock_Text(D_chef_attribute._Data _Chef)
	{
		int textID = 0;
		switch (_Chef.PayType)
		{
			case 1:		textID = 70000251;	break;
			case 2:		textID = 70000253;	break;
			case 4:		textID = 70000255;	break;
		}

		string price = (textID != 0) ? string.Format(csvLoader.m_string_common.GetName(textID), _Chef.Price) : _Chef.Price.ToString();
		return "Lv." + _Chef.Require_Level + "  " + price;
	}

	void Click_Cook(int _Slot)
	{
		RecipeData data = RecipeMgr.Find_Recipe(m_CookID[_Slot]);
		if (data == null)
			return;

		D_chef_attribute._Data chef = csvLoader.m_chef_attribute.GetData(m_ChefIndex);
		byte index = (chef != null) ? chef.Get_Index_By_Cook_ID(data.m_ID) : (byte)_Slot;

		// Without a table, or with a chef not bought, the recipe is only shown.
		if (m_SelectedBuildingType == null || !IsBuy_Chef(m_ChefIndex))
		{
			UiMain.Show_PopUp_Info_Recipe(data, (byte)m_ChefIndex, index);
			return;
		}

		C_ui_food food = (C_ui_food)UiMain.Get(eUI.Choice_Recipe);
		if (food == null)
			return;

		food.Reserve_Recipe(data);
		if (food.Cook(m_SelectedBuildingType.m_BuildingData))
			Hide();
	}

	public void ui_recipeNew_bt_cook0()		{ Click_Cook(0); }
	public void ui_recipeNew_bt_cook1()		{ Click_Cook(1); }
	public void ui_recipeNew_bt_cook2()		{ Click_Cook(2); }
	public void ui_recipeNew_bt_cook3()		{ Click_Cook(3); }
	public void ui_recipeNew_bt_cook4()		{ Click_Cook(4); }
	public void ui_recipeNew_bt_cook5()		{ Click_Cook(5); }

	public void ui_recipeNew_bt_prev()
	{
		if (m_ChefIndex <= 0)
			return;

		--m_ChefIndex;
		Refresh();
	}

	public void ui_recipeNew_bt_next()
	{
		if (m_ChefIndex >= Chef_Count() - 1)
			return;

		++m_ChefIndex;
		Refresh();
	}

	public void ui_recipeNew_bt_close()
	{
		Hide();
	}
}
