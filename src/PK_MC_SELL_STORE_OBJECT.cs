using System;
using UnityEngine;

/// <summary>
/// A placed building was sold: it leaves the shop and the coins held after the sale are shown. The
/// answer code follows the building's type (MC_SELL_STORE_FLOOR_TILE + 2 * type).
/// </summary>
public class PK_MC_SELL_STORE_OBJECT : PACKET
{
	public byte m_AnsCode;
	public int m_iObject_Key;
	public int m_iCoin;

	public PK_MC_SELL_STORE_OBJECT(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out m_iObject_Key);
		GetData( out m_iCoin);
		Release_ANS();
	}

	public eDbType GetDbType()
	{
		return (eDbType)( ( this.ptcl - (int)PROTOCOL.MC_SELL_STORE_FLOOR_TILE ) / 2 );
	}

	public override void Process()
	{
		if(Util.IsLoging)
		{
			Util.Log( this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode +
			         "\n DbType: " + GetDbType() +
			         "\n m_iObject_Key: " + m_iObject_Key +
			         "\n m_iCoin: " + m_iCoin);
		}

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		BuildingMgr.Remove(m_iObject_Key, GetDbType());
		Global.m_MyInfo.SetCoin(m_iCoin);
	}
}
