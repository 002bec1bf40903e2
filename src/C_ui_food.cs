using UnityEngine;

/// <summary>
/// The recipe chosen in the recipe book (m_Reserved_RecipeData / m_Reserved_Recipe_Index), which a
/// table then cooks.
/// </summary>
public class C_ui_food : UiBase
{
	public RecipeData	m_Reserved_RecipeData = null;
	public byte			m_Reserved_Recipe_Index = 0;

	/// <summary>
	/// The recipe waits for its table; the index is its place among its chef's recipes.
	/// </summary>
	public void Reserve_Recipe(RecipeData _Data)
	{
		m_Reserved_RecipeData = _Data;
		m_Reserved_Recipe_Index = RecipeMgr.Get_Index(_Data);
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
}
