/// <summary>
/// A chef draw from a deck of item_roulette_attribute; byContinue is 1 for a draw in a row (at the
/// deck's Continue_Price). The answer is MC_ACTION_GOTCHA.
/// </summary>
public class PK_CM_ACTION_GOTCHA :PACKET
{
	public CUserIndex m_cUserIdx;
	public byte byDeckIndex;
	public byte byContinue;

	public PK_CM_ACTION_GOTCHA()
	{
		ptcl = (int)PROTOCOL.CM_ACTION_GOTCHA;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		SetData (ref byDeckIndex);
		SetData (ref byContinue);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
