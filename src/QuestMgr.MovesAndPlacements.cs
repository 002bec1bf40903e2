/*
 * Turns item moves, item placements and a few item-free events into quest progress for five quest
 * slots, m_Sage, m_Thyme, m_Chamo, m_Darje and m_Mate. Every public method first passes its
 * mission type number to TimeLimit_Constant_QuestMgr.CheckingMisson. It then walks the five slots
 * in that fixed order, loading each eligible slot's quest row into the shared pCsvData field and
 * acting only when the row's Misson_Type equals the method's number. Counting methods bump the
 * slot counter and send it; one-shot methods send a state packet with the counter unchanged.
 */
using UnityEngine;

public static partial class QuestMgr
{
	
	/*인테리어 상자 내몰기 */
	public static void Interior_Move_QuestComplete(int ItemCode)
	{
		
		// The time-limited check runs before any slot is examined. It gets mission type 40 and the
		// item code, and it runs whether or not any of the five slots below matches.
		TimeLimit_Constant_QuestMgr.CheckingMisson(40,ItemCode);
		
		// A slot is eligible only when it exists, holds a nonzero quest ID and that quest is in
		// the progress state. An empty, unassigned or non-progressing slot is skipped without
		// touching pCsvData.
		if(m_Sage!=null && m_Sage.GetHaveQuestID() != 0 && m_Sage.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			// pCsvData is a shared static field that each eligible slot overwrites with its own
			// quest row. After the method returns it holds the row of the last eligible slot
			// checked, not anything specific to this event.
			pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());
			// Mission type 40 is a counting mission. A match increments the slot's counter and
			// reports the new count, unlike the state-packet methods further down.
			if(pCsvData.Misson_Type == 40)
			{
				//인테리어영역아이템 여부 확인
				D_item_i_attribute._Data LayerItemTable;
				
				// The attribute row is fetched only after the mission type matches, so slots on
				// other quest types cost no item lookup. A null row fails the test below and
				// nothing is sent.
				LayerItemTable = csvLoader.m_item_i_attribute.GetData(ItemCode);
				
				// Only items whose attribute row has Layer_Type 3 count toward this mission. For
				// example, an item with Layer_Type 4 leaves every slot's counter unchanged here,
				// though it can qualify in the exterior methods.
				if(LayerItemTable!=null && LayerItemTable.Layer_Type == 3)
				{
					// AddCurrent_Mission_Value changes the slot's own counter and returns the
					// value to report. Storing that value in CurrentCount means the packet carries
					// exactly what the slot now holds.
					CurrentCount = m_Sage.AddCurrent_Mission_Value();
					// Each slot reports under its own manage type throughout this file: m_Sage as
					// Quest_MaeSage, m_Thyme as Quest_Tim, m_Chamo as Quest_Sha, m_Darje as
					// Quest_Darje and m_Mate as Quest_pail. A changed pairing would credit the
					// count to a different slot's quest.
					PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(PacketInfo.ePlayManageType.Quest_MaeSage,m_Sage.GetHaveQuestID(),CurrentCount);
					
				}
			}
		}
		// Slots are tested independently, not as alternatives. If m_Sage and m_Thyme both hold
		// progressing type-40 quests, one move sends two count packets, one per slot.
		if(m_Thyme!=null && m_Thyme.GetHaveQuestID() != 0 && m_Thyme.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
			// The mission-type test is repeated per slot because each slot may hold a different
			// quest. A type-40 quest in m_Thyme still counts when m_Sage holds some other type.
			if(pCsvData.Misson_Type == 40)
			{
				//인테리어영역아이템 여부 확인
				D_item_i_attribute._Data LayerItemTable;
				
				LayerItemTable = csvLoader.m_item_i_attribute.GetData(ItemCode);
				
				if(LayerItemTable!=null && LayerItemTable.Layer_Type == 3)
				{
					CurrentCount = m_Thyme.AddCurrent_Mission_Value();
					PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(PacketInfo.ePlayManageType.Quest_Tim,m_Thyme.GetHaveQuestID(),CurrentCount);
				}
			}
		}
		if(m_Chamo!=null && m_Chamo.GetHaveQuestID() != 0 &&  m_Chamo.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
			if(pCsvData.Misson_Type == 40)
			{
				//인테리어영역아이템 여부 확인
				D_item_i_attribute._Data LayerItemTable;
				
				LayerItemTable = csvLoader.m_item_i_attribute.GetData(ItemCode);
				
				if(LayerItemTable!=null && LayerItemTable.Layer_Type == 3)
				{
					CurrentCount = m_Chamo.AddCurrent_Mission_Value();
					PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(PacketInfo.ePlayManageType.Quest_Sha,m_Chamo.GetHaveQuestID(),CurrentCount);
				}
			}
		}
		if(m_Darje!=null && m_Darje.GetHaveQuestID() != 0 &&  m_Darje.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());
			if(pCsvData.Misson_Type == 40)
			{
				//인테리어영역아이템 여부 확인
				D_item_i_attribute._Data LayerItemTable;
				
				LayerItemTable = csvLoader.m_item_i_attribute.GetData(ItemCode);
				
				if(LayerItemTable!=null && LayerItemTable.Layer_Type == 3)
				{
					CurrentCount = m_Darje.AddCurrent_Mission_Value();
					PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(PacketInfo.ePlayManageType.Quest_Darje,m_Darje.GetHaveQuestID(),CurrentCount);
				}
			}
		}
		if(m_Mate!=null && m_Mate.GetHaveQuestID() != 0 &&  m_Mate.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
			if(pCsvData.Misson_Type == 40)
			{
				//인테리어영역아이템 여부 확인
				D_item_i_attribute._Data LayerItemTable;
				
				LayerItemTable = csvLoader.m_item_i_attribute.GetData(ItemCode);
				
				if(LayerItemTable!=null && LayerItemTable.Layer_Type == 3)
				{
					CurrentCount = m_Mate.AddCurrent_Mission_Value();
					// m_Mate is the last slot checked, so one call sends at most five count
					// packets.
					PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(PacketInfo.ePlayManageType.Quest_pail,m_Mate.GetHaveQuestID(),CurrentCount);
				}
			}
		}
	}
	/*외부 상자 내몰기 */
	public static void Exterior_Move_QuestComplete(int ItemCode)
	{
		// Walks the slots like the interior method but for mission type 33. A match sends a state
		// packet instead of bumping the counter.
		TimeLimit_Constant_QuestMgr.CheckingMisson(33,ItemCode);
		if(m_Sage!=null && m_Sage.GetHaveQuestID() != 0 && m_Sage.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());
			// A type-33 quest is not counted up. One qualifying move sends the state packet, and
			// further moves send it again for as long as the slot still reads as in progress.
			if(pCsvData.Misson_Type == 33)
			{
				//외부영역아이템 여부 확인
				D_item_i_attribute._Data LayerItemTable;
				
				LayerItemTable = csvLoader.m_item_i_attribute.GetData(ItemCode);
				
				// The item must have Layer_Type 4, the same value
				// Checking_Exterior_Object_Placement accepts. Layer_Type 3 items, which feed the
				// interior method, do not qualify here.
				if(LayerItemTable!=null && LayerItemTable.Layer_Type == 4)
				{
					// Sends state value 2 together with the counter read by
					// GetCurrent_Mission_Value, which leaves the slot's count as it was. This
					// method itself does not change the slot's local quest state.
					PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(PacketInfo.ePlayManageType.Quest_MaeSage,m_Sage.GetHaveQuestID(),2,m_Sage.GetCurrent_Mission_Value());
				}
			}
		}
		if(m_Thyme!=null && m_Thyme.GetHaveQuestID() != 0 && m_Thyme.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
			if(pCsvData.Misson_Type == 33)
			{
				//외부영역아이템 여부 확인
				D_item_i_attribute._Data LayerItemTable;
				
				LayerItemTable = csvLoader.m_item_i_attribute.GetData(ItemCode);
				
				if(LayerItemTable!=null && LayerItemTable.Layer_Type == 4)
				{
					PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(PacketInfo.ePlayManageType.Quest_Tim,m_Thyme.GetHaveQuestID(),2,m_Thyme.GetCurrent_Mission_Value());
				}
			}
		}
		if(m_Chamo!=null && m_Chamo.GetHaveQuestID() != 0 &&  m_Chamo.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
			if(pCsvData.Misson_Type == 33)
			{
				//외부영역아이템 여부 확인
				D_item_i_attribute._Data LayerItemTable;
				
				LayerItemTable = csvLoader.m_item_i_attribute.GetData(ItemCode);
				
				if(LayerItemTable!=null && LayerItemTable.Layer_Type == 4)
				{
					PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(PacketInfo.ePlayManageType.Quest_Sha,m_Chamo.GetHaveQuestID(),2,m_Chamo.GetCurrent_Mission_Value());
				}
			}
		}
		if(m_Darje!=null && m_Darje.GetHaveQuestID() != 0 &&  m_Darje.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());
			if(pCsvData.Misson_Type == 33)
			{
				//외부영역아이템 여부 확인
				D_item_i_attribute._Data LayerItemTable;
				
				LayerItemTable = csvLoader.m_item_i_attribute.GetData(ItemCode);
				
				if(LayerItemTable!=null && LayerItemTable.Layer_Type == 4)
				{
					PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(PacketInfo.ePlayManageType.Quest_Darje,m_Darje.GetHaveQuestID(),2,m_Darje.GetCurrent_Mission_Value());
				}
			}
		}
		if(m_Mate!=null && m_Mate.GetHaveQuestID() != 0 &&  m_Mate.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
			if(pCsvData.Misson_Type == 33)
			{
				//외부영역아이템 여부 확인
				D_item_i_attribute._Data LayerItemTable;
				
				LayerItemTable = csvLoader.m_item_i_attribute.GetData(ItemCode);
				
				if(LayerItemTable!=null && LayerItemTable.Layer_Type == 4)
				{
					// The last slot is handled the same way, so several slots on type-33 quests
					// can each receive a state packet from a single move.
					PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(PacketInfo.ePlayManageType.Quest_pail,m_Mate.GetHaveQuestID(),2,m_Mate.GetCurrent_Mission_Value());
				}
			}
		}
	}
	
	//눈장갑 흔들기야
	public static void SnowGlove_Rotation_QuestComplete()
	{
		// No item is involved, so 0 goes to the time-limited check as the item code, and no
		// attribute lookup happens below.
		TimeLimit_Constant_QuestMgr.CheckingMisson(29,0);
		if(m_Sage!=null && m_Sage.GetHaveQuestID() != 0 && m_Sage.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());
			// Mission type 29 matches on type alone. Any progressing slot with this type gets a
			// state-2 packet, with no item filter.
			if(pCsvData.Misson_Type == 29)
			{
				PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(PacketInfo.ePlayManageType.Quest_MaeSage,m_Sage.GetHaveQuestID(),2,m_Sage.GetCurrent_Mission_Value());
			}
		}
		if(m_Thyme!=null && m_Thyme.GetHaveQuestID() != 0 && m_Thyme.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
			if(pCsvData.Misson_Type == 29)
			{
				PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(PacketInfo.ePlayManageType.Quest_Tim,m_Thyme.GetHaveQuestID(),2,m_Thyme.GetCurrent_Mission_Value());
			}
		}
		if(m_Chamo!=null && m_Chamo.GetHaveQuestID() != 0 &&  m_Chamo.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
			if(pCsvData.Misson_Type == 29)
			{
				PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(PacketInfo.ePlayManageType.Quest_Sha,m_Chamo.GetHaveQuestID(),2,m_Chamo.GetCurrent_Mission_Value());
			}
		}
		if(m_Darje!=null && m_Darje.GetHaveQuestID() != 0 &&  m_Darje.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());
			if(pCsvData.Misson_Type == 29)
			{
				PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(PacketInfo.ePlayManageType.Quest_Darje,m_Darje.GetHaveQuestID(),2,m_Darje.GetCurrent_Mission_Value());
			}
		}
		if(m_Mate!=null && m_Mate.GetHaveQuestID() != 0 &&  m_Mate.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
			if(pCsvData.Misson_Type == 29)
			{
				PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(PacketInfo.ePlayManageType.Quest_pail,m_Mate.GetHaveQuestID(),2,m_Mate.GetCurrent_Mission_Value());
			}
		}
	}
	
	/// <summary>
	/// Mirrors SnowGlove_Rotation_QuestComplete for mission type 34. It is an item-free event that
	/// sends a state packet with value 2 for each matching slot and never calls
	/// AddCurrent_Mission_Value.
	/// </summary>
	public static void Candy_Use_QuestComplete()
	{
		// Item code 0 is passed because this event has no item attached. The slot walk below also
		// ignores items.
		TimeLimit_Constant_QuestMgr.CheckingMisson(34,0);
		
		if(m_Sage!=null && m_Sage.GetHaveQuestID() != 0 && m_Sage.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());
			if(pCsvData.Misson_Type == 34)
			{
				PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(PacketInfo.ePlayManageType.Quest_MaeSage,m_Sage.GetHaveQuestID(),2,m_Sage.GetCurrent_Mission_Value());
			}
		}
		if(m_Thyme!=null && m_Thyme.GetHaveQuestID() != 0 && m_Thyme.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
			if(pCsvData.Misson_Type == 34)
			{
				PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(PacketInfo.ePlayManageType.Quest_Tim,m_Thyme.GetHaveQuestID(),2,m_Thyme.GetCurrent_Mission_Value());
			}
		}
		if(m_Chamo!=null && m_Chamo.GetHaveQuestID() != 0 &&  m_Chamo.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
			if(pCsvData.Misson_Type == 34)
			{
				PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(PacketInfo.ePlayManageType.Quest_Sha,m_Chamo.GetHaveQuestID(),2,m_Chamo.GetCurrent_Mission_Value());
			}
		}
		if(m_Darje!=null && m_Darje.GetHaveQuestID() != 0 &&  m_Darje.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());
			if(pCsvData.Misson_Type == 34)
			{
				PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(PacketInfo.ePlayManageType.Quest_Darje,m_Darje.GetHaveQuestID(),2,m_Darje.GetCurrent_Mission_Value());
			}
		}
		if(m_Mate!=null && m_Mate.GetHaveQuestID() != 0 &&  m_Mate.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
			if(pCsvData.Misson_Type == 34)
			{
				PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(PacketInfo.ePlayManageType.Quest_pail,m_Mate.GetHaveQuestID(),2,m_Mate.GetCurrent_Mission_Value());
			}
		}
	}
	
	/*야외 오브젝트 설치여부 확인*/
	public static void Checking_Exterior_Object_Placement(int ItemCode)
	{
		// Counting counterpart of Exterior_Move_QuestComplete: it uses mission type 25 and the
		// same Layer_Type 4 filter, but a match increments the counter and sends it.
		TimeLimit_Constant_QuestMgr.CheckingMisson(25,ItemCode);
		if(m_Sage!=null && m_Sage.GetHaveQuestID() != 0 && m_Sage.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());
			if(pCsvData.Misson_Type == 25)
			{
				//외부영역아이템 여부 확인
				D_item_i_attribute._Data LayerItemTable;
				
				LayerItemTable = csvLoader.m_item_i_attribute.GetData(ItemCode);
				
				// Worked case: m_Thyme and m_Mate both hold progressing type-25 quests and the
				// item's Layer_Type is 4. Two count packets go out, tagged Quest_Tim and
				// Quest_pail. A Layer_Type 3 item sends none.
				if(LayerItemTable!=null && LayerItemTable.Layer_Type == 4)
				{
					// Each slot has its own counter, so two matching slots advance separately and
					// CurrentCount ends holding the last slot's value.
					CurrentCount = m_Sage.AddCurrent_Mission_Value();
					PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(PacketInfo.ePlayManageType.Quest_MaeSage,m_Sage.GetHaveQuestID(),CurrentCount);
					
				}
			}
		}
		if(m_Thyme!=null && m_Thyme.GetHaveQuestID() != 0 && m_Thyme.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
			if(pCsvData.Misson_Type == 25)
			{
				//외부영역아이템 여부 확인
				D_item_i_attribute._Data LayerItemTable;
				
				LayerItemTable = csvLoader.m_item_i_attribute.GetData(ItemCode);
				
				if(LayerItemTable!=null && LayerItemTable.Layer_Type == 4)
				{
					CurrentCount = m_Thyme.AddCurrent_Mission_Value();
					PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(PacketInfo.ePlayManageType.Quest_Tim,m_Thyme.GetHaveQuestID(),CurrentCount);
				}
			}
		}
		if(m_Chamo!=null && m_Chamo.GetHaveQuestID() != 0 &&  m_Chamo.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
			if(pCsvData.Misson_Type == 25)
			{
				//외부영역아이템 여부 확인
				D_item_i_attribute._Data LayerItemTable;
				
				LayerItemTable = csvLoader.m_item_i_attribute.GetData(ItemCode);
				
				if(LayerItemTable!=null && LayerItemTable.Layer_Type == 4)
				{
					CurrentCount = m_Chamo.AddCurrent_Mission_Value();
					PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(PacketInfo.ePlayManageType.Quest_Sha,m_Chamo.GetHaveQuestID(),CurrentCount);
				}
			}
		}
		if(m_Darje!=null && m_Darje.GetHaveQuestID() != 0 &&  m_Darje.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());
			if(pCsvData.Misson_Type == 25)
			{
				//외부영역아이템 여부 확인
				D_item_i_attribute._Data LayerItemTable;
				
				LayerItemTable = csvLoader.m_item_i_attribute.GetData(ItemCode);
				
				if(LayerItemTable!=null && LayerItemTable.Layer_Type == 4)
				{
					CurrentCount = m_Darje.AddCurrent_Mission_Value();
					PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(PacketInfo.ePlayManageType.Quest_Darje,m_Darje.GetHaveQuestID(),CurrentCount);
				}
			}
		}
		if(m_Mate!=null && m_Mate.GetHaveQuestID() != 0 &&  m_Mate.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
			if(pCsvData.Misson_Type == 25)
			{
				//외부영역아이템 여부 확인
				D_item_i_attribute._Data LayerItemTable;
				
				LayerItemTable = csvLoader.m_item_i_attribute.GetData(ItemCode);
				
				if(LayerItemTable!=null && LayerItemTable.Layer_Type == 4)
				{
					CurrentCount = m_Mate.AddCurrent_Mission_Value();
					PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(PacketInfo.ePlayManageType.Quest_pail,m_Mate.GetHaveQuestID(),CurrentCount);
				}
			}
		}
	}
	
	
	
	
	/*인테리어 오브젝트 설치여부 확인*/
	public static void Checking_Deco_Object_Placement(int ItemCode)
	{	
		// Logging is gated by Util.IsLoging, so the concatenated message is built only when
		// logging is on. It records every call, matched or not.
		if(Util.IsLoging)
			Util.Log("Checking_Deco_Object_Placement : " + ItemCode);
		
		// The time-limited check for mission type 24 gets the real item code, so that side sees
		// the same item as the slot checks below.
		TimeLimit_Constant_QuestMgr.CheckingMisson(24,ItemCode);
		
		if(m_Sage!=null && m_Sage.GetHaveQuestID() != 0 && m_Sage.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());
			// The attribute row is fetched only for slots on type-24 quests. Other slots stop at
			// this test after their quest row is loaded.
			if(pCsvData.Misson_Type == 24)
			{
				D_item_i_attribute._Data LayerItemTable;
				
				LayerItemTable = csvLoader.m_item_i_attribute.GetData(ItemCode);
				
				// This method filters by DB_Type, accepting 1 or 2, rather than by Layer_Type. An
				// item with DB_Type 3 fails here, though it passes the DB_Type 3 test in the two
				// Functionality methods.
				if(LayerItemTable!=null && (LayerItemTable.DB_Type==2 || LayerItemTable.DB_Type==1))
				{
					CurrentCount = m_Sage.AddCurrent_Mission_Value();
					PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(PacketInfo.ePlayManageType.Quest_MaeSage,m_Sage.GetHaveQuestID(),CurrentCount);
					
				}
			}
		}
		if(m_Thyme!=null && m_Thyme.GetHaveQuestID() != 0 && m_Thyme.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
			if(pCsvData.Misson_Type == 24)
			{
				D_item_i_attribute._Data LayerItemTable;
				
				LayerItemTable = csvLoader.m_item_i_attribute.GetData(ItemCode);
				
				if(LayerItemTable!=null && (LayerItemTable.DB_Type==2 || LayerItemTable.DB_Type==1))
				{
					CurrentCount = m_Thyme.AddCurrent_Mission_Value();
					PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(PacketInfo.ePlayManageType.Quest_Tim,m_Thyme.GetHaveQuestID(),CurrentCount);
				}
			}
		}
		if(m_Chamo!=null && m_Chamo.GetHaveQuestID() != 0 &&  m_Chamo.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
			if(pCsvData.Misson_Type == 24)
			{
				D_item_i_attribute._Data LayerItemTable;
				
				LayerItemTable = csvLoader.m_item_i_attribute.GetData(ItemCode);
				
				if(LayerItemTable!=null && (LayerItemTable.DB_Type==2 || LayerItemTable.DB_Type==1))
				{
					CurrentCount = m_Chamo.AddCurrent_Mission_Value();
					PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(PacketInfo.ePlayManageType.Quest_Sha,m_Chamo.GetHaveQuestID(),CurrentCount);
				}
			}
		}
		if(m_Darje!=null && m_Darje.GetHaveQuestID() != 0 &&  m_Darje.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());
			if(pCsvData.Misson_Type == 24)
			{
				D_item_i_attribute._Data LayerItemTable;
				
				LayerItemTable = csvLoader.m_item_i_attribute.GetData(ItemCode);
				
				if(LayerItemTable!=null && (LayerItemTable.DB_Type==2 || LayerItemTable.DB_Type==1))
				{
					CurrentCount = m_Darje.AddCurrent_Mission_Value();
					PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(PacketInfo.ePlayManageType.Quest_Darje,m_Darje.GetHaveQuestID(),CurrentCount);
				}
			}
		}
		if(m_Mate!=null && m_Mate.GetHaveQuestID() != 0 &&  m_Mate.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
			if(pCsvData.Misson_Type == 24)
			{
				D_item_i_attribute._Data LayerItemTable;
				
				LayerItemTable = csvLoader.m_item_i_attribute.GetData(ItemCode);
				
				// The same DB_Type 1-or-2 filter applies to the last slot. An item that passes it
				// advances every slot on a progressing type-24 quest, up to five at once.
				if(LayerItemTable!=null && (LayerItemTable.DB_Type==2 || LayerItemTable.DB_Type==1))
				{
					CurrentCount = m_Mate.AddCurrent_Mission_Value();
						
					PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(PacketInfo.ePlayManageType.Quest_pail,m_Mate.GetHaveQuestID(),CurrentCount);
				}
			}
		}
	}
	
	
		
	/// <summary>
	/// Counts DB_Type 3 items for mission type 22. It shares its item filter with
	/// Checking_Functionality_Object_Placement and differs only in mission type, so which method
	/// the caller uses decides which quests advance.
	/// </summary>
	public static void Checking_Functionality_Object_Harves(int ItemCode)
	{		
		// The item code is passed through so the time-limited side sees the same item as the slot
		// checks.
		TimeLimit_Constant_QuestMgr.CheckingMisson(22,ItemCode);
		
		if(m_Sage!=null && m_Sage.GetHaveQuestID() != 0 && m_Sage.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());
			if(pCsvData.Misson_Type == 22)
			{
				D_item_i_attribute._Data LayerItemTable;
				
				LayerItemTable = csvLoader.m_item_i_attribute.GetData(ItemCode);
				
				// With a DB_Type 3 item, only slots whose quest row says 22 count it. A slot on a
				// type-21 quest is left alone by this call, even for the same item.
				if(LayerItemTable!=null && LayerItemTable.DB_Type==3)
				{
					CurrentCount = m_Sage.AddCurrent_Mission_Value();
					PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(PacketInfo.ePlayManageType.Quest_MaeSage,m_Sage.GetHaveQuestID(),CurrentCount);
					
				}
			}
		}
		if(m_Thyme!=null && m_Thyme.GetHaveQuestID() != 0 && m_Thyme.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
			if(pCsvData.Misson_Type == 22)
			{
				D_item_i_attribute._Data LayerItemTable;
				
				LayerItemTable = csvLoader.m_item_i_attribute.GetData(ItemCode);
				
				if(LayerItemTable!=null && LayerItemTable.DB_Type==3)
				{
					CurrentCount = m_Thyme.AddCurrent_Mission_Value();
					PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(PacketInfo.ePlayManageType.Quest_Tim,m_Thyme.GetHaveQuestID(),CurrentCount);
				}
			}
		}
		if(m_Chamo!=null && m_Chamo.GetHaveQuestID() != 0 &&  m_Chamo.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
			if(pCsvData.Misson_Type == 22)
			{
				D_item_i_attribute._Data LayerItemTable;
				
				LayerItemTable = csvLoader.m_item_i_attribute.GetData(ItemCode);
				
				if(LayerItemTable!=null && LayerItemTable.DB_Type==3)
				{
					CurrentCount = m_Chamo.AddCurrent_Mission_Value();
					PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(PacketInfo.ePlayManageType.Quest_Sha,m_Chamo.GetHaveQuestID(),CurrentCount);
				}
			}
		}
		if(m_Darje!=null && m_Darje.GetHaveQuestID() != 0 &&  m_Darje.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());
			if(pCsvData.Misson_Type == 22)
			{
				D_item_i_attribute._Data LayerItemTable;
				
				LayerItemTable = csvLoader.m_item_i_attribute.GetData(ItemCode);
				
				if(LayerItemTable!=null && LayerItemTable.DB_Type==3)
				{
					CurrentCount = m_Darje.AddCurrent_Mission_Value();
					PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(PacketInfo.ePlayManageType.Quest_Darje,m_Darje.GetHaveQuestID(),CurrentCount);
				}
			}
		}
		if(m_Mate!=null && m_Mate.GetHaveQuestID() != 0 &&  m_Mate.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
			if(pCsvData.Misson_Type == 22)
			{
				D_item_i_attribute._Data LayerItemTable;
				
				LayerItemTable = csvLoader.m_item_i_attribute.GetData(ItemCode);
				
				if(LayerItemTable!=null && LayerItemTable.DB_Type==3)
				{
					CurrentCount = m_Mate.AddCurrent_Mission_Value();
					PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(PacketInfo.ePlayManageType.Quest_pail,m_Mate.GetHaveQuestID(),CurrentCount);
				}
			}
		}
	}
	
	
	
	/// <summary>
	/// Same as the method above but for mission type 21. A DB_Type 3 item advances type-21 quests
	/// here and type-22 quests there.
	/// </summary>
	public static void Checking_Functionality_Object_Placement(int ItemCode)
	{		
		TimeLimit_Constant_QuestMgr.CheckingMisson(21,ItemCode);
		
		if(m_Sage!=null && m_Sage.GetHaveQuestID() != 0 && m_Sage.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());
			if(pCsvData.Misson_Type == 21)
			{
				D_item_i_attribute._Data LayerItemTable;
				
				LayerItemTable = csvLoader.m_item_i_attribute.GetData(ItemCode);
				
				// DB_Type 1 and 2 items fail this test even though Checking_Deco_Object_Placement
				// accepts them, so the two placement methods count disjoint item groups.
				if(LayerItemTable!=null && LayerItemTable.DB_Type==3)
				{
					CurrentCount = m_Sage.AddCurrent_Mission_Value();
					PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(PacketInfo.ePlayManageType.Quest_MaeSage,m_Sage.GetHaveQuestID(),CurrentCount);
					
				}
			}
		}
		if(m_Thyme!=null && m_Thyme.GetHaveQuestID() != 0 && m_Thyme.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
			if(pCsvData.Misson_Type == 21)
			{
				D_item_i_attribute._Data LayerItemTable;
				
				LayerItemTable = csvLoader.m_item_i_attribute.GetData(ItemCode);
				
				if(LayerItemTable!=null && LayerItemTable.DB_Type==3)
				{
					CurrentCount = m_Thyme.AddCurrent_Mission_Value();
					PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(PacketInfo.ePlayManageType.Quest_Tim,m_Thyme.GetHaveQuestID(),CurrentCount);
				}
			}
		}
		if(m_Chamo!=null && m_Chamo.GetHaveQuestID() != 0 &&  m_Chamo.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
			if(pCsvData.Misson_Type == 21)
			{
				D_item_i_attribute._Data LayerItemTable;
				
				LayerItemTable = csvLoader.m_item_i_attribute.GetData(ItemCode);
				
				if(LayerItemTable!=null && LayerItemTable.DB_Type==3)
				{
					CurrentCount = m_Chamo.AddCurrent_Mission_Value();
					PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(PacketInfo.ePlayManageType.Quest_Sha,m_Chamo.GetHaveQuestID(),CurrentCount);
				}
			}
		}
		if(m_Darje!=null && m_Darje.GetHaveQuestID() != 0 &&  m_Darje.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());
			if(pCsvData.Misson_Type == 21)
			{
				D_item_i_attribute._Data LayerItemTable;
				
				LayerItemTable = csvLoader.m_item_i_attribute.GetData(ItemCode);
				
				if(LayerItemTable!=null && LayerItemTable.DB_Type==3)
				{
					CurrentCount = m_Darje.AddCurrent_Mission_Value();
					PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(PacketInfo.ePlayManageType.Quest_Darje,m_Darje.GetHaveQuestID(),CurrentCount);
				}
			}
		}
		if(m_Mate!=null && m_Mate.GetHaveQuestID() != 0 &&  m_Mate.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
			if(pCsvData.Misson_Type == 21)
			{
				D_item_i_attribute._Data LayerItemTable;
				
				LayerItemTable = csvLoader.m_item_i_attribute.GetData(ItemCode);
				
				if(LayerItemTable!=null && LayerItemTable.DB_Type==3)
				{
					CurrentCount = m_Mate.AddCurrent_Mission_Value();
					PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(PacketInfo.ePlayManageType.Quest_pail,m_Mate.GetHaveQuestID(),CurrentCount);
				}
			}
		}
	}
	
	/// <summary>
	/// An item-free one-shot check for mission type 36, built like
	/// SnowGlove_Rotation_QuestComplete. The time-limited check gets item code 0, then each
	/// progressing type-36 slot gets a state-2 packet carrying its unchanged counter.
	/// </summary>
	public static void Checking_Ceylon_Harvest()
	{
		TimeLimit_Constant_QuestMgr.CheckingMisson(36,0);
		if(m_Sage!=null && m_Sage.GetHaveQuestID() != 0 && m_Sage.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());
			if(pCsvData.Misson_Type == 36)
			{
				PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(PacketInfo.ePlayManageType.Quest_MaeSage,m_Sage.GetHaveQuestID(),2,m_Sage.GetCurrent_Mission_Value());
			}
		}
		if(m_Thyme!=null && m_Thyme.GetHaveQuestID() != 0 && m_Thyme.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
			if(pCsvData.Misson_Type == 36)
			{
				PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(PacketInfo.ePlayManageType.Quest_Tim,m_Thyme.GetHaveQuestID(),2,m_Thyme.GetCurrent_Mission_Value());
			}
		}
		if(m_Chamo!=null && m_Chamo.GetHaveQuestID() != 0 &&  m_Chamo.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
			if(pCsvData.Misson_Type == 36)
			{
				PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(PacketInfo.ePlayManageType.Quest_Sha,m_Chamo.GetHaveQuestID(),2,m_Chamo.GetCurrent_Mission_Value());
			}
		}
		if(m_Darje!=null && m_Darje.GetHaveQuestID() != 0 &&  m_Darje.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());
			if(pCsvData.Misson_Type == 36)
			{
				PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(PacketInfo.ePlayManageType.Quest_Darje,m_Darje.GetHaveQuestID(),2,m_Darje.GetCurrent_Mission_Value());
			}
		}
		if(m_Mate!=null && m_Mate.GetHaveQuestID() != 0 &&  m_Mate.GetHaveQuestState()==QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
			if(pCsvData.Misson_Type == 36)
			{
				// As in the other state-packet methods, the current counter is read, not
				// incremented, so the packet carries the count the slot already had.
				PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(PacketInfo.ePlayManageType.Quest_pail,m_Mate.GetHaveQuestID(),2,m_Mate.GetCurrent_Mission_Value());
			}
		}
	}
}
