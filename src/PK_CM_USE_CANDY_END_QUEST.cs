/// <summary>
/// Ends a character's quest early for candy; byQuestState is the state it moves to (2).
/// </summary>
public class PK_CM_USE_CANDY_END_QUEST :PACKET
{
	public CUserIndex m_cUserIdx;
	public byte byQuestType;
	public int iQuestID;
	public byte byQuestState;

	public PK_CM_USE_CANDY_END_QUEST()
	{
		ptcl = (int)PROTOCOL.CM_USE_CANDY_END_QUEST;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		SetData (ref byQuestType);
		SetData (ref iQuestID);
		SetData (ref byQuestState);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
