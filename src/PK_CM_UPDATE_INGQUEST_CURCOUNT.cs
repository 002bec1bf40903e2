/// <summary>
/// New progress count of a character's running quest.
/// </summary>
public class PK_CM_UPDATE_INGQUEST_CURCOUNT :PACKET
{
	public CUserIndex m_cUserIdx;
	public byte byQuestType;
	public int iQuestID;
	/// <summary>
	/// A 16-bit count, so progress above 32767 does not fit.
	/// </summary>
	public short sIngCount;

	public PK_CM_UPDATE_INGQUEST_CURCOUNT()
	{
		ptcl = (int)PROTOCOL.CM_UPDATE_INGQUEST_CURCOUNT;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ ();
		// Sends only the count; the state update request carries these same fields plus a state
		// byte.
		SetData (ref m_cUserIdx);
		SetData (ref byQuestType);
		SetData (ref iQuestID);
		SetData (ref sIngCount);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
