/// <summary>
/// Starts a scenario quest for one character (0 to 4). The slot values follow CIngQuest.
/// </summary>
public class PK_CM_GET_NEW_QUEST :PACKET
{
	public CUserIndex m_cUserIdx;
	public byte byQuestType;
	public int iQuestID;
	public byte byQuestState;
	public short sIngCount;
	public short sMaxCount;

	public PK_CM_GET_NEW_QUEST()
	{
		ptcl = (int)PROTOCOL.CM_GET_NEW_QUEST;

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
		SetData (ref sIngCount);
		SetData (ref sMaxCount);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
