/// <summary>
/// The Layer_Type column of item_i_attribute; the quests read 3 as inside and 4 as outside.
/// </summary>
public enum eLayerType
{
	Floor,
	Wall,
	Normal,
	Interior,
	Exterior,
};
