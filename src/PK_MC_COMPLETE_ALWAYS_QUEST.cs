using System;
using UnityEngine;

/// <summary>
/// Answer to CM_COMPLETE_ALWAYS_QUEST: the rewards of a time-limited task (byQuestType 0) or of the
/// main quest (1) are taken; the player's exp, coins, candy, magic powder and hearts after them. The
/// main quest's end takes its button off the main buttons.
/// </summary>
public class PK_MC_COMPLETE_ALWAYS_QUEST : PACKET
{
	public byte m_AnsCode;
	public byte byQuestType;
	public int iQuestID;
	public int iExp;
	public int iCoin;
	public int iCandy;
	public int iPowder;
	public int iHeart;

	public PK_MC_COMPLETE_ALWAYS_QUEST(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out byQuestType);
		GetData(out iQuestID);
		GetData(out iExp);
		GetData(out iCoin);
		GetData(out iCandy);
		GetData(out iPowder);
		GetData(out iHeart);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + " / type " + byQuestType + " / quest " + iQuestID + " / exp " + iExp + " / coin " + iCoin + " / candy " + iCandy + " / powder " + iPowder + " / heart " + iHeart);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		TimeLimit_Constant_QuestMgr.ChangeState(iQuestID, (int)TimeLimit_Constant_QuestMgr.TimeLimit_Constant_State.Complete_TimeLimit_Constant_State);
		if (byQuestType == 1)
			UiMain.DelAlwayLimitQuest();

		Global.m_MyInfo.SetCoin(iCoin);
		Global.m_MyInfo.SetCandy(iCandy);
		Global.m_MyInfo.SetPowderPoint(iPowder);
		Global.m_MyInfo.SetHeartPoint(iHeart);
		Global.m_MyInfo.SetExp(iExp);
	}
}
