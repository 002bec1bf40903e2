/// <summary>
/// Whether the player can join a coop in the visited house; Ok is the only state that allows it.
/// </summary>
public enum eCoopAbleState
{
	Ok,
	No_AlreadyCooped,
	No_OnlyForBuddy,
	No_Impossible_Coop,
};
