/// <summary>
/// Where the account-link prompt was opened from; it picks the prompt's text.
/// </summary>
public enum eAccountOpenFrom
{
	LevelUp,
	BuyCandy,
};
