using System.Collections.Generic;

/// <summary>
/// The time-limited quest of giver 20000010: a main quest (always_limit_quest_attribute) and up to three
/// tasks (always_quest_list_attribute) to finish before the main quest's Time (seconds) runs out.
/// States are the server's state bytes, TimeLimit_Constant_State.
/// </summary>
public static class TimeLimit_Constant_QuestMgr
{
	public enum TimeLimit_Constant_State : int
	{
		Not_Active_TimeLimit_Constant_State,	// 0 given, intro not read yet
		Ing_TimeLimit_Constant_State,			// 1 running
		NotComplete_TimeLimit_Constant_State,	// 2 goal reached, reward not taken yet
		Complete_TimeLimit_Constant_State,		// 3 reward taken
		Timeover_TimeLimit_Constant_State,		// 4 time ran out first
		None_TimeLimit_Constant_State			// no quest loaded
	}

	public static int		m_MainQuestID = 0;
	public static int		m_SubQuestID_1 = 0;
	public static int		m_SubQuestID_2 = 0;
	public static int		m_SubQuestID_3 = 0;

	public static int		m_MainQuestState = (int)TimeLimit_Constant_State.None_TimeLimit_Constant_State;
	public static int		m_SubQuestState_1 = 0;
	public static int		m_SubQuestState_2 = 0;
	public static int		m_SubQuestState_3 = 0;

	public static int		m_SubQuestCount_1 = 0;
	public static int		m_SubQuestCount_2 = 0;
	public static int		m_SubQuestCount_3 = 0;

	// The main quest's state as an enum.
	public static TimeLimit_Constant_State m_State = TimeLimit_Constant_State.None_TimeLimit_Constant_State;

	// True once the main quest's goal is reached: the timer stops showing.
	public static bool		m_IsEndQuest = false;

	// Server time (seconds) at which the running main quest times out; 0 while it is not running. Set when
	// it starts running (now + the table's Time) unless already set, e.g. by a load answer.
	public static long		m_EndTime = 0;

	// Quests whose end screen waits for the main screen.
	static List<TimeLimitQuestEndList> m_EndList = new List<TimeLimitQuestEndList>();

	public static void Clear()
	{
		m_MainQuestID = 0;
		m_SubQuestID_1 = 0;
		m_SubQuestID_2 = 0;
		m_SubQuestID_3 = 0;

		m_MainQuestState = (int)TimeLimit_Constant_State.None_TimeLimit_Constant_State;
		m_SubQuestState_1 = 0;
		m_SubQuestState_2 = 0;
		m_SubQuestState_3 = 0;

		m_SubQuestCount_1 = 0;
		m_SubQuestCount_2 = 0;
		m_SubQuestCount_3 = 0;

		m_State = TimeLimit_Constant_State.None_TimeLimit_Constant_State;
		m_IsEndQuest = false;
		m_EndTime = 0;
		m_EndList.Clear();
	}

	/// <summary>
	/// Index 0 sets the main quest (Count unused), 1 to 3 the tasks.
	/// </summary>
	public static void SetQuestID_A(int Index, int QuestID, int State, int Count)
	{
		if (Util.IsLoging)
			Util.Log("TimeLimit_Constant_QuestMgr.SetQuestID_A : " + Index + " / " + QuestID + " / " + State + " / " + Count);

		switch (Index)
		{
			case 0:
				m_MainQuestID = QuestID;
				break;

			case 1:
				m_SubQuestID_1 = QuestID;
				m_SubQuestCount_1 = Count;
				break;

			case 2:
				m_SubQuestID_2 = QuestID;
				m_SubQuestCount_2 = Count;
				break;

			case 3:
				m_SubQuestID_3 = QuestID;
				m_SubQuestCount_3 = Count;
				break;

			default:
				return;
		}

		ChangeState(QuestID, State);
	}

