using System;

/// <summary>
/// Buys a shop product and places it; the request code follows the item's type
/// (CM_BUY_STORE_FLOOR_TILE + 2 * type).
/// </summary>
public class PK_CM_BUY_STORE_OBJECT : PACKET
{
	public CUserIndex m_cUserIdx;
	public int m_iShopCode;
	public BaseTileInfo m_cBaseInfo;
	public byte m_byScale;

	public PK_CM_BUY_STORE_OBJECT( eDbType _DbType )
	{
		ptcl = (ushort)( (int)PROTOCOL.CM_BUY_STORE_FLOOR_TILE + 2 * (int)_DbType );

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );
		m_cBaseInfo = new BaseTileInfo();
	}

	public override void Send()
	{
		Initialize_REQ();
		SetData( ref m_cUserIdx );
		SetData( ref m_iShopCode );
		SetData( ref m_cBaseInfo );
		SetData( ref m_byScale );

		Release_REQ( ref NetMgr.m_pServer );
	}
}
