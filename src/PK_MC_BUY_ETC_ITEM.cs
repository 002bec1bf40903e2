using System;
using UnityEngine;

/// <summary>
/// A snow-globe item was bought: a bigger globe grows the house at once; a globe, background or
/// music goes into its inventory, kept here too (a first load of that inventory replaces it with the
/// server's list). The balances are the server's; the shop's list shows the item as held.
/// </summary>
public class PK_MC_BUY_ETC_ITEM : PACKET
{
	public byte m_AnsCode;
	public int iShopID;
	public int iItemID;
	public byte byInvenType;		// eInvenType, 255 for a bigger globe
	public int iInvenKey;
	public int iGlobeScale;
	public int iCoin;
	public int iCandy;
	public int iHeart;

	public PK_MC_BUY_ETC_ITEM(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out iShopID);
		GetData( out iItemID);
		GetData( out byInvenType);
		GetData( out iInvenKey);
		GetData( out iGlobeScale);
		GetData( out iCoin);
		GetData( out iCandy);
		GetData( out iHeart);
		Release_ANS();
	}

	public override void Process()
	{
		if(Util.IsLoging)
		{
			Util.Log( this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode +
			         "\n iShopID: " + iShopID +
			         "\n iItemID: " + iItemID +
			         "\n byInvenType: " + byInvenType +
			         "\n iInvenKey: " + iInvenKey +
			         "\n iGlobeScale: " + iGlobeScale +
			         "\n Coin / Candy / Heart: " + iCoin + " / " + iCandy + " / " + iHeart);
		}

		PK_MC_BUY_STORE_OBJECT.Set_Balances(iCoin, iCandy, iHeart);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			if (!PK_MC_BUY_STORE_OBJECT.Open_MoneyGuide_IfLacking(iShopID))
				MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		if (byInvenType < InventoryMgr.Count_Of_Type)
		{
			InventoryMgr.Get(byInvenType).AddData(iInvenKey, iItemID, Global.GetCurrentTime(), 0, 1, 3);
			InventoryMgr.Sort((eInvenType)byInvenType);

			if (byInvenType == (byte)eInvenType.eTYPE_BACKIMAGE_INVEN)
				QuestMgr.Checking_BackGround_Change(iItemID);
			else if (byInvenType == (byte)eInvenType.eTYPE_MUSIC_INVEN)
				QuestMgr.Checking_Music_Change(iItemID);
		}
		else if (Global.m_MyInfo.GetGlobeScaleID() != iGlobeScale)
		{
			Global.m_MyInfo.SetGlobeScaleID(iGlobeScale);
			BG_EtcMgr.Refresh_BGG_immediately(false, 0);
			QuestMgr.Checking_Glove_Expand_QuestCondition(iGlobeScale);
		}

		UiMain.ShoprenewalAnsUpdate();
	}
}
