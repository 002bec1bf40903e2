/// <summary>
/// Thirteen arrow kinds numbered 0 to 12; _End equals 13.
/// </summary>
public enum eTuto_Arrow_Type
{
	table,
	food,
	foodEnd,
	magicGuide,
	coinGuide,
	cashGuide,
	heartGuide,
	shop,
	shopBuy,
	ok,

	candy,
	candyOk,
	interior,
	_End,
}
