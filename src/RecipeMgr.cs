using System.Collections.Generic;

/// <summary>
/// The chefs and their recipes. Chef ids run from 0 (chef_attribute); each chef cooks the recipes
/// of its Cook_ID columns and its secret recipe. A chef is usable once bought.
/// </summary>
public static class RecipeMgr
{
	static C_ui_recipeNew m_UI = null;

	public static List<RecipeData> m_RecipeList = new List<RecipeData>();
	public static List<bool> m_IsBuy_Chef = new List<bool>();

	/// <summary>
	/// Builds every chef's recipes from the tables; no chef is bought yet.
	/// </summary>
	public static void Initialize(C_ui_recipeNew _UI)
	{
		m_UI = _UI;
		m_RecipeList.Clear();
		m_IsBuy_Chef.Clear();

		for (int chef = 0; chef < D_chef_attribute._Chef_Total_Count; chef++)
		{
			m_IsBuy_Chef.Add(false);

			D_chef_attribute._Data pChef = csvLoader.m_chef_attribute.GetData(chef);
			if (null == pChef)
				continue;

			for (int i = 0; i < D_chef_attribute._Max_Cook; i++)
				Add_Recipe(pChef.Cook_ID[i]);
			for (int i = 0; i < D_chef_attribute._Max_Cook_Secret; i++)
				Add_Recipe(pChef.Cook_Secret_ID[i]);
		}

		Util.Log("RecipeMgr.Initialize : chefs " + m_IsBuy_Chef.Count + ", recipes " + m_RecipeList.Count);
	}

	/// <summary>
	/// The chef is bought (by the player now, or known from the server). A new purchase is the
	/// player's latest chef. The recipe book shows it.
	/// </summary>
	public static void Receive_Buy_Chef(int _ChefID, bool _IsNew)
	{
		while (m_IsBuy_Chef.Count <= _ChefID)
			m_IsBuy_Chef.Add(false);

		m_IsBuy_Chef[_ChefID] = true;
		if (_IsNew)
			Global.m_Last_Get_Chef = (byte)_ChefID;

		Util.Log("RecipeMgr.Receive_Buy_Chef : " + _ChefID + " new=" + _IsNew);

		if (null != m_UI)
			UiMain.Refresh(eUI.RecipeBook_New);
	}

	/// <summary>
	/// The recipe of that cook id, or null.
	/// </summary>
	public static RecipeData Find_Recipe(int _CookID)
	{
		return m_RecipeList.Find(r => r.m_ID == _CookID);
	}

	/// <summary>
	/// The recipe's place among its chef's recipes (_Max_Cook for the secret one); 0 without its chef.
	/// </summary>
	public static byte Get_Index(RecipeData _Data)
	{
		D_chef_attribute._Data chef = csvLoader.m_chef_attribute.GetData(_Data.m_Attr.Chef_ID);
		return (null != chef) ? chef.Get_Index_By_Cook_ID(_Data.m_ID) : (byte)0;
	}

	/// <summary>
	/// A recipe's harvest count, from the server; its grade follows the count. A harvest that
	/// reaches a new grade queues the recipe's pass popup.
	/// </summary>
	public static void Receive_Exp(int _CookID, int _Exp, bool _IsHarvest)
	{
		RecipeData data = Find_Recipe(_CookID);
		if (null == data)
			return;

		byte grade = data.m_Attr.Get_Grade_by_Exp(_Exp);
		bool isPass = _IsHarvest && grade > data.m_Grade;
		data.m_Exp = _Exp;
		data.m_Grade = grade;

		if (isPass)
			MsgMgr.AddMsg(eMsgType.RecipInfoPopup, data, data.m_Attr.Chef_ID, Get_Index(data));
	}

	public static void Release()
	{
		m_UI = null;
		m_RecipeList.Clear();
		m_IsBuy_Chef.Clear();
	}

	static void Add_Recipe(int _CookID)
	{
		if (_CookID == 0)
			return;

		D_cook_attribute._Data pCook = csvLoader.m_cook_attribute.GetData(_CookID);
		if (null == pCook)
			return;

		m_RecipeList.Add(new RecipeData(pCook));
	}
}
