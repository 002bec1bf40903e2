using System;
using UnityEngine;

/// <summary>
/// A chef draw's result: the prize drawn from the deck (a reward type and value), the inventory it
/// went to (255 for none) with its key, the balances after it and the free draws left. The deck's
/// slot of the prize is marked and its reward popup queued.
/// </summary>
public class PK_MC_ACTION_GOTCHA : PACKET
{
	public byte m_AnsCode;
	public byte byDeckIndex;
	public byte byType;
	public int iValue;
	public byte byInvenType;
	public int iInvenKey;
	public int iCoin;
	public int iCandy;
	public int iHeart;
	public int iPowder;
	public byte byFreeCount;

	public PK_MC_ACTION_GOTCHA(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out byDeckIndex);
		GetData( out byType);
		GetData( out iValue);
		GetData( out byInvenType);
		GetData( out iInvenKey);
		GetData( out iCoin);
		GetData( out iCandy);
		GetData( out iHeart);
		GetData( out iPowder);
		GetData( out byFreeCount);
		Release_ANS();
	}

	public override void Process()
	{
		if(Util.IsLoging)
		{
			Util.Log( this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode +
			         "\n deck " + byDeckIndex + ": type " + byType + ", value " + iValue + ", inven " + byInvenType + " / " + iInvenKey +
			         "\n Coin / Candy / Heart / Powder: " + iCoin + " / " + iCandy + " / " + iHeart + " / " + iPowder +
			         "\n free: " + byFreeCount);
		}

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		Global.m_MyInfo.SetPowderPoint(iPowder);
		PK_MC_BUY_STORE_OBJECT.Set_Balances(iCoin, iCandy, iHeart);
		GotchaMgr.Set_Free(byFreeCount);

		if (byInvenType < InventoryMgr.Count_Of_Type)
		{
			InventoryMgr.Get(byInvenType).AddData(iInvenKey, iValue, Global.GetCurrentTime(), 0, 1, 3);
			InventoryMgr.Sort((eInvenType)byInvenType);
		}

		D_item_roulette_attribute._Data._Pair prize = csvLoader.m_item_roulette_attribute.Get_Pair_by_ItemCode(byDeckIndex, byType, iValue);
		if (prize == null)
			return;

		((C_ui_gotchaPlay)UiMain.Get(eUI.GotchaPlay)).Receive_Prize(prize, byInvenType < InventoryMgr.Count_Of_Type);
	}
}
