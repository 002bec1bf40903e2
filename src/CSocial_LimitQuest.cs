/// <summary>
/// Social quest set shared with one friend: slot 0 is the main quest, 1 to 3 the sub-quests.
/// </summary>
public class CSocial_LimitQuest
{
	public int m_iFriendKey;
	public string m_tstrFrindID;	// 13 characters on the wire
	public byte m_byPictureFlag;
	public byte m_bySex;

	public int[] m_iIngQuestID;
	public byte[] m_byQuestState;
	public short[] m_sIngCount;
	public short[] m_sMaxCount;

	public long m_i64Quest_ActionTime;
	public long m_i64Quest_EndTime;
	public long m_i64Quest_NextTime;

	public CSocial_LimitQuest()
	{
		m_tstrFrindID = string.Empty;
		m_iIngQuestID = new int[4];
		m_byQuestState = new byte[4];
		m_sIngCount = new short[4];
		m_sMaxCount = new short[4];
	}
}
