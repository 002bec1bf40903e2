/// <summary>
/// Item type code: the DB_Type column of item_i_attribute, the Type key of limited_i_attribute and
/// the dbType byte sent to the server. Floor to Mepa follow the store protocols' order (floor, wall,
/// normal, coop, mepa), so a store request code is the floor one plus twice the type.
/// </summary>
public enum eDbType
{
	Floor,
	Wall,
	Normal,
	Coop,
	Mepa,
	Building,
	HeartGuest,
};
