/// <summary>
/// Last connected account. Sent to the server as a byte with the login and the new account.
/// </summary>
public enum eLCA
{
	none,
	guest,
	facebook,
	google,
	ralratia,
};
