/// <summary>
/// Result byte that opens every game-server answer. 0 is success; handlers show any other code
/// with MsgBox.Popup_FAIL unless they handle it.
/// </summary>
public enum eAnsCode
{
	eSUCCESS = 0,
	eFAIL_NOT_EXIST_USER = 1,
}
