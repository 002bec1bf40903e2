/// <summary>
/// Asks for the player's quests: the held quest of each giver and the last one finished
/// (MC_LOAD_ING_QUEST).
/// </summary>
public class PK_CM_LOAD_ING_QUEST :PACKET
{
	public CUserIndex m_cUserIdx;

	public PK_CM_LOAD_ING_QUEST()
	{
		ptcl = (int)PROTOCOL.CM_LOAD_ING_QUEST;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
