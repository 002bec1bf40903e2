/// <summary>
/// Relation of a user to the player, as the friend records carry it in m_byFriendState (a byte cast
/// straight to this enum). Buddy and Support count as friends; Fan and Unknown do not.
/// </summary>
public enum eFriendState
{
	Buddy,
	Support,
	Fan,
	Unknown,
};
