/// <summary>
/// One recipe of a chef: its cook_attribute row, the experience cooked so far and the grade it has
/// reached by that experience.
/// </summary>
public class RecipeData
{
	public int m_ID;
	public D_cook_attribute._Data m_Attr;
	public int m_Exp;
	public byte m_Grade = (byte)eCookGrade.Grade_Common;

	public RecipeData(D_cook_attribute._Data _Attr)
	{
		m_Attr = _Attr;
		m_ID = _Attr.ID;
	}
}
