/// <summary>
/// Reward kinds numbered from 0; the trailing Max equals 12, their count.
/// </summary>
public enum eRewardsType
{
	Free,
	Coin,
	Candy,
	Cash,
	Heart,

	Mepa,
	Cook,
	Building,
	Chef,
	Login_Event_Coin,
	Login_Event_Candy,
	Login_Event_Heart,

	Max,
};
