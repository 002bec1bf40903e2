/// <summary>
/// One call per request that has no caller-side packet object: each builds the matching PK_CM_*
/// packet and sends it on the game server connection. Counts and types are narrowed to the
/// widths the packets carry.
/// </summary>
public static class PacketSendMgr
{
	//------------------------------------------
	// Scenario quests; _Type is the character index 0 to 4
	//------------------------------------------
	public static void Send_PK_CM_GET_NEW_QUEST(int _Type, int _QuestID, int _State, int _IngCount, int _MaxCount)
	{
		PK_CM_GET_NEW_QUEST pk = new PK_CM_GET_NEW_QUEST();
		pk.byQuestType = (byte)_Type;
		pk.iQuestID = _QuestID;
		pk.byQuestState = (byte)_State;
		pk.sIngCount = (short)_IngCount;
		pk.sMaxCount = (short)_MaxCount;
		pk.Send();
	}

	public static void Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(int _Type, int _QuestID, int _IngCount)
	{
		PK_CM_UPDATE_INGQUEST_CURCOUNT pk = new PK_CM_UPDATE_INGQUEST_CURCOUNT();
		pk.byQuestType = (byte)_Type;
		pk.iQuestID = _QuestID;
		pk.sIngCount = (short)_IngCount;
		pk.Send();
	}

	public static void Send_PK_CM_UPDATE_INGQUEST_STATE(int _Type, int _QuestID, int _State, int _IngCount)
	{
		PK_CM_UPDATE_INGQUEST_STATE pk = new PK_CM_UPDATE_INGQUEST_STATE();
		pk.byQuestType = (byte)_Type;
		pk.iQuestID = _QuestID;
		pk.byQuestState = (byte)_State;
		pk.sIngCount = (short)_IngCount;
		pk.Send();
	}

	public static void Send_PK_CM_COMPLETE_QUEST(int _Type, int _QuestID)
	{
		PK_CM_COMPLETE_QUEST pk = new PK_CM_COMPLETE_QUEST();
		pk.byQuestType = (byte)_Type;
		pk.iQuestID = _QuestID;
		pk.Send();
	}

	public static void Send_PK_CM_USE_CANDY_END_QUEST(int _Type, int _QuestID, int _State)
	{
		PK_CM_USE_CANDY_END_QUEST pk = new PK_CM_USE_CANDY_END_QUEST();
		pk.byQuestType = (byte)_Type;
		pk.iQuestID = _QuestID;
		pk.byQuestState = (byte)_State;
		pk.Send();
	}

	//------------------------------------------
	// Time-limited quests; _Type 1 main, 0 sub
	//------------------------------------------
	public static void Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(int _Type, int _QuestID, int _State)
	{
		PK_CM_UPDATE_ALWAYS_QUEST_STATE pk = new PK_CM_UPDATE_ALWAYS_QUEST_STATE();
		pk.byQuestType = (byte)_Type;
		pk.iQuestID = _QuestID;
		pk.byQuestState = (byte)_State;
		pk.Send();
	}

	public static void Send_PK_CM_COMPLETE_ALWAYS_QUEST(int _Type, int _QuestID)
	{
		PK_CM_COMPLETE_ALWAYS_QUEST pk = new PK_CM_COMPLETE_ALWAYS_QUEST();
		pk.byQuestType = (byte)_Type;
		pk.iQuestID = _QuestID;
		pk.Send();
	}

	public static void Send_PK_CM_USE_CANDY_END_ALWAYS_QUEST(int _QuestID, int _Flag)
	{
		PK_CM_USE_CANDY_END_ALWAYS_QUEST pk = new PK_CM_USE_CANDY_END_ALWAYS_QUEST();
		pk.iQuestID = _QuestID;
		pk.byFlag = (byte)_Flag;
		pk.Send();
	}

