/// <summary>
/// Columns of loading_popup, in file order.
/// </summary>
public enum _eLoding_Popup
{
	Index = 0,
	Type,
	String_01,
	String_02,
	String_03,
	Img,
}
