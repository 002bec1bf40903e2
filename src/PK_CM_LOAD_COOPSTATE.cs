/// <summary>
/// One page of the player's cooperations at friends' shops.
/// </summary>
public class PK_CM_LOAD_COOPSTATE :PACKET
{
	public CUserIndex m_cUserIdx;
	public byte byPage;

	public PK_CM_LOAD_COOPSTATE()
	{
		ptcl = (int)PROTOCOL.CM_LOAD_COOPSTATE;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public void Send(byte _Page)
	{
		byPage = _Page;

		Send ();
	}

	public override void Send()
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		SetData (ref byPage);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
