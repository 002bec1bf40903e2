using System;
using UnityEngine;

/// <summary>
/// Answer to CM_UPDATE_INGQUEST_CURCOUNT: the count the server now keeps for a giver's quest. A count
/// that reaches the mission's value asks for the end (QuestMgr.Checking_IngQuest_CurCount).
/// </summary>
public class PK_MC_UPDATE_INGQUEST_CURCOUNT : PACKET
{
	public byte m_AnsCode;
	public byte byQuestType;
	public int iQuestID;
	public short sIngCount;

	public PK_MC_UPDATE_INGQUEST_CURCOUNT(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out byQuestType);
		GetData(out iQuestID);
		GetData(out sIngCount);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + " / type " + byQuestType + " / quest " + iQuestID + " / count " + sIngCount);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		QuestMgr.SetCurrent_Misson_Value(byQuestType, sIngCount);
		UiMain.MainBt0_IngQuest(iQuestID, false, true);
		QuestMgr.Checking_IngQuest_CurCount(byQuestType, iQuestID, sIngCount);
	}
}