	/// <summary>
	/// Sets the state of the main quest or of the task with this ID. Reaching a goal queues its end
	/// screen; taking the last task's reward reaches the main quest's goal.
	/// </summary>
	public static void ChangeState(int QuestID, int State)
	{
		if (Util.IsLoging)
			Util.Log("TimeLimit_Constant_QuestMgr.ChangeState : " + QuestID + " / " + State);

		if (QuestID == 0)
			return;

		int prev;
		if (QuestID == m_MainQuestID)
		{
			prev = m_MainQuestState;
			SetMainState(State);
		}
		else if (QuestID == m_SubQuestID_1)
		{
			prev = m_SubQuestState_1;
			m_SubQuestState_1 = State;
		}
		else if (QuestID == m_SubQuestID_2)
		{
			prev = m_SubQuestState_2;
			m_SubQuestState_2 = State;
		}
		else if (QuestID == m_SubQuestID_3)
		{
			prev = m_SubQuestState_3;
			m_SubQuestState_3 = State;
		}
		else
			return;

		if (prev == State)
			return;

		if (State == (int)TimeLimit_Constant_State.NotComplete_TimeLimit_Constant_State)
			AddEndList(QuestID);

		if (State == (int)TimeLimit_Constant_State.Complete_TimeLimit_Constant_State && QuestID != m_MainQuestID)
			CheckMainGoal();
	}

	static void SetMainState(int State)
	{
		int prev = m_MainQuestState;

		m_MainQuestState = State;
		m_State = (TimeLimit_Constant_State)State;
		m_IsEndQuest = (State == (int)TimeLimit_Constant_State.NotComplete_TimeLimit_Constant_State
					 || State == (int)TimeLimit_Constant_State.Complete_TimeLimit_Constant_State);

		if (State == (int)TimeLimit_Constant_State.Ing_TimeLimit_Constant_State)
		{
			// The clock starts when the quest starts running, unless its end time is already known.
			if (m_EndTime == 0)
			{
				D_always_Limit_quest_attribute._Data csv = csvLoader.m_always_Limit_quest_attribute.GetData(m_MainQuestID);
				if (csv != null)
					m_EndTime = Global.GetCurrentTime() + csv.m_Time;
			}
			return;
		}

		m_EndTime = 0;

		if (State == (int)TimeLimit_Constant_State.Complete_TimeLimit_Constant_State
		 && (prev == (int)TimeLimit_Constant_State.Ing_TimeLimit_Constant_State
		  || prev == (int)TimeLimit_Constant_State.NotComplete_TimeLimit_Constant_State))
			GuestMgr.ChangeQuest(CDefine.Alway_Limite_Char_ID, QuestData.HaveQuestState.HaveQuest_None);
	}

	/// <summary>
	/// When every task's reward is taken, the main quest's goal is reached.
	/// </summary>
	public static void CheckMainGoal()
	{
		if (m_MainQuestState != (int)TimeLimit_Constant_State.Ing_TimeLimit_Constant_State)
			return;

		if (m_SubQuestID_1 == 0 && m_SubQuestID_2 == 0 && m_SubQuestID_3 == 0)
			return;

		int done = (int)TimeLimit_Constant_State.Complete_TimeLimit_Constant_State;
		if (m_SubQuestID_1 != 0 && m_SubQuestState_1 != done) return;
		if (m_SubQuestID_2 != 0 && m_SubQuestState_2 != done) return;
		if (m_SubQuestID_3 != 0 && m_SubQuestState_3 != done) return;

		SetMainState((int)TimeLimit_Constant_State.NotComplete_TimeLimit_Constant_State);
		PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(1, m_MainQuestID, (int)TimeLimit_Constant_State.NotComplete_TimeLimit_Constant_State);
		AddEndList(m_MainQuestID);
	}

	/// <summary>
	/// Counts a game event of mission type _Type on the running tasks. _Value is the item, amount or
	/// total that the event carries, as the giver quest checks read it.
	/// </summary>
	public static void CheckingMisson(int _Type, int _Value)
	{
		if (m_MainQuestState != (int)TimeLimit_Constant_State.Ing_TimeLimit_Constant_State)
			return;

		CheckingSub(m_SubQuestID_1, ref m_SubQuestState_1, ref m_SubQuestCount_1, _Type, _Value);
		CheckingSub(m_SubQuestID_2, ref m_SubQuestState_2, ref m_SubQuestCount_2, _Type, _Value);
		CheckingSub(m_SubQuestID_3, ref m_SubQuestState_3, ref m_SubQuestCount_3, _Type, _Value);
	}

