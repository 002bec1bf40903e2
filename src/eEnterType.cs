/// <summary>
/// Where a building being placed comes from.
/// </summary>
public enum eEnterType
{
	Shop,
	Inventory,
};
