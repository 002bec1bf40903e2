/*
 * Advances the quests held by m_Sage, m_Thyme, m_Chamo, m_Darje and m_Mate in response to cooking,
 * level and placement events, and reports changes to the server through PacketSendMgr. Each
 * Checking_ method first forwards the event to TimeLimit_Constant_QuestMgr. It then handles each
 * holder that has a nonzero quest ID in the progress state: it loads that quest's row from pCsv
 * into the shared pCsvData and compares the row's mission type, ID and target value with the
 * event. Partial progress goes out as a CURCOUNT packet, and a reached target goes out as a STATE
 * packet with state value 2. Update is the polling side: it paces start-quest checks and runs a
 * slower pass that re-sends completions and moves ended quests to the end list. Because pCsvData
 * is shared, each read of it must follow the GetData call for the same holder.
 */
using UnityEngine;
using System.Collections.Generic;
 
public static partial class QuestMgr{
	
	#region Checking
	
	
	
		/// <summary>
	/// 요리를 만들었을 경우 체킹하는 부분
	/// </summary>
	/// <param name="CookCode"> 체킹할 요리ID</param>
	public static void Checking_MakeCook(int CookCode)
	{
		// Runs the time-limited mission check with type code 3 and the cooked ID first, before and
		// apart from any holder's quest, so it happens even when every holder is null.
		TimeLimit_Constant_QuestMgr.CheckingMisson(3,CookCode);
		
		// Each of the five blocks below uses the same guard chain: holder present, quest ID
		// nonzero, quest in progress. Only then is the quest row fetched, so GetData is never
		// called here with ID 0.
		if (m_Sage != null)
		{
			if (m_Sage.GetHaveQuestID() != 0){
				if (m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
				{	
					pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());
					
					// Counts only when the row's mission type is 3 and its mission ID equals the
					// cooked ID; a quest for a different dish leaves its count alone.
					if (pCsvData.Misson_Type == 3)
					{
						if(pCsvData.Misson_ID == CookCode )
						{
							// AddCurrent_Mission_Value changes the holder's stored count and
							// returns the new value, and that value is what gets sent. No target
							// check happens here; reaching Misson_Value is detected by
							// Checking_IngQuest_CurCount or by the periodic pass in Update.
							CurrentCount = m_Sage.AddCurrent_Mission_Value();
							PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(MissionMgr.ePlayerName_Sage,m_Sage.GetHaveQuestID(),CurrentCount);						
						}	
					}	
				}
			}	
		}	

		// Holders are checked independently, so one cooked dish can advance several holders'
		// quests in a single call.
		if (m_Thyme != null)
		{
			if (  m_Thyme.GetHaveQuestID() != 0){
				if (m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
				{	
					pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
					
					if (pCsvData.Misson_Type == 3)
					{
						if(pCsvData.Misson_ID == CookCode )
						{
							CurrentCount = m_Thyme.AddCurrent_Mission_Value();
							PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(MissionMgr.ePlayerName_Thyme,m_Thyme.GetHaveQuestID(),CurrentCount);						
						}	
					}	
				}
			}	
		}

		if (m_Chamo != null)
		{
			if (  m_Chamo.GetHaveQuestID() != 0){
				if (m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
				{	
					pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
					
					if (pCsvData.Misson_Type == 3)
					{
						if(pCsvData.Misson_ID == CookCode )
						{
							CurrentCount = m_Chamo.AddCurrent_Mission_Value();
							PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(MissionMgr.ePlayerName_Chamo,m_Chamo.GetHaveQuestID(),CurrentCount);						
						}	
					}	
				}
			}	
		}

		if (m_Darje != null)
		{
			if (  m_Darje.GetHaveQuestID() != 0){
				if (m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
				{	
					pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());
					
					if (pCsvData.Misson_Type == 3)
					{
						if(pCsvData.Misson_ID == CookCode )
						{
							CurrentCount = m_Darje.AddCurrent_Mission_Value();
							PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(MissionMgr.ePlayerName_Darje,m_Darje.GetHaveQuestID(),CurrentCount);						
						}	
					}	
				}
			}	
		}

		if (m_Mate != null)
		{
			if (  m_Mate.GetHaveQuestID() != 0){
				if (m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
				{	
					pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
					
					if (pCsvData.Misson_Type == 3)
					{
						if(pCsvData.Misson_ID == CookCode )
						{
							CurrentCount = m_Mate.AddCurrent_Mission_Value();
							PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(MissionMgr.ePlayerName_Mate,m_Mate.GetHaveQuestID(),CurrentCount);						
						}	
					}	
				}
			}	
		}			
	}
		/// <summary>
	/// 설정된 조건에 대한 카운팅을 체킹한다.
	/// </summary>
	/// <param name="byScenarioType">퀘스트를 가진 캐릭터</param>
	/// <param name="iQuestID">JSON에 해당하는 퀘스트 ID</param>
	/// <param name="sCurCount">설정된 조건에 대한 현재 인원</param>
	public static void Checking_IngQuest_CurCount(byte byScenarioType, int iQuestID, int sCurCount)
	{
		if(Util.IsLoging)
			Util.Log("Call Checking_IngQuest_CurCount : byScenarioType : " + byScenarioType + " / iQuestID : " + iQuestID +"/ sCurCount : " + sCurCount);			
		// Picks the holder by byScenarioType; a value that matches none of the cases does nothing.
		// Only the selected holder's stored count is compared with its target.
		switch(byScenarioType)
		{
		case MissionMgr.ePlayerName_Sage:
		if (m_Sage != null)
		{
			if (m_Sage.GetHaveQuestID() != 0){
				if (m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
				{	
					pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());	
					
					// Compares the holder's stored count with the row's target: with a target of
					// 5, a stored count of 5 or 6 sends the state packet, while 4 sends nothing.
					if (m_Sage.GetCurrent_Mission_Value() >= pCsvData.Misson_Value)
					{
						// The last argument is the holder's stored count, whereas the placement
						// and periodic checks send Misson_Value in that position.
						PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(MissionMgr.ePlayerName_Sage,m_Sage.GetHaveQuestID(),2,m_Sage.GetCurrent_Mission_Value());		
					}	
				}
			}	
		}			
		break;
		case MissionMgr.ePlayerName_Thyme:
		if (m_Thyme != null)
		{
			if (m_Thyme.GetHaveQuestID() != 0){
				if (m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
				{	
					pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());	
					
					if (m_Thyme.GetCurrent_Mission_Value() >= pCsvData.Misson_Value )
					{
						PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(MissionMgr.ePlayerName_Thyme,m_Thyme.GetHaveQuestID(),2,m_Thyme.GetCurrent_Mission_Value());		
					}	
				}
			}	
		}
			break;
		case MissionMgr.ePlayerName_Chamo:
		if (m_Chamo != null)
		{
			if (m_Chamo.GetHaveQuestID() != 0){
				if (m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
				{	
					pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());	
					
					if (m_Chamo.GetCurrent_Mission_Value() >= pCsvData.Misson_Value )
					{
						PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(MissionMgr.ePlayerName_Chamo,m_Chamo.GetHaveQuestID(),2,m_Chamo.GetCurrent_Mission_Value());	
					}	
				}
			}	
		}
			break;
		case MissionMgr.ePlayerName_Darje:
		if (m_Darje != null)
		{
			if (m_Darje.GetHaveQuestID() != 0){
				if (m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
				{	
					pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());	
					
					if (m_Darje.GetCurrent_Mission_Value() >= pCsvData.Misson_Value)
					{
						PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(MissionMgr.ePlayerName_Darje,m_Darje.GetHaveQuestID(),2,m_Darje.GetCurrent_Mission_Value());	
					}	
				}
			}
		}
		break;
		case MissionMgr.ePlayerName_Mate:
		if (m_Mate != null)
		{
			if (m_Mate.GetHaveQuestID() != 0){
				if (m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
				{	
					pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());	
					
					if (m_Mate.GetCurrent_Mission_Value() >= pCsvData.Misson_Value)
					{
						PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(MissionMgr.ePlayerName_Mate,m_Mate.GetHaveQuestID(),2,m_Mate.GetCurrent_Mission_Value());	
					}	
				}
			}	
		}	
		break;
		}
	}
	
	
	
		/// <summary>
	/// 플레이어의 레벨을 체킹후 퀘스트를 카운팅한다.
	/// </summary>
	public static void Checking_Level()
	{		
		// Level checks call the time-limited manager with type code 4 and 0 as the ID.
		TimeLimit_Constant_QuestMgr.CheckingMisson(4,0);
		
		if (m_Sage != null)
		{
			if (m_Sage.GetHaveQuestID() != 0){
				if (m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
				{	
					pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());	
					// Only quests whose mission type is eMissionType_Player_Level are tested, with
					// Misson_Value read as a minimum level.
					if (pCsvData.Misson_Type == MissionMgr.eMissionType_Player_Level)
					{
						// Compares the target with the player's own level from Global.m_MyInfo,
						// which is the same for every holder. A target of 10 completes at level 10
						// or above and sends nothing at level 9. No count packet is ever sent for
						// partial level progress.
						if (pCsvData.Misson_Value <= Global.m_MyInfo.GetLevel())
						{
							PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(MissionMgr.ePlayerName_Sage,m_Sage.GetHaveQuestID(),2,m_Sage.GetCurrent_Mission_Value());		
						}	
					}	
				}
			}	
		}	

		if (m_Thyme != null)
		{
			if (m_Thyme.GetHaveQuestID() != 0){
				if (m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
				{	
					pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());	
					if (pCsvData.Misson_Type == MissionMgr.eMissionType_Player_Level)
					{
						if (pCsvData.Misson_Value <= Global.m_MyInfo.GetLevel())
						{
							PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(MissionMgr.ePlayerName_Thyme,m_Thyme.GetHaveQuestID(),2,m_Thyme.GetCurrent_Mission_Value());		
						}	
					}		
				}
			}	
		}

		if (m_Chamo != null)
		{
			if (m_Chamo.GetHaveQuestID() != 0){
				if (m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
				{	
					pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());	
					if (pCsvData.Misson_Type == MissionMgr.eMissionType_Player_Level)
					{
						if (pCsvData.Misson_Value <= Global.m_MyInfo.GetLevel())
						{
							PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(MissionMgr.ePlayerName_Chamo,m_Chamo.GetHaveQuestID(),2,m_Chamo.GetCurrent_Mission_Value());		
						}	
					}	
				}
			}	
		}

		if (m_Darje != null)
		{
			if (m_Darje.GetHaveQuestID() != 0){
				if (m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
				{	
					pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());	
					if (pCsvData.Misson_Type == MissionMgr.eMissionType_Player_Level)
					{
						if (pCsvData.Misson_Value <= Global.m_MyInfo.GetLevel())
						{
							PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(MissionMgr.ePlayerName_Darje,m_Darje.GetHaveQuestID(),2,m_Darje.GetCurrent_Mission_Value());		
						}	
					}		
				}
			}	
		}

		if (m_Mate != null)
		{
			if (m_Mate.GetHaveQuestID() != 0){
				if (m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
				{	
					pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());	
					if (pCsvData.Misson_Type == MissionMgr.eMissionType_Player_Level)
					{
						if (pCsvData.Misson_Value <= Global.m_MyInfo.GetLevel())
						{
							PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(MissionMgr.ePlayerName_Mate,m_Mate.GetHaveQuestID(),2,m_Mate.GetCurrent_Mission_Value());		
						}	
					}		
				}
			}	
		}
	}
			/// <summary>
	/// 아이템을 배치하고 난 후 퀘스트 체킹을 진행한다.
	/// </summary>
	/// <param name="ObjectID">변경된 아이템의 객체ID</param>
	public static void Checking_Object_Placement(int ObjectID)
	{
			
		// The time-limited check runs first, with the item-count type and the placed object's ID.
		TimeLimit_Constant_QuestMgr.CheckingMisson(MissionMgr.eMissionType_Item_Count,ObjectID);
		// Scratch list of item keys; the -1 fill marks unused slots so the summing loops below can
		// skip them.
		int []tempArr = new int[100];
		for (int i=0;i<100;i++)
		{
			tempArr[i] = -1;
		}
		// ConterCount is the next free slot in tempArr, and nFindItemCount is the running total.
		// Both are reset before each later holder's cooking-item branch, while Sage's block relies
		// on their starting value of zero.
		int ConterCount = 0;
		int nFindItemCount = 0;
	
		if (m_Sage != null)
		{
			if (m_Sage.GetHaveQuestID() != 0){
				if (m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
				{	
					pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());
					
					if (pCsvData.Misson_Type == MissionMgr.eMissionType_Item_Count)
					{
						// Looks up the mission ID in the item attribute table to choose between
						// counting a whole category and counting one item.
						D_item_i_attribute._Data pCsvItemData = csvLoader.m_item_i_attribute.GetData(pCsvData.Misson_ID);
						// When the target item is a cooking item, progress is the total placed
						// across every item whose DB_Type is eBuilding_Cooking_Item, not just the
						// named one.
						if (pCsvItemData.DB_Type == MissionMgr.eBuilding_Cooking_Item)
						{
							// Collects the key of each cooking item in the table into tempArr, in
							// the table's enumeration order.
							foreach (KeyValuePair<int, D_item_i_attribute._Data> pair in csvLoader.m_item_i_attribute.m_mapStr)
						    {	   
								if (pair.Value.DB_Type == MissionMgr.eBuilding_Cooking_Item)
								{
									tempArr[ConterCount++] = pair.Key;
								}
						    }	
							
							// Sums BuildingMgr.GetCountOf over the collected keys; three cooking
							// items placed 2, 1 and 0 times give a total of 3.
							for (int i=0;i<100;i++)
							{
								if (tempArr[i] !=  -1)
								{
									nFindItemCount += BuildingMgr.GetCountOf(tempArr[i]);
								}
							}			
							
							// With a target of 5, a total of 5 or more sends the state packet
							// carrying Misson_Value, while a total of 3 sends 3 as the current
							// count.
							if (nFindItemCount >= pCsvData.Misson_Value)
							{
								PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(MissionMgr.ePlayerName_Sage,m_Sage.GetHaveQuestID(),2,pCsvData.Misson_Value);		
							}
							else
							{
								// The count packet is sent only when the total differs from the
								// stored count, so a placement that leaves the total unchanged
								// sends nothing.
								if (m_Sage.GetCurrent_Mission_Value() != nFindItemCount)
								{
									PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(MissionMgr.ePlayerName_Sage,m_Sage.GetHaveQuestID(),nFindItemCount);	
								}
							}
						
						}
						else
						{
							// A target that is not a cooking item counts only that exact item. The
							// total is assigned rather than added, so earlier sums do not carry
							// over.
							nFindItemCount = BuildingMgr.GetCountOf(pCsvData.Misson_ID);
							
							if (nFindItemCount >= pCsvData.Misson_Value)
							{
								PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(MissionMgr.ePlayerName_Sage,m_Sage.GetHaveQuestID(),2,pCsvData.Misson_Value);		
							}
							else
							{
								if (m_Sage.GetCurrent_Mission_Value() != nFindItemCount)
								{
									PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(MissionMgr.ePlayerName_Sage,m_Sage.GetHaveQuestID(),nFindItemCount);	
								}
							}
						}
						
					}	
				}
			}	
		}	

		// The Thyme, Chamo, Darje and Mate blocks repeat Sage's logic, each with its own holder
		// and player-name constant.
		if (m_Thyme != null)
		{
			if (  m_Thyme.GetHaveQuestID() != 0){
				if (m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
				{	
					pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
					
					if (pCsvData.Misson_Type == MissionMgr.eMissionType_Item_Count)
					{
						D_item_i_attribute._Data pCsvItemData = csvLoader.m_item_i_attribute.GetData(pCsvData.Misson_ID);
						
						if (pCsvItemData.DB_Type == MissionMgr.eBuilding_Cooking_Item)
						{
							// Resets the slot index and the total so Sage's sum is not added into
							// this holder's total. tempArr keeps its earlier entries and is
							// overwritten from slot 0.
							ConterCount = 0;
							nFindItemCount = 0;
							foreach (KeyValuePair<int, D_item_i_attribute._Data> pair in csvLoader.m_item_i_attribute.m_mapStr)
						    {	   
								if (pair.Value.DB_Type == MissionMgr.eBuilding_Cooking_Item)
								{	
									tempArr[ConterCount++] = pair.Key;
								}
						    }	
							for (int i=0;i<100;i++)
							{
								if (tempArr[i] !=  -1)
								{
									nFindItemCount += BuildingMgr.GetCountOf(tempArr[i]);
								}
							}			
							
							if (nFindItemCount >= pCsvData.Misson_Value)
							{
								PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(MissionMgr.ePlayerName_Thyme,m_Thyme.GetHaveQuestID(),2,pCsvData.Misson_Value);		
							}
							else
							{
								if (m_Thyme.GetCurrent_Mission_Value() != nFindItemCount)
								{
									PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(MissionMgr.ePlayerName_Thyme,m_Thyme.GetHaveQuestID(),nFindItemCount);	
								}
							}
						
						}
						else
						{
							nFindItemCount = BuildingMgr.GetCountOf(pCsvData.Misson_ID);
							
							if (nFindItemCount >= pCsvData.Misson_Value)
							{
								PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(MissionMgr.ePlayerName_Thyme,m_Thyme.GetHaveQuestID(),2,pCsvData.Misson_Value);		
							}
							else
							{
								if (m_Thyme.GetCurrent_Mission_Value() != nFindItemCount)
								{
									PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(MissionMgr.ePlayerName_Thyme,m_Thyme.GetHaveQuestID(),nFindItemCount);	
								}
							}
						}
						
					}	
				}
			}	
		}

		if (m_Chamo != null)
		{
			if (m_Chamo.GetHaveQuestID() != 0){
				if (m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
				{	
					pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
					
					if (pCsvData.Misson_Type == MissionMgr.eMissionType_Item_Count)
					{
						D_item_i_attribute._Data pCsvItemData = csvLoader.m_item_i_attribute.GetData(pCsvData.Misson_ID);
						
						if (pCsvItemData.DB_Type == MissionMgr.eBuilding_Cooking_Item)
						{					
							ConterCount = 0;
							nFindItemCount = 0;
							foreach (KeyValuePair<int, D_item_i_attribute._Data> pair in csvLoader.m_item_i_attribute.m_mapStr)
						    {	   
								if (pair.Value.DB_Type == MissionMgr.eBuilding_Cooking_Item)
								{
									tempArr[ConterCount++] = pair.Key;
								}
						    }	
							for (int i=0;i<100;i++)
							{
								if (tempArr[i] !=  -1)
								{
									nFindItemCount += BuildingMgr.GetCountOf(tempArr[i]);
								}
							}			
							
							if (nFindItemCount >= pCsvData.Misson_Value)
							{
								PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(MissionMgr.ePlayerName_Chamo,m_Chamo.GetHaveQuestID(),2,pCsvData.Misson_Value);		
							}
							else
							{
								if (m_Chamo.GetCurrent_Mission_Value() != nFindItemCount)
								{
									PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(MissionMgr.ePlayerName_Chamo,m_Chamo.GetHaveQuestID(),nFindItemCount);	
								}
							}
						
						}
						else
						{
							nFindItemCount = BuildingMgr.GetCountOf(pCsvData.Misson_ID);
							
							if (nFindItemCount >= pCsvData.Misson_Value)
							{
								PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(MissionMgr.ePlayerName_Chamo,m_Chamo.GetHaveQuestID(),2,pCsvData.Misson_Value);		
							}
							else
							{
								if (m_Chamo.GetCurrent_Mission_Value() != nFindItemCount)
								{
									PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(MissionMgr.ePlayerName_Chamo,m_Chamo.GetHaveQuestID(),nFindItemCount);	
								}
							}
						}
						
					}	
				}
			}	
		}

		if (m_Darje != null)
		{
			if (  m_Darje.GetHaveQuestID() != 0){
				if (m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
				{	
					pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());
					
					if (pCsvData.Misson_Type == MissionMgr.eMissionType_Item_Count)
					{
						D_item_i_attribute._Data pCsvItemData = csvLoader.m_item_i_attribute.GetData(pCsvData.Misson_ID);
						
						if (pCsvItemData.DB_Type == MissionMgr.eBuilding_Cooking_Item)
						{				
							ConterCount = 0;
							nFindItemCount = 0;
							foreach (KeyValuePair<int, D_item_i_attribute._Data> pair in csvLoader.m_item_i_attribute.m_mapStr)
						    {	   
								if (pair.Value.DB_Type == MissionMgr.eBuilding_Cooking_Item)
								{
									tempArr[ConterCount++] = pair.Key;
								}
						    }	
							for (int i=0;i<100;i++)
							{
								if (tempArr[i] !=  -1)
								{
									nFindItemCount += BuildingMgr.GetCountOf(tempArr[i]);
								}
							}			
							
							if (nFindItemCount >= pCsvData.Misson_Value)
							{
								PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(MissionMgr.ePlayerName_Darje,m_Darje.GetHaveQuestID(),2,pCsvData.Misson_Value);		
							}
							else
							{
								if (m_Darje.GetCurrent_Mission_Value() != nFindItemCount)
								{
									PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(MissionMgr.ePlayerName_Darje,m_Darje.GetHaveQuestID(),nFindItemCount);	
								}
							}
						
						}
						else
						{
							nFindItemCount = BuildingMgr.GetCountOf(pCsvData.Misson_ID);
							
							if (nFindItemCount >= pCsvData.Misson_Value)
							{
								PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(MissionMgr.ePlayerName_Darje,m_Darje.GetHaveQuestID(),2,pCsvData.Misson_Value);		
							}
							else
							{
								if (m_Darje.GetCurrent_Mission_Value() != nFindItemCount)
								{
									PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(MissionMgr.ePlayerName_Darje,m_Darje.GetHaveQuestID(),nFindItemCount);	
								}
							}
						}					
					}	
				}
			}	
		}	

		if (m_Mate != null)
		{
			if (m_Mate.GetHaveQuestID() != 0){
				if (m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
				{	
					pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
					
					if (pCsvData.Misson_Type == MissionMgr.eMissionType_Item_Count)
					{
						D_item_i_attribute._Data pCsvItemData = csvLoader.m_item_i_attribute.GetData(pCsvData.Misson_ID);
						
						if (pCsvItemData.DB_Type == MissionMgr.eBuilding_Cooking_Item)
						{				
							ConterCount = 0;
							nFindItemCount = 0;
							foreach (KeyValuePair<int, D_item_i_attribute._Data> pair in csvLoader.m_item_i_attribute.m_mapStr)
						    {	   
								if (pair.Value.DB_Type == MissionMgr.eBuilding_Cooking_Item)
								{
									tempArr[ConterCount++] = pair.Key;
								}
						    }	
							for (int i=0;i<100;i++)
							{
								if (tempArr[i] !=  -1)
								{
									nFindItemCount += BuildingMgr.GetCountOf(tempArr[i]);
								}
							}			
							
							if (nFindItemCount >= pCsvData.Misson_Value)
							{
								PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(MissionMgr.ePlayerName_Mate,m_Mate.GetHaveQuestID(),2,pCsvData.Misson_Value);		
							}
							else
							{
								if (m_Mate.GetCurrent_Mission_Value() != nFindItemCount)
								{
									PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(MissionMgr.ePlayerName_Mate,m_Mate.GetHaveQuestID(),nFindItemCount);	
								}
							}						
						}
						else
						{
							nFindItemCount = BuildingMgr.GetCountOf(pCsvData.Misson_ID);
							
							if (nFindItemCount >= pCsvData.Misson_Value)
							{
								PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(MissionMgr.ePlayerName_Mate,m_Mate.GetHaveQuestID(),2,pCsvData.Misson_Value);		
							}
							else
							{
								if (m_Mate.GetCurrent_Mission_Value() != nFindItemCount)
								{
									PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(MissionMgr.ePlayerName_Mate,m_Mate.GetHaveQuestID(),nFindItemCount);	
								}
							}
						}
					}	
				}
			}	
		}	
		
	
	}
		/// <summary>
		/// Returns the placed count of the mission item for an item-count quest, and 0 for any
		/// other mission type. It declares its own pCsvData and pCsv locals, so calling it leaves
		/// the shared pCsvData used by the other methods untouched. Unlike
		/// Checking_Object_Placement, it counts only the exact mission item and never adds up the
		/// cooking-item category.
		/// </summary>
		public static int GetCheckCurrent_Misson_Value(int QuestID)
	{
		D_quest_attribute._Data pCsvData;
		D_quest_attribute pCsv = csvLoader.m_quest_attribute;

		pCsvData = pCsv.GetData(QuestID);	
	
		
		if (pCsvData.Misson_Type == MissionMgr.eMissionType_Item_Count)
		{
			return BuildingMgr.GetCountOf(pCsvData.Misson_ID);
		}
		
		return 0;
	}
	
	#endregion Checking
	
	
	
	

	/// <summary>
	/// Polled driver for quest checks. It does nothing until m_Init is set, while the player is
	/// outside their own house, or while IsCheking is false. Both counters grow by 1 on each call
	/// that passes those guards, so the thresholds of 20 and 1800 count calls, not elapsed time.
	/// </summary>
	public static void Update()
	{		
		
		if (!m_Init) return;
		
		if (!Global.Get_IsMyHouse())
			return;
		
		if (!IsCheking)
			return;
		
		m_deltaTime += 1f;		
		m_deltaCheckingTime += 1f;
		
		if (m_deltaTime >= 20f)
		{
			// A zero m_TotalCurrentTime means no baseline yet, so the baseline is set from server
			// time plus elapsed ticks and start quests are checked at once.
			if (m_TotalCurrentTime == 0)
			{
				m_TotalCurrentTime = Global.GetServerTime()+(long)Global.GetElpasedTick();					
				CheckStartQuest();
			}
			else
			{
				m_TempTotalCurrentTime = Global.GetServerTime()+(long)Global.GetElpasedTick();			
				
				// Later start checks need the combined time to have moved at least 5 units since
				// the baseline. With a baseline of 1000, a reading of 1003 keeps the baseline and
				// skips the check, and a later reading of 1006 becomes the new baseline and runs
				// CheckStartQuest.
				if (m_TempTotalCurrentTime - m_TotalCurrentTime >= 5)
				{
						m_TotalCurrentTime = m_TempTotalCurrentTime;
						CheckStartQuest();	
				}
			}
			// Resets on every 20th counted call, whether or not a start check ran.
			m_deltaTime = 0;
		}
		// In-progress and ending quests are checked on every call that passes the guards,
		// independent of both counters.
		CheckIngQuest();
		CheckEndQuest();
		// About every 1800th call, if IsProcessCheckingCount() allows it, each holder's quest is
		// checked again.
		if (m_deltaCheckingTime >= 1800f)
		{
			m_deltaCheckingTime = 0;
			if (IsProcessCheckingCount())
			{
				if (m_Sage.GetHaveQuestID() != 0)
				{
					// Loads the row before the state test because both branches use it: the
					// progress branch reads the target and the end branch reads Char_ID.
					pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());
					if (m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
					{
						// A count at or above the target sends the state packet again, with value
						// 2 and Misson_Value.
						if (m_Sage.GetCurrent_Mission_Value() >= pCsvData.Misson_Value)
						{
							PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(MissionMgr.ePlayerName_Sage,m_Sage.GetHaveQuestID(),2,pCsvData.Misson_Value);		
						}
					}
					else if (m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_End_State)
					{
						// For an ended quest, the steps run in order: EndGuideSetting_14, then
						// GuestMgr.ChangeQuest for the row's Char_ID, then the holder's state is
						// set back to progress, and finally the quest ID is added through
						// AddEndList.
						EndGuideSetting_14(m_Sage.GetHaveQuestID());
						if (Global.Get_IsMyHouse())
							GuestMgr.ChangeQuest(pCsvData.Char_ID, QuestData.HaveQuestState.HaveQuest_End_State);
							
						m_Sage.SetHaveQuestState(QuestData.HaveQuestState.HaveQuest_Progress_State);
						
						AddEndList(m_Sage.GetHaveQuestID());
					}
				}
				// Thyme, Chamo, Darje and Mate go through the same progress and end steps, in that
				// order.
				if (m_Thyme.GetHaveQuestID() != 0)
				{
					pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
					if (m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
					{
						if (m_Thyme.GetCurrent_Mission_Value() >= pCsvData.Misson_Value)
						{
							PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(MissionMgr.ePlayerName_Thyme,m_Thyme.GetHaveQuestID(),2,pCsvData.Misson_Value);		
						}
					}
					else if (m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_End_State)
					{
						EndGuideSetting_14(m_Thyme.GetHaveQuestID());
						if (Global.Get_IsMyHouse())
							GuestMgr.ChangeQuest(pCsvData.Char_ID, QuestData.HaveQuestState.HaveQuest_End_State);
						
						m_Thyme.SetHaveQuestState(QuestData.HaveQuestState.HaveQuest_Progress_State);
						
						AddEndList(m_Thyme.GetHaveQuestID());
					}
				}
				if (m_Chamo.GetHaveQuestID() != 0)
				{
					pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
					if (m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
					{
						if (m_Chamo.GetCurrent_Mission_Value() >= pCsvData.Misson_Value)
						{
							PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(MissionMgr.ePlayerName_Chamo,m_Chamo.GetHaveQuestID(),2,pCsvData.Misson_Value);
						}			
					}
					else if (m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_End_State)
					{
						EndGuideSetting_14(m_Chamo.GetHaveQuestID());
						if (Global.Get_IsMyHouse())
							GuestMgr.ChangeQuest(pCsvData.Char_ID, QuestData.HaveQuestState.HaveQuest_End_State);
						
						m_Chamo.SetHaveQuestState(QuestData.HaveQuestState.HaveQuest_Progress_State);
						
						AddEndList(m_Chamo.GetHaveQuestID());
					}
				}
				if (m_Darje.GetHaveQuestID() != 0)
				{
					pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());
					if (m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
					{					
						if (m_Darje.GetCurrent_Mission_Value() >= pCsvData.Misson_Value)
						{
							PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(MissionMgr.ePlayerName_Darje,m_Darje.GetHaveQuestID(),2,pCsvData.Misson_Value);		
						}	
					}
					else if (m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_End_State)
					{
						EndGuideSetting_14(m_Darje.GetHaveQuestID());
						if (Global.Get_IsMyHouse())
							GuestMgr.ChangeQuest(pCsvData.Char_ID, QuestData.HaveQuestState.HaveQuest_End_State);
						
						m_Darje.SetHaveQuestState(QuestData.HaveQuestState.HaveQuest_Progress_State);
						
						AddEndList(m_Darje.GetHaveQuestID());
					}
				}
				if (m_Mate.GetHaveQuestID() != 0)
				{
					pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
					if (m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
					{
						if (m_Mate.GetCurrent_Mission_Value() >= pCsvData.Misson_Value)
						{
							PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(MissionMgr.ePlayerName_Mate,m_Mate.GetHaveQuestID(),2,pCsvData.Misson_Value);		
						}	
					}
					else if (m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_End_State)
					{
						EndGuideSetting_14(m_Mate.GetHaveQuestID());
						if (Global.Get_IsMyHouse())
							GuestMgr.ChangeQuest(pCsvData.Char_ID, QuestData.HaveQuestState.HaveQuest_End_State);
						
						m_Mate.SetHaveQuestState(QuestData.HaveQuestState.HaveQuest_Progress_State);
						
						AddEndList(m_Mate.GetHaveQuestID());
					}
				}
			}
		}
	}
}

/// <summary>
/// Holds one quest ID, which is 0 until it is set.
/// </summary>
public class SocialQuestEndList
{
	public int m_QuestID = 0;	
}
