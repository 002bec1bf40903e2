public enum eUnderBt
{
	//----------------------------------------------
	inven,			// 1) 구동
	/// <summary>
	/// The numbers in the comments start at 1, but the enum values start at 0. For example, candy
	/// is 1, not 2.
	/// </summary>
	candy,			// 2) 구동	[ 우 / 좌 ] + [헤아림] + [선물하기] 
	info,			// 3) 구동	[게시판/개인정보/친구찾기/설정] + [산쩜 hommy] 
	edit,			// 4) 구동	[편집] + [설치] + [도로복귀ㅡ>깅게 귀환] 
	sell,			// 5) 구동
	photo,			// 6) 구동	[좌우] + [촬영]
	scale,			// 7) 구동	[헤아림] + [배치]
	recipe,			// 8) 구동
	//----------------------------------------------
	Max,
};
