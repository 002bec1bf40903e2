/*
	member 설정 - ui 정보 
	OnEnable = UI 활성화시 참고하는 상태 값  (before ->)
	OnDiable = UI 비활성화 했을때 참고하는 상태 값 
*/
public enum eUIFlag
{
	/// <summary>
	/// eUIFlag_None is 0, so a member left unset means no flag.
	/// </summary>
	eUIFlag_None,
    eUIFlag_MenuOn,
	eUIFlag_MenuOff,
	eUIFlag_ObjMenuOn,
	eUIFlag_ObjMenuOff,
	eUIFlag_FriendMenuOn,
	eUIFlag_FriendMenuOff,
	eUIFlag_Off,
};
