/*
 * Applies the server's answer to buying one more inventory slot for candy: on success it sets the
 * candy total and open-slot count, then redraws the inventory panel if it is open; a failure only
 * shows the popup.
 */
using System;
using UnityEngine;

/// <summary>
/// One more slot was opened in an inventory for candy: the slots open and the candy held after.
/// </summary>
public class PK_MC_INVEN_SIZEUP : PACKET
{
	public byte m_AnsCode;
	public byte byInvenType;
	public byte byOpenInvenCnt;
	public int iTotalCandy;

	public PK_MC_INVEN_SIZEUP(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out byInvenType);
		GetData( out byOpenInvenCnt);
		GetData( out iTotalCandy);
		Release_ANS();
	}

	public override void Process()
	{
		if(Util.IsLoging)
		{
			Util.Log( this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode +
			         "\n byInvenType: " + (eInvenType)byInvenType +
			         "\n byOpenInvenCnt: " + byOpenInvenCnt +
			         "\n iTotalCandy: " + iTotalCandy);
		}

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		// The server sends the candy left after paying, so it replaces the balance rather than
		// being subtracted.
		Global.m_MyInfo.SetCandy(iTotalCandy);
		// The page loader passes whether its last page arrived here; passing IsCompleteLoad keeps
		// that state as it was.
		InventoryMgr.Get(byInvenType).SetBasicData(byInvenType, byOpenInvenCnt, InventoryMgr.IsCompleteLoad(byInvenType));

		if (UiMain.Get_IsShowing(eUI.Inven_UI))
			UiMain.InvenSetting();
	}
}
