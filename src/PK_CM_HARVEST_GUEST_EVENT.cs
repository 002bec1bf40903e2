using System;

/// <summary>
/// Claims a guest event: a visiting guest (type 0) or a bonus box (type 1), by its key.
/// </summary>
public class PK_CM_HARVEST_GUEST_EVENT : PACKET
{
	public CUserIndex m_cUserIdx;
	public byte m_byEventType;
	public int m_iEvent_Key;

	public PK_CM_HARVEST_GUEST_EVENT()
	{
		ptcl = (ushort)PROTOCOL.CM_HARVEST_GUEST_EVENT;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );
	}

	public override void Send()
	{
		Initialize_REQ();
		SetData( ref m_cUserIdx );
		SetData( ref m_byEventType );
		SetData( ref m_iEvent_Key );

		Release_REQ( ref NetMgr.m_pServer );
	}
}
