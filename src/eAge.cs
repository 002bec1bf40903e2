/// <summary>
/// Age band; sent as a byte with a new account and read back from the user data.
/// </summary>
public enum eAge
{
	_10s,
	_20s,
	_30s,
	_40s,
	_50s,
	_private,
};
