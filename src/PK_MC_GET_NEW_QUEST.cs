using System;
using UnityEngine;

/// <summary>
/// Answer to CM_GET_NEW_QUEST: the quest that a giver now holds, as the server keeps it (state 0,
/// not accepted yet). The giver comes into the house with the quest balloon and the quest icon shows
/// on the main buttons.
/// </summary>
public class PK_MC_GET_NEW_QUEST : PACKET
{
	public byte m_AnsCode;
	public byte byQuestType;
	public int iQuestID;
	public byte byQuestState;
	public short sIngCount;
	public short sMaxCount;

	public PK_MC_GET_NEW_QUEST(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out byQuestType);
		GetData(out iQuestID);
		GetData(out byQuestState);
		GetData(out sIngCount);
		GetData(out sMaxCount);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + " / type " + byQuestType + " / quest " + iQuestID + " / state " + byQuestState + " (" + sIngCount + "/" + sMaxCount + ")");

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		QuestMgr.AddStandByQuest(iQuestID, sIngCount);
		QuestMgr.ChangeQuestState(byQuestType, (QuestData.HaveQuestState)byQuestState);
		UiMain.MainBt0_AddQuest(iQuestID, true);
	}
}
