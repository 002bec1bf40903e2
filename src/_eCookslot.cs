/// <summary>
/// Columns of item_cookslot_attribute, in file order.
/// </summary>
public enum _eCookslot
{
	ID = 0,
	Buy_Candy_Value,
	Sale_Coin_Value,
}
