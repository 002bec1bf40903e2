/// <summary>
/// Columns of item_sg_attribute, in file order.
/// </summary>
public enum _eSg_Attribute
{
	ID = 0,
	Type,
	Sale_Coin_Value,
	Expand_Size,
	UI_Route,
	UI_Icon_Name,
	Expand_Scale,
	Coop_Count,
	Building_Count,
}
