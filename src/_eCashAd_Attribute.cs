/// <summary>
/// Columns of an item_cash_*_attribute table read by D_item_cash_ad_attribute, in file order.
/// </summary>
public enum _eCashAd_Attribute
{
	Index = 0,
	Payment,
	ShopCode,
}
