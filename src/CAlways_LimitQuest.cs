/// <summary>
/// Time-limited quest set: slot 0 is the main quest, 1 to 3 the sub-quests.
/// </summary>
public class CAlways_LimitQuest
{
	public int[] m_iIngQuestID;
	public byte[] m_byQuestState;
	public short[] m_sIngCount;
	public short[] m_sMaxCount;

	public long m_i64Quest_ActionTime;
	public long m_i64Quest_EndTime;
	public long m_i64Quest_NextTime;

	public CAlways_LimitQuest()
	{
		m_iIngQuestID = new int[4];
		m_byQuestState = new byte[4];
		m_sIngCount = new short[4];
		m_sMaxCount = new short[4];
	}
}
