using System;

/// <summary>
/// Takes a building out of the inventory and places it; byInvenType is the inventory (eInvenType) it
/// is taken from.
/// </summary>
public class PK_CM_INVEN_INTERIOR_OUTPUT : PACKET
{
	public CUserIndex m_cUserIdx;
	public int iInvenKey;
	public byte byDbType;
	public byte byInvenType;
	public int iItemID;
	public BaseTileInfo m_cBaseInfo;
	public byte byScale;

	public PK_CM_INVEN_INTERIOR_OUTPUT()
	{
		ptcl = (ushort)PROTOCOL.CM_INVEN_INTERIOR_OUTPUT;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );
		m_cBaseInfo = new BaseTileInfo();
	}

	public override void Send()
	{
		Initialize_REQ();
		SetData( ref m_cUserIdx );
		SetData( ref iInvenKey );
		SetData( ref byDbType );
		SetData( ref byInvenType );
		SetData( ref iItemID );
		SetData( ref m_cBaseInfo );
		SetData( ref byScale );

		Release_REQ( ref NetMgr.m_pServer );
	}
}
