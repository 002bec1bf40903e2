/// <summary>
/// Language codes as the server's board uses them (255 is all languages). 0 to 7 follow the order
/// ko, en, ja, es, de, pt, zh-hant, zh-hans.
/// </summary>
public enum eLanguage
{
	Korea				= 0,
	English				= 1,
	Japanese			= 2,
	Spain				= 3,
	German				= 4,
	Portugal			= 5,
	Traditional_Chinese	= 6,
	Simplified_Chinese	= 7,
	Malaysia			= 8,
	Indonesia			= 9,
	Vietnam				= 10,
	Thailand			= 11,
};
