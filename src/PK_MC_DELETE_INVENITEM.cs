/*
 * Reads the answer to an inventory item's sale in field order. On success it stores the server's
 * coin total and passes the type, key, item and total to UiMain.DelItemInven. On failure it shows
 * the failure popup and returns before either step.
 */
using System;
using UnityEngine;

/// <summary>
/// An inventory item was sold: the coins held after the sale, and the item leaves the inventory.
/// </summary>
public class PK_MC_DELETE_INVENITEM : PACKET
{
	public byte m_AnsCode;
	public byte byInvenType;
	public int iInvenKey;
	public int iItemID;
	public int iTotalCoin;

	public PK_MC_DELETE_INVENITEM(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out byInvenType);
		GetData( out iInvenKey);
		GetData( out iItemID);
		GetData( out iTotalCoin);
		Release_ANS();
	}

	public override void Process()
	{
		if(Util.IsLoging)
		{
			Util.Log( this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode +
			         "\n byInvenType: " + (eInvenType)byInvenType +
			         "\n iInvenKey: " + iInvenKey +
			         "\n iItemID: " + iItemID +
			         "\n iTotalCoin: " + iTotalCoin);
		}

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		// The total replaces the coins held; it is not added to them.
		Global.m_MyInfo.SetCoin(iTotalCoin);
		UiMain.DelItemInven(byInvenType, iInvenKey, iItemID, iTotalCoin);
	}
}
