/// <summary>
/// Columns of limited_i_attribute, in file order.
/// </summary>
public enum _eLimit_i_Attribute
{
	Type = 0,
	Touch_Lv,
	Edit_Lv,
	Edit_Scale_Lv,
	Sale_Lv,
}
