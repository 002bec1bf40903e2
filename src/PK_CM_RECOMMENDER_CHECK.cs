/// <summary>
/// Checks that a referrer nickname exists.
/// </summary>
public class PK_CM_RECOMMENDER_CHECK :PACKET
{
	public CUserIndex m_cUserIdx;
	public string strNick;

	public PK_CM_RECOMMENDER_CHECK()
	{
		ptcl = (int)PROTOCOL.CM_RECOMMENDER_CHECK;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		// The nickname is written with size 13, the same as in account creation; strNick must be
		// set before Send.
		SetData (ref strNick, 13);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
