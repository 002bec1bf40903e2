using System;
using UnityEngine;

/// <summary>
/// The server checked a store receipt: the bonus candy or item it granted, and whether the purchase
/// had been granted before (the fail flag); the store purchase is then consumed
/// (BillingMgr.ConsumePurchase). A refused receipt is a purchase that did not go through.
/// </summary>
public class PK_MC_REQUEST_RECEIPT : PACKET
{
	public byte m_AnsCode;
	public int iShopCode;
	public byte byFailFlag;
	public int iBonusCandy;
	public int iBonusItemID;
	public int iTotalCandy;

	public PK_MC_REQUEST_RECEIPT(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out iShopCode);
		GetData( out byFailFlag);
		GetData( out iBonusCandy);
		GetData( out iBonusItemID);
		GetData( out iTotalCandy);
		Release_ANS();
	}

	public override void Process()
	{
		if(Util.IsLoging)
		{
			Util.Log( this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode +
			         "\n iShopCode: " + iShopCode +
			         "\n byFailFlag: " + byFailFlag +
			         "\n iBonusCandy: " + iBonusCandy +
			         "\n iBonusItemID: " + iBonusItemID +
			         "\n iTotalCandy: " + iTotalCandy);
		}

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			UiMain.ShowLoadingBuy(false);
			MsgBox.Popup(70000182);
			return;
		}

		Global.m_MyInfo.SetCandy(iTotalCandy);
		UiMain.Refresh(eUI.UserInfo0);

		BillingMgr.AddBonusCandy(iBonusCandy);
		BillingMgr.AddBonusItemID(iBonusItemID);
		BillingMgr.ConsumePurchase(iShopCode, byFailFlag);
	}
}
