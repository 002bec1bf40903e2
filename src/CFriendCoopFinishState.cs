/// <summary>
/// A finished cooperation to settle. State 4: harvest the final object; state 2: the friend did
/// not approve, remove it.
/// </summary>
public class CFriendCoopFinishState
{
	public int m_Friend_UserKey;
	public int m_CoopObjectKey;
	public int m_iCoopObject_ID;
	public byte m_byCoopState;
}
