/// <summary>
/// Closes a finished time-limited quest. byQuestType: 1 main quest, 0 sub-quest.
/// </summary>
public class PK_CM_COMPLETE_ALWAYS_QUEST :PACKET
{
	public CUserIndex m_cUserIdx;
	public byte byQuestType;
	public int iQuestID;

	public PK_CM_COMPLETE_ALWAYS_QUEST()
	{
		ptcl = (int)PROTOCOL.CM_COMPLETE_ALWAYS_QUEST;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		SetData (ref byQuestType);
		SetData (ref iQuestID);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
