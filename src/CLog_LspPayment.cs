/// <summary>
/// Purchase record sent to the game server after a paid purchase (CM_LOG_PAYMENT).
/// </summary>
public class CLog_LspPayment
{
	public int iUkey;
	public byte byMarket_Type;
	public short sCurrency_Num;
	public string pTransationCode = string.Empty;	// 128 characters on the wire
	public int iItemID;
	public int iItemCount;
	public float fAmount;
	public string tchPhone_Number = string.Empty;	// 64
	public string tchPhone_Model = string.Empty;	// 30
	public string tchApp_Ver = string.Empty;		// 10
}
