/// <summary>
/// Two server kinds: LoadBalancing is 0 and Game is 1.
/// </summary>
public enum eSortOfServer
{
	LoadBalancing,
	Game,
};
