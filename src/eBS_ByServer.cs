/// <summary>
/// Building state as the server sends it (a byte in the store pages).
/// </summary>
public enum eBS_ByServer
{
	_0_Normal,
	_1_Building,
	_2_Producing,
};
