/// <summary>
/// Closes a character's ended quest and takes its reward.
/// </summary>
public class PK_CM_COMPLETE_QUEST :PACKET
{
	public CUserIndex m_cUserIdx;
	public byte byQuestType;
	public int iQuestID;

	public PK_CM_COMPLETE_QUEST()
	{
		ptcl = (int)PROTOCOL.CM_COMPLETE_QUEST;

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
