/// <summary>
/// The chef draw (roulette). Decks come from item_roulette_attribute; a draw picks one of a deck's
/// ten prizes by its weight. Free draws left are counted here; the chef icons show while any remain.
/// </summary>
public static class GotchaMgr
{
	public static int m_Opportunity_Free = 0;

	/// <summary>
	/// Deck of the draw in progress and its prize, null before a draw.
	/// </summary>
	public static int m_Deck_Index = 0;
	public static D_item_roulette_attribute._Data._Pair m_Result = null;

	public static void Initialize()
	{
		m_Opportunity_Free = 0;
		m_Deck_Index = 0;
		m_Result = null;
	}

	public static void Release()
	{
		m_Deck_Index = 0;
		m_Result = null;
	}

	/// <summary>
	/// Draws from the deck; a free draw is used first when one is left. Null when the deck is unknown.
	/// </summary>
	public static D_item_roulette_attribute._Data._Pair Draw(int _Deck_Index)
	{
		m_Deck_Index = _Deck_Index;
		m_Result = csvLoader.m_item_roulette_attribute.Get_Pair_byRandom(_Deck_Index);
		if (null == m_Result)
			return null;

		if (m_Opportunity_Free > 0)
			--m_Opportunity_Free;

		Util.Log("GotchaMgr.Draw : deck " + _Deck_Index + " -> seq " + m_Result._seq + ", type " + m_Result._Type + ", value " + m_Result._Value);
		return m_Result;
	}
}
