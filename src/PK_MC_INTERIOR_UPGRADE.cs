using System;
using UnityEngine;

/// <summary>
/// A building was upgraded: it becomes its upgrade item on the same tiles (as offline,
/// BuildingType._CallBack_Upgrade), the balances after paying are shown, and the table-upgrade
/// quests look for the new item.
/// </summary>
public class PK_MC_INTERIOR_UPGRADE : PACKET
{
	public byte m_AnsCode;
	public byte m_byInteriorType;
	public int m_i64Object_Key;
	public int m_iNewItem_ID;
	public int m_iCoin;
	public int m_iCandy;

	public PK_MC_INTERIOR_UPGRADE(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out m_byInteriorType);
		GetData( out m_i64Object_Key);
		GetData( out m_iNewItem_ID);
		GetData( out m_iCoin);
		GetData( out m_iCandy);
		Release_ANS();
	}

	public override void Process()
	{
		if(Util.IsLoging)
		{
			Util.Log( this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode +
			         "\n m_byInteriorType: " + (eDbType)m_byInteriorType +
			         "\n m_i64Object_Key: " + m_i64Object_Key +
			         "\n m_iNewItem_ID: " + m_iNewItem_ID +
			         "\n m_iCoin: " + m_iCoin + ", m_iCandy: " + m_iCandy);
		}

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		Global.m_MyInfo.SetCoin(m_iCoin);
		Global.m_MyInfo.SetCandy(m_iCandy);

		BuildingMgr.Upgrade(m_i64Object_Key, m_iNewItem_ID);
		CollisionTileMgr.Show(false);
		SelectMgr.Show(false);

		QuestMgr.Checking_Table_Upgrade();
	}
}
