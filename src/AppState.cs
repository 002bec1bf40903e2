public class AppState
{
	/// <summary>
	/// Quest giver index sent with the quest packets.
	/// </summary>
	public enum playerType
	{
		CHAMO = 0,
		DARJE,
		SAGE,
		THYME,
		MATE,
	}
}
