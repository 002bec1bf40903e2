using System;

/// <summary>
/// A recipe started cooking on a table: the table cooks it until the time given, and the balances
/// after its price (coin, candy) replace the shown ones. A refusal leaves the table waiting, so it
/// rolls back to free.
/// </summary>
public class PK_MC_SELECT_MAKE_COOKING : PACKET
{
	public byte m_AnsCode;
	public int m_iMePaObject_Key;
	public int m_iCookID;
	public long m_i64HarvestTime;
	public int m_iCoin;
	public int m_iCandy;

	public PK_MC_SELECT_MAKE_COOKING(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out m_iMePaObject_Key);
		GetData( out m_iCookID);
		GetData( out m_i64HarvestTime);
		GetData( out m_iCoin);
		GetData( out m_iCandy);
		Release_ANS();
	}

	public override void Process()
	{
		if(Util.IsLoging)
		{
			Util.Log( this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode +
			         "\n m_iMePaObject_Key: " + m_iMePaObject_Key + ", m_iCookID: " + m_iCookID +
			         "\n m_i64HarvestTime: " + m_i64HarvestTime + ", m_iCoin: " + m_iCoin + ", m_iCandy: " + m_iCandy);
		}

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		BuildingData pBD = BuildingMgr.Get(m_iMePaObject_Key, eDbType.Mepa);
		if (pBD != null)
			pBD.Set_Info(m_iCookID, m_i64HarvestTime, eBS_ByServer._2_Producing);

		Global.m_MyInfo.SetCoin(m_iCoin);
		Global.m_MyInfo.SetCandy(m_iCandy);

		QuestMgr.Checking_MakeCook(m_iCookID);

		// A chef's secret recipe (the slot after the chef's _Max_Cook recipes).
		RecipeData recipe = RecipeMgr.Find_Recipe(m_iCookID);
		if (recipe != null && RecipeMgr.Get_Index(recipe) == D_chef_attribute._Max_Cook)
			QuestMgr.Checking_Secret_Recipe();
	}
}
