using System;
using UnityEngine;

/// <summary>
/// A cook on a table was finished at once for candy: the candy left, and the cook ends at the time
/// given (as offline, BuildingType._CallBack_Fast_Producing).
/// </summary>
public class PK_MC_COOK_FAST_HARVEST : PACKET
{
	public byte m_AnsCode;
	public int m_i64MePaObject_Key;
	public int m_iCookID;
	public long i64HarvestTime;
	public int m_iCandy;

	public PK_MC_COOK_FAST_HARVEST(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out m_i64MePaObject_Key);
		GetData( out m_iCookID);
		GetData( out i64HarvestTime);
		GetData( out m_iCandy);
		Release_ANS();
	}

	public override void Process()
	{
		if(Util.IsLoging)
		{
			Util.Log( this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode +
			         "\n m_i64MePaObject_Key: " + m_i64MePaObject_Key +
			         "\n m_iCookID: " + m_iCookID +
			         "\n i64HarvestTime: " + i64HarvestTime +
			         "\n m_iCandy: " + m_iCandy);
		}

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		Global.m_MyInfo.SetCandy(m_iCandy);
		UiMain.Show(eUI.RecipeBook_New, false);
		BuildingMgr.SetState(m_i64MePaObject_Key, eDbType.Mepa, i64HarvestTime, eBS_ByServer._2_Producing);
		QuestMgr.Checking_Object_Fast_Cook(m_iCookID);
	}
}
