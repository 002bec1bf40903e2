/*
 * On success it overwrites coin and exp with the server's balances and stores the new harvest
 * time. It zeroes the middle-settlement time and sums, resets ManagerEventMgr, then lets QuestMgr
 * check the harvest quest. A failure code only shows the popup and changes no state.
 */
using System;
using UnityEngine;

/// <summary>
/// Answer to CM_MANAGER_HARVEST: the balances after the manager's harvest and its new harvest time,
/// from which ManagerEventMgr counts again.
/// </summary>
public class PK_MC_MANAGER_HARVEST : PACKET
{
	public byte m_AnsCode;
	public Int32 m_iCoin;
	public Int32 m_iExp;
	public Int64 timeManagerHarvestTime;

	public PK_MC_MANAGER_HARVEST(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out m_iCoin);
		GetData(out m_iExp);
		GetData(out timeManagerHarvestTime);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + ", coin: " + m_iCoin + ", exp: " + m_iExp + ", harvest time: " + timeManagerHarvestTime);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		Global.m_MyInfo.SetCoin(m_iCoin);
		Global.m_MyInfo.SetExp(m_iExp);
		Global.m_MyManagerInfo.SettimeManagerHarvestTime(timeManagerHarvestTime);
		Global.m_MyManagerInfo.SettimeManagerMiddleTime(0);
		Global.m_MyManagerInfo.SetMiddleSumCoin(0);
		Global.m_MyManagerInfo.SetMiddleSumExp(0);
		// This runs after the new times are stored, so ManagerEventMgr counts from them.
		ManagerEventMgr.Clear();
		ManagerEventMgr.Reset();
		QuestMgr.Checking_Ceylon_Harvest();
	}
}
