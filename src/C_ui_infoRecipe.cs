/*
 * Fills a popup from a recipe's cook attribute and marks the grade slots its grade has reached.
 * Popup writes the labels and clears the pass mark. Pass_Slot sets the pass mark, plays a sound
 * and, if the clip exists, an animation. Just_Show, Popup and Pass_Slot all call Refresh_Grade.
 * Refresh_Grade returns while the popup is hidden, so showing it redraws the slots. Everything is
 * shown and hidden by switching layers.
 */
using UnityEngine;

/// <summary>
/// Info popup of a recipe: name, description, cooking time, what a harvest gives, and the grade
/// slots reached by the recipe's experience. Pass_Slot marks a grade just reached.
/// </summary>
public class C_ui_infoRecipe : UiBase
{
	UILabel			m_Txt_Title;
	UILabel			m_Txt_Data;
	UILabel			m_Txt_Time;
	UILabel			m_Txt_Exp;
	UILabel			m_Txt_Coin;
	UILabel			m_Txt_Powder;
	UILabel			m_Txt_Count;
	/// <summary>
	/// One slot object per grade, found by the names ui_infoRecipe_img_grade0, 1 and so on.
	/// </summary>
	GameObject[]	m_Img_Grade = new GameObject[D_cook_attribute._Max_Grade];
	GameObject		m_Img_Pass;

	RecipeData		m_RecipeData = null;
	/// <summary>
	/// -1 means no grade was just reached.
	/// </summary>
	int				m_PassGrade = -1;

	Animation		m_Ani;

	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		m_Txt_Title		= Get_Label("ui_infoRecipe_txt_title");
		m_Txt_Data		= Get_Label("ui_infoRecipe_txt_data");
		m_Txt_Time		= Get_Label("ui_infoRecipe_txt_time");
		m_Txt_Exp		= Get_Label("ui_infoRecipe_txt_exp");
		m_Txt_Coin		= Get_Label("ui_infoRecipe_txt_coin");
		m_Txt_Powder	= Get_Label("ui_infoRecipe_txt_powder");
		m_Txt_Count		= Get_Label("ui_infoRecipe_txt_count");

		for (int i = 0; i < D_cook_attribute._Max_Grade; ++i)
			m_Img_Grade[i] = Util.FindChild(m_pGO, "ui_infoRecipe_img_grade" + i);

		m_Img_Pass = Util.FindChild(m_pGO, "ui_infoRecipe_img_pass");
		m_Ani = m_pGO.GetComponent<Animation>();

		Initialize_text(m_pGO, "ui_infoRecipe_txt_close", 70000235);
	}

	UILabel Get_Label(string _Name)
	{
		return Util.FindChild(m_pGO, _Name).GetComponent<UILabel>();
	}

	public override void Just_Show(bool _IsShow)
	{
		// IsShowing is set before Refresh_Grade runs, because Refresh_Grade does nothing while it
		// is false.
		IsShowing = _IsShow;

		if (_IsShow)
		{
			ObjLoader.SetLayer_UI_PopUp(m_pGO);
			Refresh_Grade();
		}
		else
		{
			ObjLoader.SetLayer_Not_Render(m_pGO);
		}
	}

	public void Popup(RecipeData _pRecipeData, byte _Chef_ID, byte _cook_Index)
	{
		m_RecipeData = _pRecipeData;
		m_PassGrade = -1;

		// With no recipe, the labels and slots keep whatever they showed before.
		if (_pRecipeData == null)
			return;

		D_cook_attribute._Data attr = _pRecipeData.m_Attr;

		m_Txt_Title.text	= attr.Title;
		D_string_item._Data item = csvLoader.m_string_item.GetData(attr.ID);
		m_Txt_Data.text		= (item != null) ? item.Desc : string.Empty;
		m_Txt_Time.text		= Global.Get_RemainTimeString_ByHour_min(attr.Harvest_Time);
		m_Txt_Exp.text		= attr.Harvest_Get_Exp.ToString();
		m_Txt_Coin.text		= attr.Harvest_Get_Coin.ToString();
		m_Txt_Powder.text	= attr.Harvest_Get_Powder.ToString();
		// Shows the recipe's exp over the attribute's total count, for example "3/10".
		m_Txt_Count.text	= _pRecipeData.m_Exp + "/" + attr._Total_Count;

		Refresh_Grade();
	}

	/// <summary>
	/// The grade just reached is marked, and the popup plays its pass animation.
	/// </summary>
	public void Pass_Slot(byte _Grade)
	{
		m_PassGrade = _Grade;
		Refresh_Grade();

		Global.PlayEffectSound(eSoundEffType.SecretRecipe_Get);
		// The sound plays even when the animation or its clip is missing.
		if (m_Ani != null && m_Ani.GetClip("ui_infoRecipe_pass") != null)
			m_Ani.Play("ui_infoRecipe_pass");
	}

	void Refresh_Grade()
	{
		if (!IsShowing)
			return;

		// Grade n lights slots 0 to n-1. Grade 2 lights slots 0 and 1, and grade 0 or no recipe
		// lights none.
		byte grade = (m_RecipeData != null) ? m_RecipeData.m_Grade : (byte)0;
		for (int i = 0; i < D_cook_attribute._Max_Grade; ++i)
		{
			if (m_Img_Grade[i] != null)
				Show(m_Img_Grade[i], i < grade);
		}

		if (m_Img_Pass != null)
			Show(m_Img_Pass, m_PassGrade > 0);
	}

	static void Show(GameObject _go, bool _Is)
	{
		if (_Is)
			ObjLoader.SetLayer_UI_PopUp(_go);
		else
			ObjLoader.SetLayer_Not_Render(_go);
	}

	public void ui_infoRecipe_bt_close()
	{
		Hide();
	}
}
