/// <summary>
/// Commands of the publisher purchase counter (DrateRel). The number in each name is its value; a
/// reply is its request + 1.
/// </summary>
public static class DrateRelProtocol
{
	public enum eCOMMAND
	{
		_PG_CS_CONNECT_8			= 8,
		_PG_SC_CONNECT_RESULT_9		= 9,
		_PG_CS_BUY_ITEM_REQ_V4_12	= 12,
		_PG_SC_BUY_ITEM_REQ_V4_13	= 13,
	}
}
