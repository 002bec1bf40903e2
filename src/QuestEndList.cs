/// <summary>
/// A finished giver quest waiting for its end screen. CheckEndQuest sets m_IsComplete once the screen has opened.
/// </summary>
public class QuestEndList
{
	public int	m_QuestID = 0;
	public bool	m_IsComplete = false;
}
