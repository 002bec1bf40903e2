/// <summary>
/// Uses (equips) an inventory item.
/// </summary>
public class PK_CM_EQUIP_INVENITEM :PACKET
{
	public CUserIndex m_cUserIdx;
	public byte byInvenType;
	public int iInvenKey;
	public int iItemID;

	public PK_CM_EQUIP_INVENITEM()
	{
		ptcl = (int)PROTOCOL.CM_EQUIP_INVENITEM;

		m_cUserIdx = new CUserIndex();
		// The sender's key is read here, once, when the packet is built.
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	/// <summary>
	/// Same field layout as the delete request: user index, inventory type, inventory key, item id.
	/// </summary>
	public override void Send()
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		SetData (ref byInvenType);
		SetData (ref iInvenKey);
		SetData (ref iItemID);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
