/// <summary>
/// Inventory categories. The values go to the server as the inventory type byte and index the
/// inventory panel's five tabs.
/// </summary>
public enum eInvenType
{
	eTYPE_INTERIOR_INVEN	= 0,
	eTYPE_EXTERIOR_INVEN	= 1,
	eTYPE_GLOBE_INVEN		= 2,
	eTYPE_MUSIC_INVEN		= 3,
	eTYPE_BACKIMAGE_INVEN	= 4,
};
