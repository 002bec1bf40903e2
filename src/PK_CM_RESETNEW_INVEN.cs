/// <summary>
/// Clears the new marks of one inventory.
/// </summary>
public class PK_CM_RESETNEW_INVEN :PACKET
{
	public CUserIndex m_cUserIdx;
	public byte byInvenType;

	public PK_CM_RESETNEW_INVEN()
	{
		ptcl = (int)PROTOCOL.CM_RESETNEW_INVEN;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		SetData (ref byInvenType);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
