using System;

/// <summary>
/// Sells a placed building; the request code follows its type (CM_SELL_STORE_FLOOR_TILE + 2 * type).
/// </summary>
public class PK_CM_SELL_STORE_OBJECT : PACKET
{
	public CUserIndex m_cUserIdx;
	public int m_iObject_Key;
	public BaseTileInfo m_cBaseInfo;

	public PK_CM_SELL_STORE_OBJECT( eDbType _DbType )
	{
		ptcl = (ushort)( (int)PROTOCOL.CM_SELL_STORE_FLOOR_TILE + 2 * (int)_DbType );

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );
		m_cBaseInfo = new BaseTileInfo();
	}

	public override void Send()
	{
		Initialize_REQ();
		SetData( ref m_cUserIdx );
		SetData( ref m_iObject_Key );
		SetData( ref m_cBaseInfo );

		Release_REQ( ref NetMgr.m_pServer );
	}
}
