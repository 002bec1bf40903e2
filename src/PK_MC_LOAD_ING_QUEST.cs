using System;
using UnityEngine;

/// <summary>
/// The player's quests, one slot per giver (Chamo 0 .. Mate 4): the held quest with its state and
/// count, and the last quest of the chain finished. QuestMgr takes them, marks the givers, and its
/// checks start (QuestMgr.Update runs while IsCheking is set). The time-limited and social quests load
/// next.
/// </summary>
public class PK_MC_LOAD_ING_QUEST : PACKET
{
	public byte m_AnsCode;
	CIngQuest m_IngQuest;
	CFinishQuest m_FinishQuest;

	public PK_MC_LOAD_ING_QUEST(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out m_IngQuest);
		GetData(out m_FinishQuest);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
		{
			string str = this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode;
			for (int i = 0; i < 5; i++)
				str += "\n [" + i + "] ing " + m_IngQuest.m_iIngQuestID[i] + " state " + m_IngQuest.m_byQuestState[i] + " (" + m_IngQuest.m_sIngCount[i] + "/" + m_IngQuest.m_sMaxCount[i] + "), finished " + m_FinishQuest.m_iFinishQuestID[i];
			str += "\n repeat " + m_IngQuest.m_iRepeatIngQuestID + " state " + m_IngQuest.m_byRepeatQuestState + " (" + m_IngQuest.m_sRepeatIngCount + "/" + m_IngQuest.m_sRepeatMaxCount + ")";
			Util.Log(str);
		}

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		QuestMgr.Init();

		for (byte i = 0; i < 5; i++)
		{
			if (m_FinishQuest.m_iFinishQuestID[i] != 0)
				QuestMgr.SetOldQuest(i, m_FinishQuest.m_iFinishQuestID[i]);

			if (m_IngQuest.m_iIngQuestID[i] != 0)
			{
				QuestMgr.SetHaveQuest(i, m_IngQuest.m_byQuestState[i], m_IngQuest.m_iIngQuestID[i]);
				Get_QuestData(i).SetCurrent_Mission_Value(m_IngQuest.m_sIngCount[i]);
			}
		}

		QuestMgr.InitCheck();
		QuestMgr.IsCheking = true;
		UiMain.MainBt0_RefleshNewQuest();

		// Then the time-limited quest, and the social quest once the level allows it.
		new PK_CM_LOAD_ALWAYS_QUEST().Send();
		Social_Constant_QuestMgr.Init();
	}

	static QuestData Get_QuestData(byte _Index)
	{
		switch ((Static_Npc_Type)_Index)
		{
		case Static_Npc_Type.Chamo:	return QuestMgr.m_Chamo;
		case Static_Npc_Type.Darje:	return QuestMgr.m_Darje;
		case Static_Npc_Type.Sage:	return QuestMgr.m_Sage;
		case Static_Npc_Type.Thyme:	return QuestMgr.m_Thyme;
		default:					return QuestMgr.m_Mate;
		}
	}
}
