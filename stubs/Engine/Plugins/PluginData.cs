// Stand-ins for the data that the phone plugin hands back: a Facebook friend, a GV gift code's reward,
// and a store purchase (Google / SKT billing; its item id is an item_cash m_Payment).

public class FB_User
{
	public string mId;
	public string mName;
}

public class GvGift
{
	public string mName;
	public int mValue;
	public int mSequence;
}

public class PurchaseInfo
{
	public string mItemId;
	public string mPayload;
	public string mToken;
	public string mSignature;
}
