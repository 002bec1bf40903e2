/// <summary>
/// Misson_Type codes of the quest tables that the code names; the number in each name is its code.
/// </summary>
public static class D_quest
{
	public enum misson_type
	{
		_01_BUY = 1,
		_02_HARVEST = 2,
		_10_FASTBUILD = 10,
		_15_CASH_COOP = 15,
		_20_FAST_INTERIOR = 20,
		_32_FAST_COOK = 32,
		_38_FREE_OBJECT_MOVE_FROM_INSIDE_TO_OUTSIDE = 38,
		_39_FREE_OBJECT_MOVE_FROM_OUTSIDE_TO_INSIDE = 39,
		_43_FUNCTIONALITY_START = 43,
	}
}
