using System;
using UnityEngine;

/// <summary>
/// Answer to CM_COMPLETE_QUEST: the giver's quest is over and its reward taken. The giver keeps it as
/// the last quest of its chain (the next one is asked for by QuestMgr.CheckStartQuest), and the
/// player's exp, coins and candy are the server's totals after the reward. More exp can raise the
/// level; MC_SEND_LEVEL_UP follows then.
/// </summary>
public class PK_MC_COMPLETE_QUEST : PACKET
{
	public byte m_AnsCode;
	public byte byQuestType;
	public int iQuestID;
	public int iExp;
	public int iCoin;
	public int iCandy;

	public PK_MC_COMPLETE_QUEST(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out byQuestType);
		GetData(out iQuestID);
		GetData(out iExp);
		GetData(out iCoin);
		GetData(out iCandy);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + " / type " + byQuestType + " / quest " + iQuestID + " / exp " + iExp + " / coin " + iCoin + " / candy " + iCandy);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		QuestMgr.SetComplete(byQuestType);
		UiMain.MainBt0_DelQuest(iQuestID);

		Global.m_MyInfo.SetCoin(iCoin);
		Global.m_MyInfo.SetCandy(iCandy);
		Global.m_MyInfo.SetExp(iExp);
	}
}
