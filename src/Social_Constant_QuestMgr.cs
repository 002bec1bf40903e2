/*
 * Runs a level-gated social quest as a static manager whose state is all static fields. Init
 * resets the manager flags and calls CheckingLevel, which asks the server for social quest data
 * once the player's level reaches m_StartLevel. MakeSocial_Limit_Quest picks a random main quest
 * from the CSV tables, then builds up to three distinct sub quests whose point total fits the main
 * quest's point range, and sends the choice to the server. SetQuestID stores each slot's ID, state
 * and count. Update only advances a counter while the manager is initialized and the player is in
 * their own house.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Social_Constant_QuestMgr
{
    public enum SocailLimit_Constant_State : int
    {
        Not_Active_TimeLimit_Constant_State,
        Ing_TimeLimit_Constant_State,
        NotComplet_TimeLimit_Constant_State,
        Complet_TimeLimit_Constant_State,
        Timeover_TimeLimit_Constant_State,
        None_TimeLimit_Constant_State
    }

    /// <summary>
    /// Manager phases. CheckingLevel returns at once for NotOperatorMgr_State, and Init resets the
    /// phase to NotSettingMgr_State.
    /// </summary>
    public enum SocailLimit_Constant_Mgr_State : int
    {
        NotSettingMgr_State,
        SettingMgr_State,
        StartMgr_State,
        NotOperatorMgr_State
    }

    public static void Init()
    {
        if (Util.IsLoging)
        {
            Util.Log("Social_Constant_QuestMgr() Init");
        }
        if (!Social_Constant_QuestMgr.m_Init)
        {
            // Update returns early until this flag is set, so Init must run before Update does
            // anything.
            Social_Constant_QuestMgr.m_Init = true;
        }
        // Resetting the phase here lets the following CheckingLevel call run even if the manager
        // was earlier marked NotOperatorMgr_State.
        Social_Constant_QuestMgr.m_MgrState = Social_Constant_QuestMgr.SocailLimit_Constant_Mgr_State.NotSettingMgr_State;
        Social_Constant_QuestMgr.m_IsEndQuest = false;

        CheckingLevel();    
    }

    public static void CheckingLevel()
    {
        if (Social_Constant_QuestMgr.m_MgrState == Social_Constant_QuestMgr.SocailLimit_Constant_Mgr_State.NotOperatorMgr_State)
        {
            return;
        }

        // m_IsStart is set after the first send and is not cleared by Init, so the load request
        // goes out only the first time the level check passes.
        if (Social_Constant_QuestMgr.m_IsStart == false)
        {
            if(Global.m_MyInfo.GetLevel() >= Social_Constant_QuestMgr.m_StartLevel)
            {
                PacketSendMgr.Send_PK_CM_LOAD_SOCIAL_QUEST();

                Social_Constant_QuestMgr.m_IsStart = true;
            }
        }
    }

    public static void MakeSocial_Limit_Quest()
    {
        //Make MainQuest
        if (Util.IsLoging)
        {
            Util.Log("MakeSocial_Limit_Quest");
        }
        // The integer overload of Random.Range excludes its maximum, so the index runs from 0 to
        // Count - 1.
        int index = UnityEngine.Random.Range(0, csvLoader.m_Social_Limit_Quest_attribute.m_mapStr.Count);
        m_Social_Limit_quest_attribute = csvLoader.m_Social_Limit_Quest_attribute.GetDataIndex(index);

        Util.Log("MainQuestID : " + m_Social_Limit_quest_attribute.m_ID);

        List<int> Social_Limit_Quest_list = new List<int>();
        List<int> Selected_Social_Limit_Quest_list = new List<int>();

        int Social_Limit_Quest_list_count = csvLoader.m_Social_Limit_Quest_list_attribute.m_mapStr.Count;

        Util.Log("Social_Limit_Quest_list_count : " + Social_Limit_Quest_list_count);

        //Add Social_Limit_Quest_list
        for (int i = 0; i < Social_Limit_Quest_list_count; i++)
        {
            // Only sub quests whose start level is at or below the player's level are candidates;
            // for example, a level 5 player skips any row with m_Start_Lv 6.
            if (csvLoader.m_Social_Limit_Quest_list_attribute.GetDataIndex(i).m_Start_Lv <= Global.m_MyInfo.GetLevel())
            {
                Social_Limit_Quest_list.Add(csvLoader.m_Social_Limit_Quest_list_attribute.GetDataIndex(i).m_ID);
            }
        }

        Social_Constant_QuestMgr.m_SubCount = 0;

        //Make SubQuestID
        int SumSpCount = 0;

        Util.Log("Make SubQuestID");
        
        // At most 100 draws. Candidates are drawn with repetition, and a draw rejected as a
        // duplicate still uses up an attempt.
        for (int i = 0; i < 100; i++)
        {
            int SubIndex = UnityEngine.Random.Range(0, Social_Limit_Quest_list.Count);

            Util.Log("SubIndex : " + SubIndex);
                        
            int Temp_SpCount = 0;
         
            Temp_SpCount = csvLoader.m_Social_Limit_Quest_list_attribute.GetData(Social_Limit_Quest_list[SubIndex]).m_Point;
                                    
            Util.Log("Social_Limit_quest_List[SubIndex] : " + Social_Limit_Quest_list[SubIndex]);
            Util.Log("Temp_SpCount : " + Temp_SpCount);
            Util.Log("SumSpCount : " + SumSpCount);
            Util.Log("m_Social_Limit_quest_attribute.m_Start_Point : " + m_Social_Limit_quest_attribute.m_Start_Point);
            Util.Log("m_Social_Limit_quest_attribute.m_End_Point : " + m_Social_Limit_quest_attribute.m_End_Point);
            
            // A candidate is taken only if the new total stays strictly below m_End_Point. With an
            // end point of 10, a total of 6 and a candidate worth 4, the sum is 10, so the
            // candidate goes to the else branch.
            if (SumSpCount + Temp_SpCount < m_Social_Limit_quest_attribute.m_End_Point)
            {
                //Sp Max Not Over.
                
                if (UnityEngine.Random.Range(0, 3) == 1)
                {
                    // Range(0, 3) returns 0, 1 or 2, so this branch has a one-in-three chance of
                    // stopping early.
                    Util.Log("Checking / Count : " + Selected_Social_Limit_Quest_list.Count);
                    //1/3 Esc
                    if (Selected_Social_Limit_Quest_list.Count != 0)
                    {
                        // An early stop needs at least one selected sub quest and a total already
                        // at m_Start_Point. Otherwise the draw goes on to the duplicate check.
                        if (SumSpCount >= m_Social_Limit_quest_attribute.m_Start_Point)
                        {
                            Util.Log("Esc");
                            break;
                        }
                        else
                        {
                            //Not Esc
                            Util.Log("Continue");
                        }
                    }
                }
                
                Util.Log("Sp Max Not Over");

                // isCheck marks a candidate that is already selected; such a draw adds nothing.
                bool isCheck = false;

                //Check Same Item
                for (int j = 0; j < Selected_Social_Limit_Quest_list.Count; j++)
                {
                    if (Selected_Social_Limit_Quest_list[j] == Social_Limit_Quest_list[SubIndex])
                    {
                        isCheck = true;
                        Util.Log("Same Item");
                    }
                }

                if (isCheck)
                {
                    //Same
                }
                else
                {
                    // With start 5 and end 12, picks worth 3, 4 and 2 give totals of 7 and then 9.
                    // At three picks 9 >= 5, so the loop breaks.
                    SumSpCount += Temp_SpCount;

                    Util.Log("SumSpCount : " + SumSpCount);

                    Selected_Social_Limit_Quest_list.Add(Social_Limit_Quest_list[SubIndex]);
                    Util.Log("Add Sub Item : " + Social_Limit_Quest_list[SubIndex]);

                    if (Selected_Social_Limit_Quest_list.Count == 3)//Sub Quest Count Max = 3
                    {
                        //Checking
                        if (SumSpCount >= m_Social_Limit_quest_attribute.m_Start_Point)
                        {
                            //Esc
                            Util.Log("Count Full");
                            break;
                        }
                        else
                        {
                            // Three picks that still fall short of m_Start_Point reset the sum,
                            // both lists and the main quest, and selection restarts with whatever
                            // attempts remain.
                            Util.Log("Fail Reset");
                            //Reset
                            SumSpCount = 0;

                            Selected_Social_Limit_Quest_list.Clear();
                            Social_Limit_Quest_list.Clear();

                            // After a reset the main quest is no longer random. It becomes the
                            // table's first row, whose point range bounds the rest of the draws.
                            m_Social_Limit_quest_attribute = csvLoader.m_Social_Limit_Quest_attribute.GetDataIndex(0);

                            int list_count = csvLoader.m_Social_Limit_Quest_list_attribute.m_mapStr.Count;

                            for (int k = 0; k < list_count; k++)
                            {
                                if (csvLoader.m_Social_Limit_Quest_list_attribute.GetDataIndex(k).m_Start_Lv <= Global.m_MyInfo.GetLevel())
                                {
                                    Social_Limit_Quest_list.Add(csvLoader.m_Social_Limit_Quest_list_attribute.GetDataIndex(k).m_ID);

                                    Util.Log("csvLoader.m_Social_Limit_Quest_list_attribute.GetDataIndex(i).m_ID : " + csvLoader.m_Social_Limit_Quest_list_attribute.GetDataIndex(k).m_ID);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // An oversized candidate is skipped while nothing is selected. Once anything is
                // selected, the loop stops with the current picks even if their total is below
                // m_Start_Point.
                if (SumSpCount == 0)
                {
                    Util.Log("Sp Max Over");
                }
                else
                {
                    Util.Log("End");
                    break;
                }
            }
        }

        // These locals hide the static fields of the same names. The statics are left unchanged
        // here and are filled through SetQuestID. Slots that are not filled stay 0.
        int m_SubQuestID_1 = 0;
        int m_SubQuestID_2 = 0;
        int m_SubQuestID_3 = 0;

        for (int i = 0; i < Selected_Social_Limit_Quest_list.Count; i++)
        {
            if (i == 0)
            {
                m_SubQuestID_1 = Selected_Social_Limit_Quest_list[i];
            }
            else if (i == 1)
            {
                m_SubQuestID_2 = Selected_Social_Limit_Quest_list[i];
            }
            else if (i == 2)
            {
                m_SubQuestID_3 = Selected_Social_Limit_Quest_list[i];
            }
        }

        Util.Log("MainQuest : " + m_Social_Limit_quest_attribute.m_ID);
        Util.Log("SubQuest : " + m_SubQuestID_1);
        Util.Log("SubQuest : " + m_SubQuestID_2);
        Util.Log("SubQuest : " + m_SubQuestID_3);
       
        // Sends the player's social quest key, the sex value cast to byte, the main quest ID and
        // the three sub quest IDs, with 0 for any unused slot.
        PacketSendMgr.Send_PK_MC_GET_NEW_SOCIAL_QUEST(Global.m_MyInfo.SocialQuestKey, (byte)Global.m_MyInfo.SocialQuestSex, m_Social_Limit_quest_attribute.m_ID, m_SubQuestID_1, m_SubQuestID_2, m_SubQuestID_3);
    }

    public static void SetQuestID(byte Index, int QuestID, byte State, int Count)
    {
        // Slot 0 is the main quest and ignores Count. Slots 1 to 3 are the sub quests. Any other
        // Index value changes nothing.
        switch (Index)
        {
            case 0:
                m_MainQuestID = QuestID;
                m_MainQuestState = State;
                break;

            case 1:
                m_SubQuestID_1 = QuestID;
                m_SubQuestState_1 = State;
                m_SubQuestCount_1 = Count;
                break;

            case 2:
                m_SubQuestID_2 = QuestID;
                m_SubQuestState_2 = State;
                m_SubQuestCount_2 = Count;
                break;

            case 3:
                m_SubQuestID_3 = QuestID;
                m_SubQuestState_3 = State;
                m_SubQuestCount_3 = Count;
                break;
        }
    }

    public static void MakeChar()
    {
        Util.Log("++++++++++SocailLimit_Constant_State::MakeChar()");
    }

    public static void Update()
    {
        if (Social_Constant_QuestMgr.m_Init == false)
        {
            return;
        }

        if (Global.Get_IsMyHouse() == false)
        {
            return;
        }

        // The counter grows by 1 per call, not by frame time, and wraps to 0 when it reaches 10,
        // that is, on every tenth call.
        Social_Constant_QuestMgr.m_deltaTime+=1f;
        if (Social_Constant_QuestMgr.m_deltaTime >= 10f)
        {
            Social_Constant_QuestMgr.m_deltaTime = 0f;
        }
    }

    public static SocailLimit_Constant_Mgr_State m_MgrState;

    private static bool m_Init = false;
    
    private static float m_deltaTime = 0f;
   
    private static bool m_IsStart = false;

    /// <summary>
    /// Player level at which CheckingLevel sends the load request.
    /// </summary>
    private static int m_StartLevel = 200;

    /// <summary>
    /// Main quest row chosen by MakeSocial_Limit_Quest. Its m_Start_Point and m_End_Point bound the
    /// total points of the sub quests.
    /// </summary>
    private static D_social_limit_quest_attribute._Data m_Social_Limit_quest_attribute = null;
    public static bool m_IsEndQuest = false;


    //Send MainQuestID
    public static int m_MainQuestID = 0;
    /// <summary>
    /// MakeSocial_Limit_Quest resets this to 0 before choosing sub quests.
    /// </summary>
    public static byte m_SubCount = 0;

    public static int m_SubQuestID_1 = 0;
    public static int m_SubQuestID_2 = 0;
    public static int m_SubQuestID_3 = 0;

    public static int m_SubQuestCount_1 = 0;
    public static int m_SubQuestCount_2 = 0;
    public static int m_SubQuestCount_3 = 0;

    /// <summary>
    /// Raw state bytes stored by SetQuestID for the main quest and the three sub quest slots.
    /// </summary>
    public static byte m_MainQuestState = 0;    
    public static byte m_SubQuestState_1 = 0;
    public static byte m_SubQuestState_2 = 0;
    public static byte m_SubQuestState_3 = 0;

   
    public static List<TimeLimitQuestEndList> m_EndList = new List<TimeLimitQuestEndList>();
}

/// <summary>
/// Holds a single quest ID as an entry of m_EndList.
/// </summary>
public class TimeLimitQuestEndList
{
    public int m_QuestID;
}
