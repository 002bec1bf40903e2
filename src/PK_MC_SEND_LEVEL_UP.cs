using System;
using UnityEngine;

/// <summary>
/// Sent by the server, unasked, when a reward's exp raised the player's level (one for each level):
/// the new level, its bonus candy and magic powder, and the player's candy and powder after them.
/// The level-up popup waits in the message queue (MsgMgr) until no other popup shows; level
/// missions are checked at once.
/// </summary>
public class PK_MC_SEND_LEVEL_UP : PACKET
{
	public byte m_AnsCode;
	public byte byLevel;
	public int iBonusCandy;
	public int iBonusMepa;
	public int iCandy;
	public int iPowder;

	public PK_MC_SEND_LEVEL_UP(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out byLevel);
		GetData(out iBonusCandy);
		GetData(out iBonusMepa);
		GetData(out iCandy);
		GetData(out iPowder);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + " / level " + byLevel + " / bonus candy " + iBonusCandy + " / bonus mepa " + iBonusMepa + " / candy " + iCandy + " / powder " + iPowder);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
			return;

		Global.m_MyInfo.SetCandy(iCandy);
		Global.m_MyInfo.SetPowderPoint(iPowder);

		MsgMgr.AddMsg(eMsgType.LevelUp, byLevel, iBonusCandy, iBonusMepa);

		QuestMgr.Checking_Level();
		Social_Constant_QuestMgr.CheckingLevel();
	}
}
