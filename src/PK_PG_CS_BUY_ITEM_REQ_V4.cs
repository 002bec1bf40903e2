/// <summary>
/// Reports one purchased shop item to DrateRel; the answer is PK_PG_SC_BUY_ITEM_REQ_V4.
/// </summary>
public class PK_PG_CS_BUY_ITEM_REQ_V4 : DRATEREL_PACKET
{
	public int iUserKey;
	public int iShopCode;

	public PK_PG_CS_BUY_ITEM_REQ_V4()
	{
		iUserKey = Global.m_MyUserIndex.m_UKey;
	}

	public void Send(int _ShopCode)
	{
		iShopCode = _ShopCode;

		if (Util.IsLoging)
			Util.Log("---->> DrateRel PK_PG_CS_BUY_ITEM_REQ_V4 iUserKey : " + iUserKey + " / iShopCode : " + iShopCode);

		Initialize_REQ(DrateRelProtocol.eCOMMAND._PG_CS_BUY_ITEM_REQ_V4_12);
		bw.Write(iUserKey);
		bw.Write(iShopCode);
		Release_REQ();
	}
}
