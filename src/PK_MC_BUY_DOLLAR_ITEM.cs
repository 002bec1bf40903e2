using System;
using UnityEngine;

/// <summary>
/// A consumable of the shop's candy tab was bought: coins, or a higher magic powder cap. The
/// balances are the server's; the shop's list and labels follow them.
/// </summary>
public class PK_MC_BUY_DOLLAR_ITEM : PACKET
{
	public byte m_AnsCode;
	public int iShopID;
	public int iCoin;
	public int iCandy;
	public int iHeart;
	public int iPowder;
	public int iMaxPowder;
	public byte byMaxPowder_UpgradeCount;

	public PK_MC_BUY_DOLLAR_ITEM(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out iShopID);
		GetData( out iCoin);
		GetData( out iCandy);
		GetData( out iHeart);
		GetData( out iPowder);
		GetData( out iMaxPowder);
		GetData( out byMaxPowder_UpgradeCount);
		Release_ANS();
	}

	public override void Process()
	{
		if(Util.IsLoging)
		{
			Util.Log( this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode +
			         "\n iShopID: " + iShopID +
			         "\n Coin / Candy / Heart: " + iCoin + " / " + iCandy + " / " + iHeart +
			         "\n Powder: " + iPowder + " / " + iMaxPowder + " (" + byMaxPowder_UpgradeCount + ")");
		}

		PK_MC_BUY_STORE_OBJECT.Set_Balances(iCoin, iCandy, iHeart);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			if (!PK_MC_BUY_STORE_OBJECT.Open_MoneyGuide_IfLacking(iShopID))
				MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		Global.m_MyInfo.SetPowderPoint(iPowder);
		Global.m_MyInfo.SetPowderPoint_Max(iMaxPowder);
		Global.m_MyInfo.byMaxPowder_UpgradeCount = byMaxPowder_UpgradeCount;
		UiMain.Refresh(eUI.UserInfo0);

		UiMain.ShoprenewalAnsUpdate();
	}
}
