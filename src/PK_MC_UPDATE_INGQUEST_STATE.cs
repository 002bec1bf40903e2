using System;
using UnityEngine;

/// <summary>
/// Answer to CM_UPDATE_INGQUEST_STATE: 1, the giver's quest was accepted and counts from now on; 2,
/// its mission is done, and its end page opens over the main buttons (QuestMgr.CheckEndQuest).
/// </summary>
public class PK_MC_UPDATE_INGQUEST_STATE : PACKET
{
	public byte m_AnsCode;
	public byte byQuestType;
	public int iQuestID;
	public byte byQuestState;
	public short sIngCount;

	public PK_MC_UPDATE_INGQUEST_STATE(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out byQuestType);
		GetData(out iQuestID);
		GetData(out byQuestState);
		GetData(out sIngCount);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + " / type " + byQuestType + " / quest " + iQuestID + " / state " + byQuestState + " / count " + sIngCount);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		QuestData.HaveQuestState _State = (QuestData.HaveQuestState)byQuestState;
		QuestMgr.ChangeQuestState(byQuestType, _State);
		QuestMgr.SetCurrent_Misson_Value(byQuestType, sIngCount);
		GuestMgr.ChangeQuest(csvLoader.m_quest_attribute.GetData(iQuestID).Char_ID, _State);

		if (_State == QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			QuestMgr.GuideSetting(iQuestID);
			UiMain.MainBt0_IngQuest(iQuestID, true, false);
			// A count (or a level) already at the mission's value ends the quest at once.
			QuestMgr.Checking_IngQuest_CurCount(byQuestType, iQuestID, sIngCount);
			QuestMgr.Checking_Level();
		}
		else if (_State == QuestData.HaveQuestState.HaveQuest_End_State)
		{
			UiMain.MainBt0_RefleshQuest();
			QuestMgr.AddEndList(iQuestID);
		}
	}
}
