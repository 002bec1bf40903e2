using System;

/// <summary>
/// One entry of a friend list. The user key is 64-bit: callers compare it with Int64 keys.
/// </summary>
public class CFriendList
{
	public Int64 m_UKey;
	public string m_Name = string.Empty;
	public byte m_byFriendState;	// eFriendState
	public byte m_byHeartCount;
	public byte m_byNewFlag;		// 1: new friend, listed first
	public int m_SupportPoint;
	public byte m_byCoopState;
	public byte m_byMepaCount;		// shared menus used at this friend's today
}