	//------------------------------------------
	// Social quests, letters, events
	//------------------------------------------
	public static void Send_PK_CM_LOAD_SOCIAL_QUEST()
	{
		PK_CM_LOAD_SOCIAL_QUEST pk = new PK_CM_LOAD_SOCIAL_QUEST();
		pk.Send();
	}

	/// <summary>
	/// Sends CM_GET_NEW_SOCIAL_QUEST; the MC in the name is how the callers spell it.
	/// </summary>
	public static void Send_PK_MC_GET_NEW_SOCIAL_QUEST(int _FriendKey, byte _Sex, int _MainQuest, int _SubQuest_A, int _SubQuest_B, int _SubQuest_C)
	{
		PK_CM_GET_NEW_SOCIAL_QUEST pk = new PK_CM_GET_NEW_SOCIAL_QUEST();
		pk.Send(_FriendKey, _Sex, _MainQuest, _SubQuest_A, _SubQuest_B, _SubQuest_C);
	}

	public static void Send_PK_CM_SHOW_MYSTERY_LETTER()
	{
		PK_CM_SHOW_MYSTERY_LETTER pk = new PK_CM_SHOW_MYSTERY_LETTER();
		pk.Send();
	}

	/// <summary>
	/// _Slot is the login event slot 1 to 3; type and value come from the event table.
	/// </summary>
	public static void Send_PK_CM_CONNECT_EVENT_UP(int _Slot, int _Type, int _Value)
	{
		PK_CM_CONNECT_EVENT_UP pk = new PK_CM_CONNECT_EVENT_UP();
		pk.bySlot = (byte)_Slot;
		pk.byEventType = (byte)_Type;
		pk.iValue = _Value;
		pk.Send();
	}

	//------------------------------------------
	// Inventory; _InvenType is an eInvenType
	//------------------------------------------
	public static void Send_PK_CM_INVEN_LOAD(byte _InvenType, byte _Page)
	{
		PK_CM_INVEN_LOAD pk = new PK_CM_INVEN_LOAD();
		pk.byInvenType = _InvenType;
		pk.byPage = _Page;
		pk.Send();
	}

	public static void Send_PK_CM_RESETNEW_INVEN(byte _InvenType)
	{
		PK_CM_RESETNEW_INVEN pk = new PK_CM_RESETNEW_INVEN();
		pk.byInvenType = _InvenType;
		pk.Send();
	}

	public static void Send_PK_CM_EQUIP_INVENITEM(byte _InvenType, int _InvenKey, int _ItemID)
	{
		PK_CM_EQUIP_INVENITEM pk = new PK_CM_EQUIP_INVENITEM();
		pk.byInvenType = _InvenType;
		pk.iInvenKey = _InvenKey;
		pk.iItemID = _ItemID;
		pk.Send();
	}

	public static void Send_PK_CM_DELETE_INVENITEM(byte _InvenType, int _InvenKey, int _ItemID)
	{
		PK_CM_DELETE_INVENITEM pk = new PK_CM_DELETE_INVENITEM();
		pk.byInvenType = _InvenType;
		pk.iInvenKey = _InvenKey;
		pk.iItemID = _ItemID;
		pk.Send();
	}

	public static void Send_PK_CM_INVEN_SIZEUP(byte _InvenType)
	{
		PK_CM_INVEN_SIZEUP pk = new PK_CM_INVEN_SIZEUP();
		pk.byInvenType = _InvenType;
		pk.Send();
	}

	/// <summary>
	/// Puts the placed building _ObjectUKey away; _InvenType 0 item inventory, 1 building inventory.
	/// </summary>
	public static void Send_PK_CM_INVEN_INTERIOR_INPUT(int _ObjectUKey, int _DbType, int _InvenType, int _ItemID, int _Scale)
	{
		PK_CM_INVEN_INTERIOR_INPUT pk = new PK_CM_INVEN_INTERIOR_INPUT();
		pk.iObject_UKey = _ObjectUKey;
		pk.byDbType = (byte)_DbType;
		pk.byInvenType = (byte)_InvenType;
		pk.iItemID = _ItemID;
		pk.byScale = (byte)_Scale;
		pk.Send();
	}

