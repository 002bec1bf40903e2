/// <summary>
/// Last finished quest of each of the five characters, indexed by character (Chamo 0 .. Mate 4).
/// </summary>
public class CFinishQuest
{
	public int[] m_iFinishQuestID;

	public CFinishQuest()
	{
		m_iFinishQuestID = new int[5];
	}
}
