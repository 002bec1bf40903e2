/// <summary>
/// Ends keep-alive before a deliberate disconnect, so the drop is not taken for a loss.
/// </summary>
public static class KeepAliver
{
	public static void Quit(string _Reason)
	{
		Util.Log("KeepAliver.Quit : " + _Reason);
		KeepAliveEventor.IsOn = false;
	}
}
