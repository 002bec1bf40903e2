/*
 * Offers up to four draw decks taken from the roulette table, each with its name and price, and
 * shows how many free draws are left. Open picks the decks and fills their texts. Refresh_Layer
 * shows a button only for a filled slot, and only while the panel shows. A deck's button hides
 * this panel and opens that deck's draw by its Index. Price_Text is shared with the draw panel.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Chef draw: the decks of item_roulette_attribute with their names and prices, and the free
/// draws left (GotchaMgr). A deck opens its draw (UiMain.Open_Gotcha_Play).
/// </summary>
public class C_ui_gotcha : UiBase
{
	public const int DECK_COUNT = 4;

	GameObject[]	m_Bt_Deck = new GameObject[DECK_COUNT];
	UILabel[]		m_Txt_Deck = new UILabel[DECK_COUNT];
	UILabel[]		m_Txt_Price = new UILabel[DECK_COUNT];
	UILabel			m_Txt_Free;

	List<byte>		m_Decks = new List<byte>();

	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		for (int i = 0; i < DECK_COUNT; ++i)
		{
			m_Bt_Deck[i]	= Util.FindChild(m_pGO, "ui_gotcha_bt_deck" + i);
			m_Txt_Deck[i]	= Util.FindChild(m_pGO, "ui_gotcha_txt_deck" + i).GetComponent<UILabel>();
			m_Txt_Price[i]	= Util.FindChild(m_pGO, "ui_gotcha_txt_price" + i).GetComponent<UILabel>();
		}

		m_Txt_Free = Util.FindChild(m_pGO, "ui_gotcha_txt_free").GetComponent<UILabel>();

		Initialize_text(m_pGO, "ui_gotcha_txt_close", 70000235);
	}

	public override void Just_Show(bool _IsShow)
	{
		base.Just_Show(_IsShow);

		if (_IsShow)
			Refresh_Layer();
	}

	public void Open()
	{
		m_Decks.Clear();
		// Decks are taken in the map's enumeration order, and the loop stops at four. Any further
		// rows are never offered.
		foreach (KeyValuePair<int, D_item_roulette_attribute._Data> pair in csvLoader.m_item_roulette_attribute.m_mapStr)
		{
			if (m_Decks.Count >= DECK_COUNT)
				break;
			m_Decks.Add(pair.Value.Index);
		}

		for (int i = 0; i < DECK_COUNT; ++i)
		{
			m_Txt_Deck[i].text = string.Empty;
			m_Txt_Price[i].text = string.Empty;
			// Slots past the decks found keep empty texts, and Refresh_Layer leaves their buttons
			// hidden.
			if (i >= m_Decks.Count)
				continue;

			D_item_roulette_attribute._Data deck = csvLoader.m_item_roulette_attribute.GetData(m_Decks[i]);
			// A string number of 0 leaves the deck's name empty.
			if (deck._Deck_StringNo != 0)
				m_Txt_Deck[i].text = csvLoader.m_string_common.GetName(deck._Deck_StringNo);
			m_Txt_Price[i].text = Price_Text(deck.Buy_Type, deck.Price);
		}

		// The free count is read once, at Open.
		m_Txt_Free.text = GotchaMgr.m_Opportunity_Free.ToString();

		Refresh_Layer();
	}

	/// <summary>
	/// The price in the shop's way: Buy_Type 1 coins, 2 candy, 4 hearts.
	/// </summary>
	public static string Price_Text(byte _BuyType, int _Price)
	{
		int textID = 0;
		switch (_BuyType)
		{
			case 1:		textID = 70000251;	break;
			case 2:		textID = 70000253;	break;
			case 4:		textID = 70000255;	break;
		}

		// Any other buy type shows the bare number: type 3 at price 50 shows "50".
		if (textID == 0)
			return _Price.ToString();

		return string.Format(csvLoader.m_string_common.GetName(textID), _Price);
	}

	void Refresh_Layer()
	{
		if (!IsShowing)
			return;

		for (int i = 0; i < DECK_COUNT; ++i)
		{
			if (m_Bt_Deck[i] != null)
				ObjLoader.Show_UI(m_Bt_Deck[i], i < m_Decks.Count);
		}
	}

	void Click_Deck(int _Slot)
	{
		// A click on a slot with no deck does nothing.
		if (_Slot >= m_Decks.Count)
			return;

		// The deck index is read before Hide, and the draw panel is then opened with it.
		byte index = m_Decks[_Slot];
		Hide();
		UiMain.Open_Gotcha_Play(index);
	}

	public void ui_gotcha_bt_deck0()	{ Click_Deck(0); }
	public void ui_gotcha_bt_deck1()	{ Click_Deck(1); }
	public void ui_gotcha_bt_deck2()	{ Click_Deck(2); }
	public void ui_gotcha_bt_deck3()	{ Click_Deck(3); }

	public void ui_gotcha_bt_close()
	{
		Hide();
		// Closing returns the main screen's default panels.
		UiMain.Show_DefaultUI(true);
	}
}
