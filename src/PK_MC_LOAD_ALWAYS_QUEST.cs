using System;
using UnityEngine;

/// <summary>
/// Answer to CM_LOAD_ALWAYS_QUEST: the time-limited quest (slot 0 the main quest, 1-3 its tasks) with
/// states, counts and its end time. TimeLimit_Constant_QuestMgr takes it; a quest given, running or
/// done brings giver 20000010 into the house and its button onto the main buttons.
/// </summary>
public class PK_MC_LOAD_ALWAYS_QUEST : PACKET
{
	public byte m_AnsCode;
	CAlways_LimitQuest m_Quest;

	public PK_MC_LOAD_ALWAYS_QUEST(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out m_Quest);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
		{
			string str = this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode;
			for (int i = 0; i < 4; i++)
				str += "\n [" + i + "] " + m_Quest.m_iIngQuestID[i] + " state " + m_Quest.m_byQuestState[i] + " (" + m_Quest.m_sIngCount[i] + "/" + m_Quest.m_sMaxCount[i] + ")";
			str += "\n end " + m_Quest.m_i64Quest_EndTime;
			Util.Log(str);
		}

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		TimeLimit_Constant_QuestMgr.Clear();
		if (m_Quest.m_iIngQuestID[0] == 0)
			return;

		TimeLimit_Constant_QuestMgr.m_EndTime = m_Quest.m_i64Quest_EndTime;
		// The tasks first and the main quest last, so the main goal is checked once, with every slot in.
		for (int i = 3; i >= 0; i--)
			TimeLimit_Constant_QuestMgr.SetQuestID_A(i, m_Quest.m_iIngQuestID[i], m_Quest.m_byQuestState[i], m_Quest.m_sIngCount[i]);
		TimeLimit_Constant_QuestMgr.CheckMainGoal();

		// Given, running or done: the giver shows it as a held quest (the states match QuestData's).
		if (TimeLimit_Constant_QuestMgr.m_MainQuestState <= (int)TimeLimit_Constant_QuestMgr.TimeLimit_Constant_State.NotComplete_TimeLimit_Constant_State)
		{
			GuestMgr.AddHaveQuest(CDefine.Alway_Limite_Char_ID, (QuestData.HaveQuestState)TimeLimit_Constant_QuestMgr.m_MainQuestState);
			UiMain.AddAlwayLimitQuest();
		}
	}
}
