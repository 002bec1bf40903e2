/// <summary>
/// Quests in progress, one slot per character (Chamo 0 .. Mate 4), plus the repeat quest.
/// </summary>
public class CIngQuest
{
	public int[] m_iIngQuestID;
	public byte[] m_byQuestState;
	public short[] m_sIngCount;
	public short[] m_sMaxCount;

	public int m_iRepeatIngQuestID;
	public byte m_byRepeatQuestState;
	public short m_sRepeatIngCount;
	public short m_sRepeatMaxCount;

	public CIngQuest()
	{
		m_iIngQuestID = new int[5];
		m_byQuestState = new byte[5];
		m_sIngCount = new short[5];
		m_sMaxCount = new short[5];
	}
}
