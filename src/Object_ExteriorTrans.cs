/// <summary>
/// Layer_Type values of item_i_attribute: 3 for interior objects, 4 for exterior ones.
/// </summary>
public enum Object_ExteriorTrans
{
	Interior_Trans = 3,
	Exterior_Trans = 4,
}
