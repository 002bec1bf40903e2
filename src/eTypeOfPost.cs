public enum eTypeOfPost
{
	/// <summary>
	/// Level_Up is 0. The values follow declaration order.
	/// </summary>
	Level_Up,						// 레벨업
	RoseRanking_Top100,				// 장미 랭킹 Top 100
	ScreenShot,						// 스크린샷 
};
