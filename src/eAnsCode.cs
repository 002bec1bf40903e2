/// <summary>
/// Result byte that opens every game-server answer. 0 is success; handlers show any other code
/// with MsgBox.Popup_FAIL unless they handle it.
/// </summary>
public enum eAnsCode
{
	eSUCCESS = 0,
	eFAIL_NOT_EXIST_USER = 1,
	eFAIL_OVERLAP_ID = 2,			// the sign-in ID already belongs to another account
	eFAIL_OLD_VERSION = 3,			// the client is older than the server accepts
	eFAIL_OVERLAP_NICK = 4,			// the nickname is taken
}
