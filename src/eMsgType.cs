/// <summary>
/// Kind of a message queued in MsgMgr; Process picks the popup, and the data class, by this value.
/// </summary>
public enum eMsgType
{
	CommonMsg_byString,
	CommonMsg_byStringCode,
	CommonMsgYesNo_byStringCode,
	CommonMsgYesNo_byString,
	CommonMsgClose_byString,
	RewardMsg,
	LevelUp,
	CoopFinishPopup,
	CoopRejectPopup,
	RecipInfoPopup,
	BigChancePopup,
	RewardRosPopup,
};
