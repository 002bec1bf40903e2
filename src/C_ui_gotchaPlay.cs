using UnityEngine;

/// <summary>
/// One deck's draw: its ten prizes and the price of a draw (the first at Price, the next ones at
/// Continue_Price; a free draw left costs nothing). Play checks the price and asks the server to
/// draw (CM_ACTION_GOTCHA); its answer marks the prize won.
/// </summary>
public class C_ui_gotchaPlay : UiBase
{
	const int ITEM_COUNT = D_item_roulette_attribute.Count_Of_Pair;

	UILabel[]		m_Txt_Item = new UILabel[ITEM_COUNT];
	GameObject[]	m_Img_Select = new GameObject[ITEM_COUNT];
	UILabel			m_Txt_Title;
	UILabel			m_Txt_Price;

	byte			m_Index = 0;
	int				m_PlayCount = 0;
	int				m_Selected = -1;

	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		for (int i = 0; i < ITEM_COUNT; ++i)
		{
			m_Txt_Item[i]	= Util.FindChild(m_pGO, "ui_gotchaPlay_txt_item" + i).GetComponent<UILabel>();
			m_Img_Select[i]	= Util.FindChild(m_pGO, "ui_gotchaPlay_img_select" + i);
		}

		m_Txt_Title = Util.FindChild(m_pGO, "ui_gotchaPlay_txt_title").GetComponent<UILabel>();
		m_Txt_Price = Util.FindChild(m_pGO, "ui_gotchaPlay_txt_price").GetComponent<UILabel>();

		Initialize_text(m_pGO, "ui_gotchaPlay_txt_close", 70000235);
	}

	public override void Just_Show(bool _IsShow)
	{
		base.Just_Show(_IsShow);

		if (_IsShow)
			Refresh_Select();
	}

	public void Open(byte _Index)
	{
		m_Index = _Index;
		m_PlayCount = 0;
		m_Selected = -1;

		D_item_roulette_attribute._Data deck = csvLoader.m_item_roulette_attribute.GetData(_Index);
		if (deck == null)
			return;

		m_Txt_Title.text = (deck._Description != 0) ? csvLoader.m_string_common.GetName(deck._Description) : string.Empty;

		for (int i = 0; i < ITEM_COUNT; ++i)
			m_Txt_Item[i].text = Reward_Text(deck.Items[i]._Type, deck.Items[i]._Value);

		Refresh_Price(deck);
		Refresh_Select();
	}

	int Get_Price(D_item_roulette_attribute._Data _Deck)
	{
		if (GotchaMgr.m_Opportunity_Free > 0)
			return 0;

		return (m_PlayCount > 0) ? _Deck.Continue_Price : _Deck.Price;
	}

	void Refresh_Price(D_item_roulette_attribute._Data _Deck)
	{
		int price = Get_Price(_Deck);
		m_Txt_Price.text = (price == 0) ? csvLoader.m_string_common.GetName(70000160) : C_ui_gotcha.Price_Text(_Deck.Buy_Type, price);
	}

	/// <summary>
	/// A prize is a reward type (eRewardsType) and value; an empty slot (Free, 0) has no text.
	/// </summary>
	static string Reward_Text(byte _Type, int _Value)
	{
		switch ((eRewardsType)_Type)
		{
			case eRewardsType.Free:		return string.Empty;
			case eRewardsType.Coin:		return string.Format(csvLoader.m_string_common.GetName(70000251), _Value);
			case eRewardsType.Candy:	return string.Format(csvLoader.m_string_common.GetName(70000324), _Value);
			case eRewardsType.Heart:	return string.Format(csvLoader.m_string_common.GetName(70000255), _Value);
			case eRewardsType.Mepa:		return string.Format(csvLoader.m_string_common.GetName(70000325), _Value);
		}

		D_string_item._Data item = csvLoader.m_string_item.GetData(_Value);
		return (item != null) ? item.Name : _Value.ToString();
	}

	void Refresh_Select()
	{
		if (!IsShowing)
			return;

		for (int i = 0; i < ITEM_COUNT; ++i)
		{
			if (m_Img_Select[i] != null)
				ObjLoader.Show_UI(m_Img_Select[i], i == m_Selected);
		}
	}

	/// <summary>
	/// Buy_Type 1 coins, 2 candy, 4 hearts; too little opens the not-enough popup.
	/// </summary>
	bool Can_Pay(byte _BuyType, int _Price)
	{
		if (_Price <= 0)
			return true;

		MyInfo info = Global.m_MyInfo;
		switch (_BuyType)
		{
			case 1:
				if (info.GetCoin() < _Price)	{ MsgBox.Popup_NotEnough_Coin(_Price - info.GetCoin());		return false; }
				break;
			case 2:
				if (info.GetCandy() < _Price)	{ MsgBox.Popup_NotEnough_Candy(_Price - info.GetCandy());	return false; }
				break;
			case 4:
				if (info.GetHeartPoint() < _Price)	{ MsgBox.Popup_NotEnough_Heart(_Price - info.GetHeartPoint());	return false; }
				break;
		}
		return true;
	}

	public void ui_gotchaPlay_bt_play()
	{
		D_item_roulette_attribute._Data deck = csvLoader.m_item_roulette_attribute.GetData(m_Index);
		if (deck == null)
			return;

		if (!Can_Pay(deck.Buy_Type, Get_Price(deck)))
			return;

		PK_CM_ACTION_GOTCHA pk = new PK_CM_ACTION_GOTCHA();
		pk.byDeckIndex = m_Index;
		pk.byContinue = (byte)(m_PlayCount > 0 ? 1 : 0);
		pk.Send();
	}

	/// <summary>
	/// The server's draw (MC_ACTION_GOTCHA): its slot is marked and its reward popup queued; the next
	/// draw is one in a row.
	/// </summary>
	public void Receive_Prize(D_item_roulette_attribute._Data._Pair _Prize, bool _Is_Receive_Inven)
	{
		++m_PlayCount;
		m_Selected = _Prize._seq;
		Refresh_Select();
		Refresh_Price(csvLoader.m_item_roulette_attribute.GetData(m_Index));

		Global.PlayEffectSound(eSoundEffType.SecretRecipe_Get);
		MsgMgr.AddMsg(eMsgType.RewardMsg, (eRewardsType)_Prize._Type, _Prize._Value, _Is_Receive_Inven);
	}

	public void ui_gotchaPlay_bt_close()
	{
		Hide();
		UiMain.Open_Gotcha();
	}
}
