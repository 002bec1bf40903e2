/// <summary>
/// Eight sound-effect kinds numbered 0 to 7; Max equals 8.
/// </summary>
public enum eSoundEffType
{
	ProducingEnd,
	SecretRecipe_Ing,
	SecretRecipe_Get,
	Building_Click,
	Quest_Click,
	LevelUp,
	Get_Money_1,
	Get_Money_2,
	Max,
};
