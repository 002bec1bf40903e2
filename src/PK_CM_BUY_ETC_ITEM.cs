/// <summary>
/// Buys a snow-globe item (a bigger globe, a globe, background or music) with the game's currency;
/// the answer is MC_BUY_ETC_ITEM.
/// </summary>
public class PK_CM_BUY_ETC_ITEM :PACKET
{
	public CUserIndex m_cUserIdx;
	public int iShopID;

	public PK_CM_BUY_ETC_ITEM()
	{
		ptcl = (int)PROTOCOL.CM_BUY_ETC_ITEM;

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