	//------------------------------------------
	// Billing
	//------------------------------------------
	public static void Send_PK_CM_REQUEST_AUTHENTICODE(int _ShopCode)
	{
		Send_PK_CM_REQUEST_AUTHENTICODE(_ShopCode, 0, string.Empty);
	}

	/// <summary>
	/// A purchase as a gift to _Recv_UserKey with a message.
	/// </summary>
	public static void Send_PK_CM_REQUEST_AUTHENTICODE(int _ShopCode, int _Recv_UserKey, string _Message)
	{
		PK_CM_REQUEST_AUTHENTICODE pk = new PK_CM_REQUEST_AUTHENTICODE();
		pk.iShopCode = _ShopCode;
		pk.iRecv_UserKey = _Recv_UserKey;
		pk.szMessage = _Message;
		pk.Send();
	}

	public static void Send_ANDROID_PK_CM_REQUEST_RECEIPT(int _ShopCode, string _Receipt, string _Payload)
	{
		PK_CM_REQUEST_RECEIPT pk = new PK_CM_REQUEST_RECEIPT();
		pk.byOSType = 0;
		pk.byMarket_Type = (byte)Global.m_MarketInfo.Get_Type();
		pk.iShopCode = _ShopCode;
		pk.szReceipt = _Receipt;
		pk.szPayload = _Payload;
		pk.Send();
	}

	public static void Send_IOS_PK_CM_REQUEST_RECEIPT(int _ShopCode, string _Receipt)
	{
		PK_CM_REQUEST_RECEIPT pk = new PK_CM_REQUEST_RECEIPT();
		pk.byOSType = 1;
		pk.byMarket_Type = (byte)Global.m_MarketInfo.Get_Type();
		pk.iShopCode = _ShopCode;
		pk.szReceipt = _Receipt;
		pk.szPayload = string.Empty;
		pk.Send();
	}

	/// <summary>
	/// Logs a purchase that went through: the shop item, one unit, its table price in the
	/// player's currency, the device and the client version. The store transaction is not known
	/// here, so its code is left empty.
	/// </summary>
	public static void Send_PK_CM_LOG_PAYMENT(int _ShopCode)
	{
		PK_CM_LOG_PAYMENT pk = new PK_CM_LOG_PAYMENT();
		pk.cLog.iUkey = Global.m_MyUserIndex.m_UKey;
		pk.cLog.byMarket_Type = (byte)Global.m_MarketInfo.Get_Type();
		pk.cLog.sCurrency_Num = (short)CountryUtil.GetCurrency();
		pk.cLog.pTransationCode = string.Empty;
		pk.cLog.iItemID = csvLoader.m_shop_renewal_attribute.GetData(_ShopCode).ItemID;
		pk.cLog.iItemCount = 1;
		pk.cLog.fAmount = csvLoader.m_shop_renewal_attribute.GetData(_ShopCode).Price;
		pk.cLog.tchPhone_Number = string.Empty;
		pk.cLog.tchPhone_Model = PhonePlugin.GetPhoneModel();
		pk.cLog.tchApp_Ver = Global.Get_GameVersion();
		pk.Send();
	}

	//------------------------------------------
	// Test
	//------------------------------------------
	/// <summary>
	/// Debug cheat: sets experience, coins and candy to these absolute values.
	/// </summary>
	public static void Send_PK_CM_TEST_SETINFO(long _Exp, long _Coin, long _Candy)
	{
		PK_CM_TEST_SETINFO pk = new PK_CM_TEST_SETINFO();
		pk.i64Exp = _Exp;
		pk.i64Coin = _Coin;
		pk.i64Candy = _Candy;
		pk.Send();
	}
}
