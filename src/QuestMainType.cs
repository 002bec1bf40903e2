/// <summary>
/// Giver index (the 5th digit from the right of a quest ID), then the guide types of the quest table's
/// Guide_Type column that the Checking_*GuideType filters accept (4 to 11).
/// </summary>
public enum QuestMainType
{
	Chamo = 0,
	Darje,
	Sage,
	Thyme,
	Mate,

	BlankGuider = 4,	// coop building waiting to start
	SuccessGuider,		// coop building producing
	AlramyGuider,		// manager guest
	NoaGuider,
	TeheeGuider,
	AlramyMirror,
	PieroGuider,
	WonyGuider,
}
