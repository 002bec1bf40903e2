/// <summary>
/// Adds event rewards (candy and coin, as deltas) to the player.
/// </summary>
public class PK_CM_EVENT_UP_VALUE :PACKET
{
	public CUserIndex m_cUserIdx;
	public byte byEventType;
	public int iAddCandy;
	public int iAddCoin;

	public PK_CM_EVENT_UP_VALUE()
	{
		ptcl = (int)PROTOCOL.CM_EVENT_UP_VALUE;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		SetData (ref byEventType);
		SetData (ref iAddCandy);
		SetData (ref iAddCoin);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
