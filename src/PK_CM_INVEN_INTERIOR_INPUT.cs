/// <summary>
/// Puts a placed building away into an inventory (byInvenType 0 item, 1 building).
/// </summary>
public class PK_CM_INVEN_INTERIOR_INPUT :PACKET
{
	public CUserIndex m_cUserIdx;
	public int iObject_UKey;
	public byte byDbType;
	public byte byInvenType;
	public int iItemID;
	public byte byScale;

	public PK_CM_INVEN_INTERIOR_INPUT()
	{
		ptcl = (int)PROTOCOL.CM_INVEN_INTERIOR_INPUT;

		m_cUserIdx = new CUserIndex();
		// The key is captured at construction time.
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	/// <summary>
	/// Six fields go out in call order: user index, object key, db type, inventory type, item id,
	/// then scale; Release_REQ sends them through NetMgr.m_pServer.
	/// </summary>
	public override void Send()
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		SetData (ref iObject_UKey);
		SetData (ref byDbType);
		SetData (ref byInvenType);
		SetData (ref iItemID);
		SetData (ref byScale);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
