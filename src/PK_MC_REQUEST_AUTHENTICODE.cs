using System;
using UnityEngine;

/// <summary>
/// The purchase code for a store purchase of a cash item: the store is asked to charge it
/// (BillingMgr.PurchaseAndroid). Refused, the pending-purchase overlay goes and the purchase's
/// failure shows.
/// </summary>
public class PK_MC_REQUEST_AUTHENTICODE : PACKET
{
	public byte m_AnsCode;
	public int iShopCode;
	public string szAuthentiCode;

	public PK_MC_REQUEST_AUTHENTICODE(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out iShopCode);
		GetData( out szAuthentiCode, 64);
		Release_ANS();
	}

	public override void Process()
	{
		if(Util.IsLoging)
		{
			Util.Log( this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode +
			         "\n iShopCode: " + iShopCode +
			         "\n szAuthentiCode: " + szAuthentiCode);
		}

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			UiMain.ShowLoadingBuy(false);
			MsgBox.Popup(70000182);
			return;
		}

		BillingMgr.PurchaseAndroid(iShopCode, szAuthentiCode);
	}
}
