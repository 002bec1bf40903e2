/// <summary>
/// DrateRel's answer to a reported item. Either way the item is done: the connection closes and
/// the queue moves on.
/// </summary>
public class PK_PG_SC_BUY_ITEM_REQ_V4 : DRATEREL_PACKET
{
	public byte byResult;
	public int iShopCode;

	public PK_PG_SC_BUY_ITEM_REQ_V4(ref DRATEREL_PACKET _data)
	{
		Initialize_ANS(ref _data);
		byResult = br.ReadByte();
		iShopCode = br.ReadInt32();
		Release_ANS();

		if (Util.IsLoging)
			Util.Log("PK_PG_SC_BUY_ITEM_REQ_V4 byResult : " + byResult + " / iShopCode : " + iShopCode);

		CheckkingDrateRelMgr.Del();
	}
}
