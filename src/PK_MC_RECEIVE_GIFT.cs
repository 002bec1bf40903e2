using System;
using UnityEngine;

/// <summary>
/// Answer to CM_RECEIVE_GIFT: the gift's item went into that inventory (eInvenType) under that
/// inventory key. A loaded inventory takes it, the inventory button wears the gift mark, and the
/// gift box loads its page again.
/// </summary>
public class PK_MC_RECEIVE_GIFT : PACKET
{
	public byte m_AnsCode;
	public Int32 iGiftKey;
	public Int32 iItemID;
	public byte byInvenType;
	public Int32 iInvenKey;

	public PK_MC_RECEIVE_GIFT(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out iGiftKey);
		GetData( out iItemID);
		GetData( out byInvenType);
		GetData( out iInvenKey);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + ", iGiftKey: " + iGiftKey + ", iItemID: " + iItemID +
				", byInvenType: " + byInvenType + ", iInvenKey: " + iInvenKey);

		UiMain.Show_Loading(false);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		if (InventoryMgr.IsCompleteLoad(byInvenType))
		{
			InventoryMgr.Get(byInvenType).AddData(iInvenKey, iItemID, Global.GetCurrentTime(), 0, 1, 3);
			InventoryMgr.Sort((eInvenType)byInvenType);
		}

		C_ui_mainBt0 ui = (C_ui_mainBt0)UiMain.Get(eUI.MainBt0);
		if (ui != null)
			ui.Show_Alarm_Gift(true);

		Tap_Gift tap = Tap_Gift.Get();
		if (tap != null)
			tap.Reload();
	}
}
