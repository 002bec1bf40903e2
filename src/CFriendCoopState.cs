/// <summary>
/// A cooperation the player runs at a friend's shop. State 1: waiting for the friend (auto reject
/// at m_FirstCoopFailTime); state 3: accepted (auto harvest at m_SecondCoopFailTime).
/// </summary>
public class CFriendCoopState
{
	public int m_Friend_UserKey;
	public int m_CoopObjectKey;
	public int m_iCoopObject_ID;
	public byte m_byCoopState;
	public long m_FirstCoopFailTime;
	public long m_SecondCoopFailTime;
}
