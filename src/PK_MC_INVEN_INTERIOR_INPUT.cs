using System;
using UnityEngine;

/// <summary>
/// A placed building was put away into the inventory: it leaves the shop. Either way its store button
/// may be offered again (Button_Inven reserved it until this answer).
/// </summary>
public class PK_MC_INVEN_INTERIOR_INPUT : PACKET
{
	public byte m_AnsCode;
	public int iObject_UKey;
	public byte byDbType;
	public byte byInvenType;
	public int iItemID;
	public byte byScale;
	public int iInvenKey;

	public PK_MC_INVEN_INTERIOR_INPUT(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out iObject_UKey);
		GetData( out byDbType);
		GetData( out byInvenType);
		GetData( out iItemID);
		GetData( out byScale);
		GetData( out iInvenKey);
		Release_ANS();
	}

	public override void Process()
	{
		if(Util.IsLoging)
		{
			Util.Log( this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode +
			         "\n iObject_UKey: " + iObject_UKey +
			         "\n byDbType: " + (eDbType)byDbType +
			         "\n byInvenType: " + (eInvenType)byInvenType +
			         "\n iItemID: " + iItemID +
			         "\n iInvenKey: " + iInvenKey);
		}

		BuildingData pBD = BuildingMgr.Get(iObject_UKey, (eDbType)byDbType);
		if (pBD != null)
			pBD.m_BuildingType.m_Reserved_Input_Inven = false;

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		if (pBD != null)
			BuildingMgr.Remove(pBD);
	}
}
