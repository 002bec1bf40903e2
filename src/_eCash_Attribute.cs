/// <summary>
/// Columns of item_cash_{ad|ios|skt}_attribute, in file order.
/// </summary>
public enum _eCash_Attribute
{
	Index = 0,
	Payment,
	ShopCode,
	Type,
}
