/// <summary>
/// Kinds of balloon over a building; each indexes BuildingType.m_Balloon_UI. Slots 0, 1 and 11 are
/// also read by number (the coop request, the pending request and the needed powder balloons).
/// </summary>
public enum eBUI_Type
{
	Req_Coop = 0,
	Who_Req_Coop = 1,
	Accept_Coop,
	ProducingFinish_Coop,
	ProducingFinish_Coop_byFriend,
	Req_Mepa,
	Who_Req_Mepa,
	BonusBox,
	Empty_Table,

	Need_Mepa = 11,

	Max,
};
