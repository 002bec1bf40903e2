using System;
using UnityEngine;

/// <summary>
/// A finished coop production was collected: the building is Normal again from the time given, and
/// the balances after the harvest (coin, exp, candy) replace the shown ones; more exp may raise the
/// level. A refusal leaves the building waiting, so it rolls back to its finished run.
/// </summary>
public class PK_MC_HARVEST_STORE_COOP_OBJECT : PACKET
{
	public byte m_AnsCode;
	public int m_iCoopObject_Key;
	public long m_i64HarvestTime;
	public int m_iCoin;
	public int m_iExp;
	public int m_iCandy;

	public PK_MC_HARVEST_STORE_COOP_OBJECT(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out m_iCoopObject_Key);
		GetData( out m_i64HarvestTime);
		GetData( out m_iCoin);
		GetData( out m_iExp);
		GetData( out m_iCandy);
		Release_ANS();
	}

	public override void Process()
	{
		if(Util.IsLoging)
		{
			Util.Log( this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode +
			         "\n m_iCoopObject_Key: " + m_iCoopObject_Key +
			         "\n m_i64HarvestTime: " + m_i64HarvestTime +
			         "\n m_iCoin: " + m_iCoin + ", m_iExp: " + m_iExp + ", m_iCandy: " + m_iCandy);
		}

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		BuildingData pBD = BuildingMgr.Get(m_iCoopObject_Key, eDbType.Coop);
		if (pBD != null)
			pBD.m_BuildingType.Receive_Harvest(m_i64HarvestTime);

		Global.m_MyInfo.SetCoin(m_iCoin);
		Global.m_MyInfo.SetCandy(m_iCandy);
		Global.m_MyInfo.SetExp(m_iExp);

		if (pBD != null)
		{
			QuestMgr.Checking_ObjectHarvest(pBD.GetItemCode());
			QuestMgr.Checking_Functionality_Object_Harves(pBD.GetItemCode());
		}
	}
}
