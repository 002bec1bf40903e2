/// <summary>
/// Constants of the giver quest checks.
/// </summary>
public static class MissionMgr
{
	// Giver index sent with the quest packets (the 5th digit from the right of a quest ID).
	public const int ePlayerName_Chamo = 0;
	public const int ePlayerName_Darje = 1;
	public const int ePlayerName_Sage = 2;
	public const int ePlayerName_Thyme = 3;
	public const int ePlayerName_Mate = 4;

	// Misson_Type codes: the player's level reaches Misson_Value; Misson_Value of item Misson_ID are placed.
	public const int eMissionType_Player_Level = 4;
	public const int eMissionType_Item_Count = 5;

	// DB_Type of the cooking buildings: an item count mission on one of them counts them all.
	public const int eBuilding_Cooking_Item = (int)eDbType.Building;
}
