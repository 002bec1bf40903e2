/// <summary>
/// Asks for the player's time-limited quest (MC_LOAD_ALWAYS_QUEST): the main quest of giver 20000010
/// and its tasks.
/// </summary>
public class PK_CM_LOAD_ALWAYS_QUEST :PACKET
{
	public CUserIndex m_cUserIdx;

	public PK_CM_LOAD_ALWAYS_QUEST()
	{
		ptcl = (int)PROTOCOL.CM_LOAD_ALWAYS_QUEST;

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
