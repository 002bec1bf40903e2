using System;

/// <summary>
/// A finished cook was collected: the table is free again from the time given, the balances after
/// the harvest (coin, exp, candy, powder) replace the shown ones, and the recipe's harvest count
/// moves on (a new grade shows its pass popup).
/// </summary>
public class PK_MC_HARVEST_STORE_COOKING_OBJECT : PACKET
{
	public byte m_AnsCode;
	public int m_iMePaObject_Key;
	public int m_iCookID;
	public long m_i64HarvestTime;
	public int m_iCoin;
	public int m_iExp;
	public int m_iCandy;
	public int m_iPowder;
	public int m_iCookExp;

	public PK_MC_HARVEST_STORE_COOKING_OBJECT(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out m_iMePaObject_Key);
		GetData( out m_iCookID);
		GetData( out m_i64HarvestTime);
		GetData( out m_iCoin);
		GetData( out m_iExp);
		GetData( out m_iCandy);
		GetData( out m_iPowder);
		GetData( out m_iCookExp);
		Release_ANS();
	}

	public override void Process()
	{
		if(Util.IsLoging)
		{
			Util.Log( this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode +
			         "\n m_iMePaObject_Key: " + m_iMePaObject_Key + ", m_iCookID: " + m_iCookID + ", m_i64HarvestTime: " + m_i64HarvestTime +
			         "\n m_iCoin: " + m_iCoin + ", m_iExp: " + m_iExp + ", m_iCandy: " + m_iCandy + ", m_iPowder: " + m_iPowder + ", m_iCookExp: " + m_iCookExp);
		}

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		BuildingData pBD = BuildingMgr.Get(m_iMePaObject_Key, eDbType.Mepa);
		if (pBD != null)
			pBD.m_BuildingType.Receive_Harvest(m_i64HarvestTime);

		Global.m_MyInfo.SetCoin(m_iCoin);
		Global.m_MyInfo.SetCandy(m_iCandy);
		Global.m_MyInfo.SetExp(m_iExp);
		Global.m_MyInfo.SetPowderPoint(m_iPowder);

		RecipeMgr.Receive_Exp(m_iCookID, m_iCookExp, true);
		QuestMgr.Checking_HarvestCook(m_iCookID);
	}
}
