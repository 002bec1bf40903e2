/// <summary>
/// Tutorial flag of the user data. The tutorial's completion sends 0, and a user whose flag is
/// UnderWorking starts without the tutorial.
/// </summary>
public enum eTutorialFlag
{
	UnderWorking = 0,
};
