/// <summary>
/// A store receipt to verify. byOSType 0 Android, 1 iOS. Android: szReceipt is the purchase
/// data (or the signature on the other market), szPayload the developer payload (or token);
/// iOS: the receipt and an empty payload.
/// </summary>
public class PK_CM_REQUEST_RECEIPT :PACKET
{
	public CUserIndex m_cUserIdx;
	public byte byOSType;
	public byte byMarket_Type;
	public int iShopCode;
	public string szReceipt;
	public string szPayload;

	public PK_CM_REQUEST_RECEIPT()
	{
		ptcl = (int)PROTOCOL.CM_REQUEST_RECEIPT;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		SetData (ref byOSType);
		SetData (ref byMarket_Type);
		SetData (ref iShopCode);
		SetData (ref szReceipt, 8192);
		SetData (ref szPayload, 1024);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
