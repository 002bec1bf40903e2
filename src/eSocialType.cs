public enum eSocialType
{
	/// <summary>
	/// Max is 4 and counts the social kinds. Coop_Only_Buddy sits between Coop and MagicPouder.
	/// </summary>
	Decoration,				// 인테리어
	Coop,					// 쿱
	Coop_Only_Buddy,		// 쿱 - buddy 전용
	MagicPouder,			// 매직파우더
	Max,
};
