using System;
using UnityEngine;

/// <summary>
/// Answer to CM_USE_CANDY_END_ALWAYS_QUEST: a time-limited task reached its goal for candy; its state
/// and the candy left.
/// </summary>
public class PK_MC_USE_CANDY_END_ALWAYS_QUEST : PACKET
{
	public byte m_AnsCode;
	public int iQuestID;
	public byte byQuestState;
	public int iCandy;

	public PK_MC_USE_CANDY_END_ALWAYS_QUEST(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out iQuestID);
		GetData(out byQuestState);
		GetData(out iCandy);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + " / quest " + iQuestID + " / state " + byQuestState + " / candy " + iCandy);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		Global.m_MyInfo.SetCandy(iCandy);
		TimeLimit_Constant_QuestMgr.ChangeState(iQuestID, byQuestState);
	}
}
