/*
 * Builds the request that starts a recipe on a cooking table, and writes its seven fields in
 * declaration order.
 */
using System;

/// <summary>
/// Starts cooking a recipe on a cooking table.
/// </summary>
public class PK_CM_SELECT_MAKE_COOKING : PACKET
{
	public CUserIndex m_cUserIdx;
	public int m_iMePaObject_Key;
	public byte m_byChefID;
	public int m_iCookID;
	public byte m_byRecipeIndex;
	public byte m_byGrade;
	public BaseTileInfo m_cBaseInfo;

	public PK_CM_SELECT_MAKE_COOKING()
	{
		// The protocol value is cast to ushort here, unlike the int cast most other requests use.
		ptcl = (ushort)PROTOCOL.CM_SELECT_MAKE_COOKING;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );
		// Allocated up front so Send can always write it, even if the caller never sets it.
		m_cBaseInfo = new BaseTileInfo();
	}

	public override void Send()
	{
		Initialize_REQ();
		SetData( ref m_cUserIdx );
		SetData( ref m_iMePaObject_Key );
		SetData( ref m_byChefID );
		SetData( ref m_iCookID );
		SetData( ref m_byRecipeIndex );
		SetData( ref m_byGrade );
		SetData( ref m_cBaseInfo );

		Release_REQ( ref NetMgr.m_pServer );
	}
}
