/*
 * Builds the request that starts a coop production: the constructor fixes the request code and the
 * sender's key, and Send writes the user index, coop object key and tile info, in that order.
 */
using System;

/// <summary>
/// Starts a coop production: paid with powder (CM_ACTIVE_STORE_COOP_OBJECT) or with candy
/// (CM_ACTIVE_FROM_CANDY_COOP_OBJECT).
/// </summary>
public class PK_CM_ACTIVE_STORE_COOP_OBJECT : PACKET
{
	public CUserIndex m_cUserIdx;
	public int m_iCoopObject_Key;
	public BaseTileInfo m_cBaseInfo;

	public PK_CM_ACTIVE_STORE_COOP_OBJECT( bool _IsByCandy )
	{
		// Passing true selects the candy request code.
		ptcl = _IsByCandy ? (ushort)PROTOCOL.CM_ACTIVE_FROM_CANDY_COOP_OBJECT : (ushort)PROTOCOL.CM_ACTIVE_STORE_COOP_OBJECT;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );
		m_cBaseInfo = new BaseTileInfo();
	}

	public override void Send()
	{
		Initialize_REQ();
		SetData( ref m_cUserIdx );
		SetData( ref m_iCoopObject_Key );
		SetData( ref m_cBaseInfo );

		Release_REQ( ref NetMgr.m_pServer );
	}
}
