/// <summary>
/// Twelve values numbered 0 to 11; Max equals 12, their count.
/// </summary>
public enum eSTA_Type
{
    _friend,
	_friend_State,
	_model,
	_coop_Request,
	_coop_Photo,
	_coop_Guide,
	_coop_Popup,
	_ss_Request,
	_ss_Photo,
	_ss_Guide,
	_ss_Popup,
	_goHome,
	Max,
}
