/// <summary>
/// On while the game-server link is meant to stay up (set after a successful connect). While it
/// is on, NetworkCheckingMgr treats a dropped link as a loss and offers a reconnect.
/// </summary>
public static class KeepAliveEventor
{
	public static bool IsOn = false;
}
