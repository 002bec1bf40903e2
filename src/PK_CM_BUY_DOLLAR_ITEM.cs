/// <summary>
/// Buys a consumable of the shop's candy tab (coins, magic powder) with the game's currency; the
/// answer is MC_BUY_DOLLAR_ITEM.
/// </summary>
public class PK_CM_BUY_DOLLAR_ITEM :PACKET
{
	public CUserIndex m_cUserIdx;
	public int iShopID;

	public PK_CM_BUY_DOLLAR_ITEM()
	{
		ptcl = (int)PROTOCOL.CM_BUY_DOLLAR_ITEM;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		SetData (ref iShopID);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
