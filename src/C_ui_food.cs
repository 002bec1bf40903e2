using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Recipe chooser of a cooking table: the recipes of the bought chefs, a page at a time, with their
/// cooking time and price. Choosing one reserves it (m_Reserved_RecipeData / m_Reserved_Recipe_Index)
/// and, with a table given, starts cooking it there. Opened without a table, the reservation
/// waits while only the empty tables show their balloons, and a table then cooks it.
/// </summary>
public class C_ui_food : UiBase
{
	public const int SLOT_COUNT = 5;

	public RecipeData	m_Reserved_RecipeData = null;
	public byte			m_Reserved_Recipe_Index = 0;

	BuildingType		m_Table = null;

	List<RecipeData>	m_List = new List<RecipeData>();
	int					m_Page = 0;

	GameObject[]		m_Bt_Slot = new GameObject[SLOT_COUNT];
	UILabel[]			m_Txt_Title = new UILabel[SLOT_COUNT];
	UILabel[]			m_Txt_Time = new UILabel[SLOT_COUNT];
	UILabel[]			m_Txt_Price = new UILabel[SLOT_COUNT];
	UILabel				m_Txt_Page;

	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		for (int i = 0; i < SLOT_COUNT; ++i)
		{
			m_Bt_Slot[i]	= Util.FindChild(m_pGO, "ui_food_bt_slot" + i);
			m_Txt_Title[i]	= Util.FindChild(m_pGO, "ui_food_txt_title" + i).GetComponent<UILabel>();
			m_Txt_Time[i]	= Util.FindChild(m_pGO, "ui_food_txt_time" + i).GetComponent<UILabel>();
			m_Txt_Price[i]	= Util.FindChild(m_pGO, "ui_food_txt_price" + i).GetComponent<UILabel>();
		}

		m_Txt_Page = Util.FindChild(m_pGO, "ui_food_txt_page").GetComponent<UILabel>();
	}

	/// <summary>
	/// _Table is the table to cook on; null waits for a table to be chosen after the recipe.
	/// </summary>
	public void Open(BuildingType _Table)
	{
		m_Table = _Table;
		m_Page = 0;

		Make_List();

		UiMain.Show(eUI.Choice_Recipe, true);
		Refresh();

		// Only the empty tables' balloons stay while choosing (BuildingType.Show_BalloonUI).
		BuildingMgr.Show_BalloonUI_All(true);
	}

	void Make_List()
	{
		m_List.Clear();

		foreach (RecipeData data in RecipeMgr.m_RecipeList)
		{
			int chef = data.m_Attr.Chef_ID;
			if (chef < RecipeMgr.m_IsBuy_Chef.Count && RecipeMgr.m_IsBuy_Chef[chef])
				m_List.Add(data);
		}
	}

	int Max_Page()
	{
		int max = (m_List.Count + SLOT_COUNT - 1) / SLOT_COUNT;
		return (max < 1) ? 1 : max;
	}

	public override void Refresh()
	{
		if (m_Page >= Max_Page())
			m_Page = Max_Page() - 1;

		for (int i = 0; i < SLOT_COUNT; ++i)
		{
			int index = m_Page * SLOT_COUNT + i;
			bool isShow = index < m_List.Count;

			if (IsShowing)
				ObjLoader.Show_UI(m_Bt_Slot[i], isShow);

			if (!isShow)
				continue;

			D_cook_attribute._Data attr = m_List[index].m_Attr;
			m_Txt_Title[i].text	= attr.Title;
			m_Txt_Time[i].text	= Global.Get_RemainTimeString_ByHour_min(attr.Harvest_Time);
			m_Txt_Price[i].text	= attr.Buy_Value.ToString();
		}

		m_Txt_Page.text = (m_Page + 1) + " / " + Max_Page();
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

		m_Table = null;
		BuildingMgr.Show_BalloonUI_All(true);
	}

	/// <summary>
	/// The recipe waits for its table; the index is its place among its chef's recipes.
	/// </summary>
	public void Reserve_Recipe(RecipeData _Data)
	{
		m_Reserved_RecipeData = _Data;
		m_Reserved_Recipe_Index = 0;

		D_chef_attribute._Data chef = csvLoader.m_chef_attribute.GetData(_Data.m_Attr.Chef_ID);
		if (chef != null)
			m_Reserved_Recipe_Index = chef.Get_Index_By_Cook_ID(_Data.m_ID);
	}

	/// <summary>
	/// Checks the reserved recipe's price (Buy_Type 1 coins, 2 candy) and starts it on the table.
	/// False when nothing is reserved or the player cannot pay.
	/// </summary>
	public bool Cook(BuildingData _Table)
	{
		RecipeData data = m_Reserved_RecipeData;
		if (data == null || _Table == null)
			return false;

		int price = data.m_Attr.Buy_Value;
		switch (data.m_Attr.Buy_Type)
		{
			case 1:
				if (Global.m_MyInfo.GetCoin() < price)
				{
					MsgBox.Popup_NotEnough_Coin(price - Global.m_MyInfo.GetCoin());
					return false;
				}
				break;

			case 2:
				if (Global.m_MyInfo.GetCandy() < price)
				{
					MsgBox.Popup_NotEnough_Candy(price - Global.m_MyInfo.GetCandy());
					return false;
				}
				break;
		}

		_Table.m_BuildingType.m_Reserved_RecipeData = data;
		_Table.m_BuildingType.m_Reserved_Recipe_Index = m_Reserved_Recipe_Index;

		// The table sends it after its loading gauge (BuildingType_Mepa.Action_After_Loading).
		_Table.m_BuildingType.Reserve_State(BuildingType.eState.Producing);
		return true;
	}

	void Click_Slot(int _Slot)
	{
		int index = m_Page * SLOT_COUNT + _Slot;
		if (index >= m_List.Count)
			return;

		Reserve_Recipe(m_List[index]);

		if (m_Table == null)
			return;

		if (Cook(m_Table.m_BuildingData))
			Hide();
	}

	public void ui_food_bt_slot0()	{ Click_Slot(0); }
	public void ui_food_bt_slot1()	{ Click_Slot(1); }
	public void ui_food_bt_slot2()	{ Click_Slot(2); }
	public void ui_food_bt_slot3()	{ Click_Slot(3); }
	public void ui_food_bt_slot4()	{ Click_Slot(4); }

	public void ui_food_bt_prev()
	{
		if (m_Page <= 0)
			return;

		--m_Page;
		Refresh();
	}

	public void ui_food_bt_next()
	{
		if (m_Page >= Max_Page() - 1)
			return;

		++m_Page;
		Refresh();
	}

	public void ui_food_bt_book()
	{
		BuildingType table = m_Table;
		Hide();
		UiMain.Show_RecipeBook(table);
	}

	public void ui_food_bt_close()
	{
		Hide();
	}
}
