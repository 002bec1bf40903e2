using System;
using UnityEngine;

/// <summary>
/// A placed building was moved, turned or scaled: the place the server keeps. The building already
/// stands there (BuildingMgr.Apply_Preview), so only a refusal is shown. The answer code follows the
/// building's type (MC_MOVE_STORE_FLOOR_TILE + 2 * type).
/// </summary>
public class PK_MC_MOVE_STORE_OBJECT : PACKET
{
	public byte m_AnsCode;
	public int m_iObject_Key;
	public BaseTileInfo m_cBaseInfo;
	public byte m_byScale;

	public PK_MC_MOVE_STORE_OBJECT(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out m_iObject_Key);
		GetData( out m_cBaseInfo);
		GetData( out m_byScale);
		Release_ANS();
	}

	public eDbType GetDbType()
	{
		return (eDbType)( ( this.ptcl - (int)PROTOCOL.MC_MOVE_STORE_FLOOR_TILE ) / 2 );
	}

	public override void Process()
	{
		if(Util.IsLoging)
		{
			Util.Log( this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode +
			         "\n DbType: " + GetDbType() +
			         "\n m_iObject_Key: " + m_iObject_Key +
			         "\n pos: " + m_cBaseInfo.m_sPosX + ", " + m_cBaseInfo.m_sPosY +
			         "\n dir: " + m_cBaseInfo.m_byDir + ", scale: " + m_byScale);
		}

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
		}
	}
}
