public enum eQuestType
{
	/// <summary>
	/// Values 0 to 4 follow the quest type order. The explicit 0 pins the first entry.
	/// </summary>
	eSCENARIO_QUEST_TYPE_0 = 0,		// 수확하기
	eSCENARIO_QUEST_TYPE_1,			// 요리하기
	eSCENARIO_QUEST_TYPE_2,			// 동업하기
	eSCENARIO_QUEST_TYPE_3,			// 소셜하기
	eSCENARIO_QUEST_TYPE_4,			// 메파받기
};
