using System;
using UnityEngine;

/// <summary>
/// A building taken out of the inventory stands where it was placed, under the server's new key; it
/// leaves the inventory.
/// </summary>
public class PK_MC_INVEN_INTERIOR_OUTPUT : PACKET
{
	public byte m_AnsCode;
	public int iInvenKey;
	public byte byDbType;
	public byte byInvenType;
	public int iObject_UKey;
	public BaseTileInfo m_cBaseInfo;
	public byte byScale;

	public PK_MC_INVEN_INTERIOR_OUTPUT(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out iInvenKey);
		GetData( out byDbType);
		GetData( out byInvenType);
		GetData( out iObject_UKey);
		GetData( out m_cBaseInfo);
		GetData( out byScale);
		Release_ANS();
	}

	public override void Process()
	{
		if(Util.IsLoging)
		{
			Util.Log( this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode +
			         "\n iInvenKey: " + iInvenKey +
			         "\n byDbType: " + (eDbType)byDbType +
			         "\n byInvenType: " + (eInvenType)byInvenType +
			         "\n iObject_UKey: " + iObject_UKey +
			         "\n byScale: " + byScale);
			m_cBaseInfo.__Log(this.GetType().ToString());
		}

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		InventoryMgr.DelData(byInvenType, iInvenKey, m_cBaseInfo.m_Item_ID);

		BuildingData pBD = BuildingMgr.Add(m_cBaseInfo, iObject_UKey, byScale);
		if (pBD == null)
			return;

		// A stored building comes back built, as the store pages load one: idle, nothing cooking.
		if (byDbType == (byte)eDbType.Coop || byDbType == (byte)eDbType.Mepa)
			pBD.Set_Info(0, 0, eBS_ByServer._0_Normal);
		else
			pBD.SetAniState(BuildingType.eAniState.Producing);

		QuestMgr.Checking_Object_Placement(m_cBaseInfo.m_Item_ID);
		QuestMgr.Checking_Functionality_Object_Placement(m_cBaseInfo.m_Item_ID);
		QuestMgr.Checking_Deco_Object_Placement(m_cBaseInfo.m_Item_ID);
		QuestMgr.Checking_Exterior_Object_Placement(m_cBaseInfo.m_Item_ID);
	}
}
