using System;
using UnityEngine;

/// <summary>
/// A shop product bought and placed (the answer to CM_BUY_STORE_*, one per item type): it stands
/// where edit mode put it, under the server's key, building until its time; the balances are the
/// server's. Refused for lack of money, the money guide shows what is lacking.
/// </summary>
public class PK_MC_BUY_STORE_OBJECT : PACKET
{
	public byte m_AnsCode;
	public int m_iShopCode;
	public int m_iObject_UKey;
	public BaseTileInfo m_cBaseInfo;
	public byte m_byScale;
	public byte m_byBuildState;
	public long m_timeHarvestTime;
	public int m_iCoin;
	public int m_iCandy;
	public int m_iHeart;

	public PK_MC_BUY_STORE_OBJECT(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out m_iShopCode);
		GetData( out m_iObject_UKey);
		GetData( out m_cBaseInfo);
		GetData( out m_byScale);
		GetData( out m_byBuildState);
		GetData( out m_timeHarvestTime);
		GetData( out m_iCoin);
		GetData( out m_iCandy);
		GetData( out m_iHeart);
		Release_ANS();
	}

	public override void Process()
	{
		if(Util.IsLoging)
		{
			Util.Log( this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode +
			         "\n ptcl: " + (PROTOCOL)ptcl +
			         "\n m_iShopCode: " + m_iShopCode +
			         "\n m_iObject_UKey: " + m_iObject_UKey +
			         "\n Coin / Candy / Heart: " + m_iCoin + " / " + m_iCandy + " / " + m_iHeart);
			m_cBaseInfo.__Log(this.GetType().ToString());
		}

		Set_Balances(m_iCoin, m_iCandy, m_iHeart);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			if (!Open_MoneyGuide_IfLacking(m_iShopCode))
				MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		BuildingData pBD = BuildingMgr.Add(m_cBaseInfo, m_iObject_UKey, m_byScale);
		if (pBD == null)
			return;

		pBD.Set_Info(0, m_timeHarvestTime, (eBS_ByServer)m_byBuildState);

		QuestMgr.Checking_Object_Buy(m_cBaseInfo.m_Item_ID);
		QuestMgr.Checking_Object_Placement(m_cBaseInfo.m_Item_ID);
		QuestMgr.Checking_Functionality_Object_Placement(m_cBaseInfo.m_Item_ID);
		QuestMgr.Checking_Deco_Object_Placement(m_cBaseInfo.m_Item_ID);
		QuestMgr.Checking_Exterior_Object_Placement(m_cBaseInfo.m_Item_ID);
	}

	/// <summary>
	/// The balances that a shop answer carries.
	/// </summary>
	public static void Set_Balances(int _Coin, int _Candy, int _Heart)
	{
		Global.m_MyInfo.SetCoin(_Coin);
		Global.m_MyInfo.SetCandy(_Candy);
		Global.m_MyInfo.SetHeartPoint(_Heart);
		UiMain.Refresh(eUI.UserInfo0);
	}

	/// <summary>
	/// When the balance of the shop item's currency is below its price, the money guide for that
	/// currency opens with the amount lacking and the price; false otherwise.
	/// </summary>
	public static bool Open_MoneyGuide_IfLacking(int _ShopCode)
	{
		D_shop_renewal_attribute._Data data = csvLoader.m_shop_renewal_attribute.GetData(_ShopCode);
		if (data == null)
			return false;

		int price = (int)data.Price;
		// The magic powder upgrade costs more with each one (as the shop shows it).
		if (data.Type1 == (int)CDefine.ShopRenewalTypeEnum.Cash_Type && data.Type2 == (int)CDefine.ShopRenewalCashTypeEnum.Magic_Buy_Type && data.Type3 == (int)CDefine.ShopRenewalTreasurePaybackTypeEnum.Treasure_GetItem)
			price = 15 * Global.m_MyInfo.byMaxPowder_UpgradeCount + 15;

		int have;
		CDefine.MoneyGuideTypeEnum type;
		switch (data.PayType)
		{
			case (int)CDefine.ShopRenewalPayEnum.Coin:	have = Global.m_MyInfo.GetCoin();		type = CDefine.MoneyGuideTypeEnum.Gold_GuideType;	break;
			case (int)CDefine.ShopRenewalPayEnum.Candy:	have = Global.m_MyInfo.GetCandy();		type = CDefine.MoneyGuideTypeEnum.Candy_GuideType;	break;
			case (int)CDefine.ShopRenewalPayEnum.Heart:	have = Global.m_MyInfo.GetHeartPoint();	type = CDefine.MoneyGuideTypeEnum.Heart_GuideType;	break;
			default: return false;
		}

		if (price <= have)
			return false;

		UiMain.OpenMoneyGuide(type, price - have, price);
		return true;
	}
}
