/// <summary>
/// Two request kinds, numbered 0 and 1 in declaration order.
/// </summary>
public enum eReq_ClientState
{
	Game_Send_Req_ClientState,
	Social_Send_Req_ClientState,
};
