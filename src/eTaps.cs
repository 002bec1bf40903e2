public enum eTaps
{
	/// <summary>
	/// Invalid is -1, so Board starts at 0 and the bottom buttons take 0 to 3.
	/// </summary>
	Invalid = -1,

	// 하단 버튼 
	Board,
	UserInfo,
	AddFriend, 
        Option,
	UnderButton_Max, 

	// 상황에 따른 버튼 
	Gift = eTaps.UnderButton_Max, 
	Gift_Send,
	Message, 

	_Max,

	Base,
	EnemyInfo,
};
