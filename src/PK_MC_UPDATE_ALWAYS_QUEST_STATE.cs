using System;
using UnityEngine;

/// <summary>
/// Answer to CM_UPDATE_ALWAYS_QUEST_STATE: the state the server now keeps for the time-limited main
/// quest (byQuestType 1) or a task (0). The main quest running starts its clock.
/// </summary>
public class PK_MC_UPDATE_ALWAYS_QUEST_STATE : PACKET
{
	public byte m_AnsCode;
	public byte byQuestType;
	public int iQuestID;
	public byte byQuestState;

	public PK_MC_UPDATE_ALWAYS_QUEST_STATE(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out byQuestType);
		GetData(out iQuestID);
		GetData(out byQuestState);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + " / type " + byQuestType + " / quest " + iQuestID + " / state " + byQuestState);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		TimeLimit_Constant_QuestMgr.ChangeState(iQuestID, byQuestState);

		if (byQuestType == 1 && byQuestState == (byte)TimeLimit_Constant_QuestMgr.TimeLimit_Constant_State.Ing_TimeLimit_Constant_State)
			UiMain.AddAlwayLimitQuest();
		else if (byQuestType == 1 && byQuestState == (byte)TimeLimit_Constant_QuestMgr.TimeLimit_Constant_State.Timeover_TimeLimit_Constant_State)
			UiMain.DelAlwayLimitQuest();
	}
}
