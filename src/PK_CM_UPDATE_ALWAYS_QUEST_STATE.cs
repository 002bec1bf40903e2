/// <summary>
/// New state of a time-limited quest. byQuestType: 1 main quest, 0 sub-quest.
/// </summary>
public class PK_CM_UPDATE_ALWAYS_QUEST_STATE :PACKET
{
	/// <summary>
	/// The user key is set from Global.m_MyUserIndex when the packet is built, not when Send runs.
	/// </summary>
	public CUserIndex m_cUserIdx;
	public byte byQuestType;
	public int iQuestID;
	public byte byQuestState;

	public PK_CM_UPDATE_ALWAYS_QUEST_STATE()
	{
		ptcl = (int)PROTOCOL.CM_UPDATE_ALWAYS_QUEST_STATE;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		// Send writes the fields in this order between Initialize_REQ and Release_REQ, so this
		// order is the packet's layout.
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		SetData (ref byQuestType);
		SetData (ref iQuestID);
		SetData (ref byQuestState);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
