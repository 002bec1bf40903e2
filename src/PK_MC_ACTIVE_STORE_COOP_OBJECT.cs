using System;
using UnityEngine;

/// <summary>
/// A coop production started, paid with powder (MC_ACTIVE_STORE_COOP_OBJECT) or with candy
/// (MC_ACTIVE_FROM_CANDY_COOP_OBJECT): the balances after paying and the run's harvest time. A refusal
/// leaves the building waiting, so it rolls back to Normal by itself.
/// </summary>
public class PK_MC_ACTIVE_STORE_COOP_OBJECT : PACKET
{
	public byte m_AnsCode;
	public int m_iCoopObject_Key;
	public long m_i64HarvestTime;
	public int m_iPowder;
	public int m_iCandy;

	public PK_MC_ACTIVE_STORE_COOP_OBJECT(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out m_iCoopObject_Key);
		GetData( out m_i64HarvestTime);
		GetData( out m_iPowder);
		GetData( out m_iCandy);
		Release_ANS();
	}

	public override void Process()
	{
		if(Util.IsLoging)
		{
			Util.Log( this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode +
			         "\n ptcl: " + (PROTOCOL)this.ptcl +
			         "\n m_iCoopObject_Key: " + m_iCoopObject_Key +
			         "\n m_i64HarvestTime: " + m_i64HarvestTime +
			         "\n m_iPowder: " + m_iPowder + ", m_iCandy: " + m_iCandy);
		}

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		Global.m_MyInfo.SetPowderPoint(m_iPowder);
		Global.m_MyInfo.SetCandy(m_iCandy);

		BuildingData pBD = BuildingMgr.Get(m_iCoopObject_Key, eDbType.Coop);
		if (pBD != null)
			pBD.m_BuildingType.Start_Producing(m_i64HarvestTime);
	}
}