	static void CheckingSub(int QuestID, ref int State, ref int Count, int _Type, int _Value)
	{
		if (QuestID == 0 || State >= (int)TimeLimit_Constant_State.NotComplete_TimeLimit_Constant_State)
			return;

		D_always_Limit_questList_attribute._Data csv = csvLoader.m_always_Limit_questList_attribute.GetData(QuestID);
		if (csv == null || csv.m_Misson_Type != _Type)
			return;

		switch (_Type)
		{
			case MissionMgr.eMissionType_Player_Level:
				Count = Global.m_MyInfo.GetLevel();
				break;

			case MissionMgr.eMissionType_Item_Count:
				Count = BuildingMgr.GetCountOf(csv.m_Misson_ID);
				break;

			// Table upgrade: one upgraded table is enough.
			case 19:
				if (BuildingMgr.GetCountOf(csv.m_Misson_ID) >= 1)
					Count = csv.m_Misson_Value;
				break;

			// Friends: the friend list size.
			case 11:
				Count = Global.m_FriendList_Ex.Count;
				break;

			// Globe expand size, deco point, magic powder expand: the event carries the total.
			case 30:
			case 35:
			case 44:
				Count = _Value;
				break;

			// Coins, magic powder gained: the event carries the amount.
			case 48:
			case 50:
				Count += _Value;
				break;

			// One per event; an event that carries an item counts only on the task's item, if it names one.
			default:
				if (csv.m_Misson_ID != 0 && _Value != 0 && csv.m_Misson_ID != _Value)
					return;
				Count++;
				break;
		}

		if (Util.IsLoging)
			Util.Log("TimeLimit_Constant_QuestMgr.CheckingMisson : " + QuestID + " / " + Count + " / " + csv.m_Misson_Value);

		if (Count >= csv.m_Misson_Value)
		{
			State = (int)TimeLimit_Constant_State.NotComplete_TimeLimit_Constant_State;
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, QuestID, (int)TimeLimit_Constant_State.NotComplete_TimeLimit_Constant_State);
			AddEndList(QuestID);
		}
	}

	static void AddEndList(int QuestID)
	{
		foreach (TimeLimitQuestEndList data in m_EndList)
		{
			if (data.m_QuestID == QuestID)
				return;
		}

		TimeLimitQuestEndList _List = new TimeLimitQuestEndList();
		_List.m_QuestID = QuestID;
		m_EndList.Add(_List);
	}

	/// <summary>
	/// Seconds left before the running main quest times out.
	/// </summary>
	static long GetRemainTime()
	{
		long remain = m_EndTime - Global.GetCurrentTime();
		if (remain < 0)
			remain = 0;
		return remain;
	}

	public static string GetTime()
	{
		return Global.Get_RemainTimeString_ByHour_min((int)GetRemainTime());
	}

	public static void Update()
	{
		if (!Global.Get_IsMyHouse())
			return;

		// Time out: the running quest fails and its giver mark goes.
		if (m_MainQuestState == (int)TimeLimit_Constant_State.Ing_TimeLimit_Constant_State && m_EndTime != 0 && GetRemainTime() <= 0)
		{
			Util.Log("TimeLimit_Constant_QuestMgr Timeover : " + m_MainQuestID);

			SetMainState((int)TimeLimit_Constant_State.Timeover_TimeLimit_Constant_State);
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(1, m_MainQuestID, (int)TimeLimit_Constant_State.Timeover_TimeLimit_Constant_State);
			GuestMgr.ChangeQuest(CDefine.Alway_Limite_Char_ID, QuestData.HaveQuestState.HaveQuest_None);
		}

		// One end screen at a time, over the main screen only.
		if (m_EndList.Count == 0)
			return;

		if (UiMain.Get_IsShowing(eUI.AlwayLimit_Quest_UI) || UiMain.Get_IsShowing(eUI.QuestUI) || UiMain.Get_IsShowing(eUI.LevelUp))
			return;

		if (!UiMain.Get_IsShowing(eUI.MainBt0))
			return;

		int QuestID = m_EndList[0].m_QuestID;
		m_EndList.RemoveAt(0);

		UiMain.OpenEndAlway_Limit_Quest(QuestID);
	}
}
