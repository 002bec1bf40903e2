using System;
using UnityEngine;

/// <summary>
/// Answer to CM_GET_NEW_SOCIAL_QUEST: the social quest that the game drew, as the server now keeps it
/// (running, with its friend).
/// </summary>
public class PK_MC_GET_NEW_SOCIAL_QUEST : PACKET
{
	public byte m_AnsCode;
	CSocial_LimitQuest m_Quest;

	public PK_MC_GET_NEW_SOCIAL_QUEST(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out m_Quest);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + " / main " + m_Quest.m_iIngQuestID[0] + " / tasks " + m_Quest.m_iIngQuestID[1] + ", " + m_Quest.m_iIngQuestID[2] + ", " + m_Quest.m_iIngQuestID[3]);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		for (byte i = 0; i < 4; i++)
			Social_Constant_QuestMgr.SetQuestID(i, m_Quest.m_iIngQuestID[i], m_Quest.m_byQuestState[i], m_Quest.m_sIngCount[i]);
	}
}
