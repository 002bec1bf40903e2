using System;
using UnityEngine;

/// <summary>
/// A coop's production was finished at once for candy: the candy left, and the run ends at the time
/// given, so the building turns to a finished run (as offline, BuildingType._CallBack_Fast_Producing).
/// </summary>
public class PK_MC_INTERIOR_FAST_HARVEST : PACKET
{
	public byte m_AnsCode;
	public int m_i64CoopObject_Key;
	public long i64HarvestTime;
	public int m_iCandy;

	public PK_MC_INTERIOR_FAST_HARVEST(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out m_i64CoopObject_Key);
		GetData( out i64HarvestTime);
		GetData( out m_iCandy);
		Release_ANS();
	}

	public override void Process()
	{
		if(Util.IsLoging)
		{
			Util.Log( this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode +
			         "\n m_i64CoopObject_Key: " + m_i64CoopObject_Key +
			         "\n i64HarvestTime: " + i64HarvestTime +
			         "\n m_iCandy: " + m_iCandy);
		}

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		Global.m_MyInfo.SetCandy(m_iCandy);
		BuildingMgr.SetState(m_i64CoopObject_Key, eDbType.Coop, i64HarvestTime, eBS_ByServer._2_Producing);

		BuildingData pBD = BuildingMgr.Get(m_i64CoopObject_Key, eDbType.Coop);
		if (pBD != null)
			QuestMgr.Checking_Object_Fast_Interior(pBD.GetItemCode());
	}
}
