/// <summary>
/// Game scene states; GameMain updates by this state, GameStateMgr drives Opening and Visit_to_Friend.
/// </summary>
public enum eGameState
{
	Loading,
	Opening,
	Playing,
	Editing,
	ViewMode,
	Visit_to_Friend,
};
