/// <summary>
/// Quest giver index, the 5th digit from the right of a quest ID.
/// </summary>
public enum Static_Npc_Type
{
	Chamo = 0,
	Darje,
	Sage,
	Thyme,
	Mate,
}
