using System;
using UnityEngine;

/// <summary>
/// Answer to CM_USE_CANDY_END_QUEST: the giver's quest was ended for its Pass_Value of candy; the
/// candy left and the quest's new state (2, mission done) come back, and its end page opens.
/// </summary>
public class PK_MC_USE_CANDY_END_QUEST : PACKET
{
	public byte m_AnsCode;
	public byte byQuestType;
	public int iQuestID;
	public byte byQuestState;
	public int iCandy;

	public PK_MC_USE_CANDY_END_QUEST(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out byQuestType);
		GetData(out iQuestID);
		GetData(out byQuestState);
		GetData(out iCandy);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + " / type " + byQuestType + " / quest " + iQuestID + " / state " + byQuestState + " / candy " + iCandy);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		Global.m_MyInfo.SetCandy(iCandy);

		QuestMgr.ChangeQuestState(byQuestType, (QuestData.HaveQuestState)byQuestState);
		UiMain.MainBt0_RefleshQuest();
		QuestMgr.SetEnding(byQuestType);
	}
}
