using UnityEngine;

/// <summary>
/// Big chance popup, at most once a day each: the cash table (the next of the cash table shop
/// items, while the player has not bought them all) or the interior of the day
/// (cash_event_popup_attribute by day of the month, by market, from its Open_Level). Its button
/// opens the shop on that item.
/// </summary>
public class C_ui_bigchance : UiBase
{
	// The cash tables in the order they are offered; BillingMgr counts their purchases.
	static readonly int[] CASH_TABLE_SHOP_CODES = { 60000348, 60000349, 60000350, 60000351, 60000352, 60000353 };

	UILabel		m_Txt_Title;
	UILabel		m_Txt_Data;
	UILabel		m_Txt_Price;
	GameObject	m_Img_Table;
	GameObject	m_Img_Interior;

	bool		m_IsTable = true;
	int			m_ShopCode = 0;

	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		m_Txt_Title		= Util.FindChild(m_pGO, "ui_bigchance_txt_title").GetComponent<UILabel>();
		m_Txt_Data		= Util.FindChild(m_pGO, "ui_bigchance_txt_data").GetComponent<UILabel>();
		m_Txt_Price		= Util.FindChild(m_pGO, "ui_bigchance_txt_price").GetComponent<UILabel>();
		m_Img_Table		= Util.FindChild(m_pGO, "ui_bigchance_img_table");
		m_Img_Interior	= Util.FindChild(m_pGO, "ui_bigchance_img_interior");

		Initialize_text(m_pGO, "ui_bigchance_txt_shop",		70000607);
		Initialize_text(m_pGO, "ui_bigchance_txt_close",	70000235);
	}

	public override void Just_Show(bool _IsShow)
	{
		IsShowing = _IsShow;

		if (_IsShow)
		{
			ObjLoader.SetLayer_UI_PopUp(m_pGO);
			ObjLoader.SetLayer(m_Img_Table, m_IsTable ? ObjLoader.LAYER_UI_POPUP : ObjLoader.LAYER_NOT_RENDER);
			ObjLoader.SetLayer(m_Img_Interior, m_IsTable ? ObjLoader.LAYER_NOT_RENDER : ObjLoader.LAYER_UI_POPUP);
		}
		else
		{
			ObjLoader.SetLayer_Not_Render(m_pGO);
		}
	}

	static int Today()
	{
		System.DateTime now = System.DateTime.Now;
		return now.Year * 10000 + now.Month * 100 + now.Day;
	}

	static int Table_ShopCode()
	{
		int count = Global.m_CountOfCashTable;
		if (count >= CASH_TABLE_SHOP_CODES.Length)
			return 0;

		return CASH_TABLE_SHOP_CODES[count];
	}

	/// <summary>
	/// Today's row for the player's market; 0 when there is none (day 7 has none) or the level is
	/// too low.
	/// </summary>
	static int Interior_ShopCode()
	{
		D_cash_event_popup_attribute._Data data = csvLoader.m_cash_event_popup_attribute.GetData(System.DateTime.Now.Day);
		if (data == null || Global.m_MyInfo.GetLevel() < data.Open_Level)
			return 0;

		switch (Global.m_MarketInfo.Get_Type())
		{
			case MarketInfo.eType.Apple:	return data.IOS_Item;
			case MarketInfo.eType.SKT:		return data.SKT_Item;
		}
		return data.AD_Item;
	}

	public bool Check_Open_Table()
	{
		if (Global.m_OpenDate_Cash_Table == Today())
			return false;

		return Table_ShopCode() != 0;
	}

	public bool Check_Open_Interior()
	{
		if (Global.m_OpenDate_Cash_Interior == Today())
			return false;

		return Interior_ShopCode() != 0;
	}

	/// <summary>
	/// Shows the offer and counts it as today's.
	/// </summary>
	public void Open(bool _IsTable)
	{
		if (_IsTable)
			Global.m_OpenDate_Cash_Table = Today();
		else
			Global.m_OpenDate_Cash_Interior = Today();

		SaveMgr.Save();

		__Open(_IsTable);
	}

	/// <summary>
	/// Shows the offer without the day's checks.
	/// </summary>
	public void __Open(bool _IsTable)
	{
		m_IsTable = _IsTable;
		m_ShopCode = _IsTable ? Table_ShopCode() : Interior_ShopCode();

		m_Txt_Title.text = string.Empty;
		m_Txt_Data.text = string.Empty;
		m_Txt_Price.text = string.Empty;

		D_shop_renewal_attribute._Data shop = (m_ShopCode != 0) ? csvLoader.m_shop_renewal_attribute.GetData(m_ShopCode) : null;
		if (shop != null)
		{
			D_string_item._Data item = csvLoader.m_string_item.GetData(shop.ItemID);
			if (item != null)
			{
				m_Txt_Title.text = item.Name;
				m_Txt_Data.text = item.Desc;
			}
			m_Txt_Price.text = shop.Price.ToString();
		}

		Just_Show(true);
	}

	public void ui_bigchance_bt_shop()
	{
		int shopCode = m_ShopCode;
		Hide();

		if (shopCode != 0)
			UiMain.ShowShopRenewal(shopCode);
	}

	public void ui_bigchance_bt_close()
	{
		Hide();
	}
}
