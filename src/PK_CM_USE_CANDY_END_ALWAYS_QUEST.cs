/// <summary>
/// Ends a time-limited sub-quest early for candy.
/// </summary>
public class PK_CM_USE_CANDY_END_ALWAYS_QUEST :PACKET
{
	public CUserIndex m_cUserIdx;
	public int iQuestID;
	public byte byFlag;

	public PK_CM_USE_CANDY_END_ALWAYS_QUEST()
	{
		ptcl = (int)PROTOCOL.CM_USE_CANDY_END_ALWAYS_QUEST;

		m_cUserIdx = new CUserIndex();
		// The key is copied here, at construction, not at Send.
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ ();
		// Written in field order. iQuestID and byFlag go out as 0 unless they are set before Send.
		SetData (ref m_cUserIdx);
		SetData (ref iQuestID);
		SetData (ref byFlag);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
