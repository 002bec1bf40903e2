/*
 * Reads the server's answer to equipping an inventory item. On success it makes the item the
 * player's current globe, background image or music, then updates the inventory window. The
 * constructor reads the fields in wire order. Process checks the answer code first and returns
 * after the failure popup, so a refusal changes nothing locally.
 */
using System;
using UnityEngine;

/// <summary>
/// A globe, music or background from the inventory is now the shop's: it is shown (or played) at once
/// and the inventory marks it in use.
/// </summary>
public class PK_MC_EQUIP_INVENITEM : PACKET
{
	public byte m_AnsCode;
	public byte byInvenType;
	public int iInvenKey;
	public int iItemID;

	public PK_MC_EQUIP_INVENITEM(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out byInvenType);
		GetData( out iInvenKey);
		GetData( out iItemID);
		Release_ANS();
	}

	public override void Process()
	{
		if(Util.IsLoging)
		{
			Util.Log( this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode +
			         "\n byInvenType: " + (eInvenType)byInvenType +
			         "\n iInvenKey: " + iInvenKey +
			         "\n iItemID: " + iItemID);
		}

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		// Any other inventory type changes nothing here but still reaches the inventory window
		// below.
		switch ((eInvenType)byInvenType)
		{
		case eInvenType.eTYPE_GLOBE_INVEN:
			Global.m_MyInfo.SetGlobe(iItemID);
			BG_EtcMgr.Load_Globe(iItemID);
			QuestMgr.Checking_SnowGlove_Change(iItemID);
			break;
		case eInvenType.eTYPE_BACKIMAGE_INVEN:
			Global.m_MyInfo.SetBackImage(iItemID);
			BG_EtcMgr.Load_BGI(iItemID);
			break;
		case eInvenType.eTYPE_MUSIC_INVEN:
			Global.m_MyInfo.SetBackMusic(iItemID);
			BG_EtcMgr.Load_BGM(iItemID, true);
			break;
		}

		// The window is updated only when UiMain.Get returns one.
		C_ui_inventory UI = (C_ui_inventory)UiMain.Get(eUI.Inven_UI);
		if (UI != null)
			UI.UseInvenRecvData(byInvenType, iInvenKey, iItemID);
	}
}
