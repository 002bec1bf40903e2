using System;
using UnityEngine;

/// <summary>
/// Answer to CM_LOAD_SOCIAL_QUEST: the player's social quest and its friend. With none held, or the
/// last one over, the game draws a new one (Social_Constant_QuestMgr.MakeSocial_Limit_Quest, which
/// sends CM_GET_NEW_SOCIAL_QUEST).
/// </summary>
public class PK_MC_LOAD_SOCIAL_QUEST : PACKET
{
	public byte m_AnsCode;
	CSocial_LimitQuest m_Quest;

	public PK_MC_LOAD_SOCIAL_QUEST(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out m_Quest);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + " / main " + m_Quest.m_iIngQuestID[0] + " state " + m_Quest.m_byQuestState[0] + " / friend " + m_Quest.m_iFriendKey);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		if (m_Quest.m_iIngQuestID[0] == 0 || m_Quest.m_byQuestState[0] >= (byte)Social_Constant_QuestMgr.SocailLimit_Constant_State.Complet_TimeLimit_Constant_State)
		{
			Social_Constant_QuestMgr.MakeSocial_Limit_Quest();
			return;
		}

		for (byte i = 0; i < 4; i++)
			Social_Constant_QuestMgr.SetQuestID(i, m_Quest.m_iIngQuestID[i], m_Quest.m_byQuestState[i], m_Quest.m_sIngCount[i]);
	}
}
