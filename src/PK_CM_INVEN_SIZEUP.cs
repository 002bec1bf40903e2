/// <summary>
/// Buys more slots for one inventory.
/// </summary>
public class PK_CM_INVEN_SIZEUP :PACKET
{
	public CUserIndex m_cUserIdx;
	public byte byInvenType;

	public PK_CM_INVEN_SIZEUP()
	{
		ptcl = (int)PROTOCOL.CM_INVEN_SIZEUP;

		m_cUserIdx = new CUserIndex();
		// The key is read at construction.
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	/// <summary>
	/// Only the user index and inventory type go out; the request carries no slot count and no
	/// price.
	/// </summary>
	public override void Send()
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		SetData (ref byInvenType);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
