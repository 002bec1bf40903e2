/// <summary>
/// The state byte of UPDATE_INGQUEST_STATE: 1 accepts a giver quest, 2 ends it.
/// </summary>
public enum QuestMainState
{
	End = 2,
}
