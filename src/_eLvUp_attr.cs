/// <summary>
/// Columns of levelup_popup, in file order.
/// </summary>
public enum _eLvUp_attr
{
	Level = 0,
	String,
	Buy_Item_01,
	Buy_Item_02,
	Buy_Item_03,
	Buy_Item_04,
	Buy_Item_05,
	Buy_Item_06,
	Buy_Item_07,
	Buy_Item_08,
}
