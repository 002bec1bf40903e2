/*
 * Shows one reward at a time. Reserve maps login-event rewards to their base currency, fills the
 * text from a format string or item name, and for building, cook and chef rewards builds a shop
 * icon under the object image. Refresh_Layer then shows either that item icon or the one currency
 * icon matching the type, plus the inventory button when asked. Refresh_Layer does nothing while
 * the popup is hidden, so Reserve can run before the popup is shown and Just_Show(true) applies
 * the layers later.
 */
using UnityEngine;

/// <summary>
/// Reward popup: the icon and amount (or the item's name and shop icon) of one reward. A reward
/// sent to the inventory offers a button to open it.
/// </summary>
public class C_ui_rewardPopup : UiBase
{
	UILabel			m_Txt_Data;
	GameObject		m_Img_Obj;
	GameObject		m_Bt_GoInven;
	/// <summary>
	/// Indexed by eRewardsType value, but only the five currency slots are filled; every other slot
	/// stays null, which is why Refresh_Layer checks for null.
	/// </summary>
	GameObject[]	m_Icon = new GameObject[(int)eRewardsType.Max];
	/// <summary>
	/// Owned by this popup: each Reserve destroys the previous one before building a new icon.
	/// </summary>
	GameObject		m_ItemIcon = null;

	/// <summary>
	/// Holds the type after Icon_Type, so a Login_Event_Coin reward lights the Coin icon.
	/// </summary>
	eRewardsType	m_Type = eRewardsType.Free;
	bool			m_Is_Receive_Inven = false;

	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		m_Txt_Data		= Util.FindChild(m_pGO, "ui_rewardPopup_txt_data").GetComponent<UILabel>();
		m_Img_Obj		= Util.FindChild(m_pGO, "ui_rewardPopup_img_obj");
		m_Bt_GoInven	= Util.FindChild(m_pGO, "ui_rewardPopup_bt_goInven");

		// One icon per currency: ui_rewardPopup_icon_Coin, _Candy, _Cash, _Heart, _Mepa.
		eRewardsType[] currencies = { eRewardsType.Coin, eRewardsType.Candy, eRewardsType.Cash, eRewardsType.Heart, eRewardsType.Mepa };
		foreach (eRewardsType type in currencies)
			m_Icon[(int)type] = Util.FindChild(m_pGO, "ui_rewardPopup_icon_" + type);

		Initialize_text(m_pGO, "ui_rewardPopup_txt_title",		70000583);
		Initialize_text(m_pGO, "ui_rewardPopup_txt_ok",			70000235);
		Initialize_text(m_pGO, "ui_rewardPopup_txt_goInven",	70000241);
	}

	/// <summary>
	/// The login event rewards are the same currencies.
	/// </summary>
	static eRewardsType Icon_Type(eRewardsType _Type)
	{
		switch (_Type)
		{
			case eRewardsType.Login_Event_Coin:		return eRewardsType.Coin;
			case eRewardsType.Login_Event_Candy:	return eRewardsType.Candy;
			case eRewardsType.Login_Event_Heart:	return eRewardsType.Heart;
		}
		// Any type not listed passes through unchanged, e.g. Building stays Building.
		return _Type;
	}

	public override void Just_Show(bool _IsShow)
	{
		base.Just_Show(_IsShow);

		if (_IsShow)
			Refresh_Layer();
	}

	public void Reserve(eRewardsType _Type, int _Value, bool _Is_Receive_Inven)
	{
		Util.Log("Reward Popup : " + _Type + " / " + _Value + " / inven " + _Is_Receive_Inven);

		m_Type = Icon_Type(_Type);
		m_Is_Receive_Inven = _Is_Receive_Inven;

		// Without this, a second reward would leave the first item's icon under the object image,
		// and Refresh_Layer would keep hiding the currency icons.
		ObjLoader.Destroy(m_ItemIcon);
		m_ItemIcon = null;

		switch (m_Type)
		{
			case eRewardsType.Coin:
				m_Txt_Data.text = string.Format(csvLoader.m_string_common.GetName(70000251), _Value);
				break;
			case eRewardsType.Candy:
			case eRewardsType.Cash:
				m_Txt_Data.text = string.Format(csvLoader.m_string_common.GetName(70000324), _Value);
				break;
			case eRewardsType.Heart:
				m_Txt_Data.text = string.Format(csvLoader.m_string_common.GetName(70000255), _Value);
				break;
			case eRewardsType.Mepa:
				m_Txt_Data.text = string.Format(csvLoader.m_string_common.GetName(70000325), _Value);
				break;
			case eRewardsType.Building:
			case eRewardsType.Cook:
			case eRewardsType.Chef:
				// Here _Value is an item code, not an amount; if string_item has no row, the code
				// itself is shown.
				D_string_item._Data item = csvLoader.m_string_item.GetData(_Value);
				m_Txt_Data.text = (item != null) ? item.Name : _Value.ToString();
				Create_ItemIcon(_Value);
				break;
			// Other types have no icon slot, so only the number is shown.
			default:
				m_Txt_Data.text = _Value.ToString();
				break;
		}

		Refresh_Layer();
		Global.PlayEffectSound(eSoundEffType.Get_Money_2);
	}

	void Create_ItemIcon(int _ItemCode)
	{
		D_shop_renewal_attribute._Data data = csvLoader.m_shop_renewal_attribute.GetData_byItemCode(_ItemCode);
		// With no shop row, or a failed Create, m_ItemIcon stays null and no icon appears for
		// these types.
		if (data == null)
			return;

		m_ItemIcon = ObjLoader.Create("UI_data/0_prefab/2_icon/shop/", data.UI_Route, m_Img_Obj.transform);
		if (m_ItemIcon == null)
			return;

		UISprite spr = m_ItemIcon.GetComponent<UISprite>();
		if (spr != null)
		{
			spr.Set(data.UI_Icon_Name);
			// Resizes the sprite to its new image's own size after Set changes it.
			spr.MakePixelPerfect();
		}
	}

	void Refresh_Layer()
	{
		if (!IsShowing)
			return;

		for (int i = 0; i < (int)eRewardsType.Max; ++i)
		{
			if (m_Icon[i] != null)
				ObjLoader.Show_UI(m_Icon[i], i == (int)m_Type && m_ItemIcon == null);
		}

		if (m_ItemIcon != null)
			ObjLoader.SetLayer_UI(m_ItemIcon);

		if (m_Bt_GoInven != null)
			ObjLoader.Show_UI(m_Bt_GoInven, m_Is_Receive_Inven);
	}

	public void ui_rewardPopup_bt_ok()
	{
		Hide();
	}

	public void ui_rewardPopup_bt_goInven()
	{
		Hide();

		C_ui_mainBt0 ui = (C_ui_mainBt0)UiMain.Get(eUI.MainBt0);
		// Clears the gift alarm on the main buttons before the inventory opens.
		if (ui != null)
			ui.Show_Alarm_Gift(false);

		UiMain.OpenInven(-1);
	}
}
