/// <summary>
/// One quest giver's quest: the held quest and its state, the last finished quest of the chain, and the
/// mission progress.
/// </summary>
public class QuestData
{
	/// <summary>
	/// Cast from the state byte the server keeps for a held quest, the byte that the quest requests
	/// carry: 0 given (GET_NEW_QUEST), 1 accepted, 2 mission done (UPDATE_INGQUEST_STATE,
	/// QuestMainState.End).
	/// </summary>
	public enum HaveQuestState
	{
		HaveQuest_NotAccept_State = 0,
		HaveQuest_Progress_State = 1,
		HaveQuest_End_State = 2,
		HaveQuest_StandBy_State,
		HaveQuest_None,
	}

	int				m_HaveQuestID = 0;
	HaveQuestState	m_HaveQuestState = HaveQuestState.HaveQuest_None;
	int				m_OldQuestID = 0;
	int				m_Current_Mission_Value = 0;

	public void Init()
	{
		m_HaveQuestID = 0;
		m_HaveQuestState = HaveQuestState.HaveQuest_None;
		m_OldQuestID = 0;
		m_Current_Mission_Value = 0;
	}

	public int GetHaveQuestID()
	{
		return m_HaveQuestID;
	}

	public void SetHaveQuestID(int _QuestID, HaveQuestState _State)
	{
		m_HaveQuestID = _QuestID;
		m_HaveQuestState = _State;
	}

	public HaveQuestState GetHaveQuestState()
	{
		return m_HaveQuestState;
	}

	public void SetHaveQuestState(HaveQuestState _State)
	{
		m_HaveQuestState = _State;
	}

	public int GetOldQuestID()
	{
		return m_OldQuestID;
	}

	public void SetOldQuestID(int _QuestID)
	{
		m_OldQuestID = _QuestID;
	}

	public int GetCurrent_Mission_Value()
	{
		return m_Current_Mission_Value;
	}

	public void SetCurrent_Mission_Value(int _Value)
	{
		m_Current_Mission_Value = _Value;
	}

	/// <summary>
	/// Counts one more and returns the new total.
	/// </summary>
	public int AddCurrent_Mission_Value()
	{
		return AddCurrent_Mission_Value(1);
	}

	/// <summary>
	/// Adds _Gap and returns the new total.
	/// </summary>
	public int AddCurrent_Mission_Value(int _Gap)
	{
		m_Current_Mission_Value += _Gap;
		return m_Current_Mission_Value;
	}
}
