/// <summary>
/// Misson_Type codes of the quest tables for the checks that name them. The other checks use their codes
/// as numbers (1-4, 7-22, 24, 25, 29, 30, 32-40, 43, 44, 46, 48, 50), so these take free codes.
/// </summary>
public enum QuestStateType
{
	ObjectScale = 6,
	ObjectMove = 23,
	InteriorObjectScale = 41,
	ExteriorObjectScale = 42,
	EntertheMirrorWorld = 45,
	CookingIngredients = 47,
}
