/// <summary>
/// Coop state of a production building, cast from the server's byte (0-3).
/// </summary>
public enum eCoopState
{
	Normal,
	Request,
	Accept,
	Confirmed,
};
