/// <summary>
/// What PK_CM_LOAD_FRIEND_BASEINFO asks for; sent as a byte.
/// </summary>
public enum eFBI_Flag
{
	User_Main_Info = 0,
};
