/// <summary>
/// One page of one inventory (eInvenType).
/// </summary>
public class PK_CM_INVEN_LOAD :PACKET
{
	public CUserIndex m_cUserIdx;
	public byte byInvenType;
	/// <summary>
	/// The page goes out as a single byte, so it can only be 0 to 255.
	/// </summary>
	public byte byPage;

	public PK_CM_INVEN_LOAD()
	{
		ptcl = (int)PROTOCOL.CM_INVEN_LOAD;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	/// <summary>
	/// Writes the user index, inventory type, then the page, in that order.
	/// </summary>
	public override void Send()
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		SetData (ref byInvenType);
		SetData (ref byPage);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
