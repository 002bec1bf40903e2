/// <summary>
/// New state (1 progress, 2 end) of a character's running quest, with its count.
/// </summary>
public class PK_CM_UPDATE_INGQUEST_STATE :PACKET
{
	public CUserIndex m_cUserIdx;
	public byte byQuestType;
	public int iQuestID;
	public byte byQuestState;
	public short sIngCount;

	public PK_CM_UPDATE_INGQUEST_STATE()
	{
		ptcl = (int)PROTOCOL.CM_UPDATE_INGQUEST_STATE;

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
		Release_REQ (ref NetMgr.m_pServer);
	}
}
