/*
 * Advances the progress counter of the quest each of the five player characters carries when the
 * game reports a purchase, harvest, fast build, fast interior or fast cook, cash co-op,
 * functionality start or object move. Every check first passes its mission type and code to
 * TimeLimit_Constant_QuestMgr.CheckingMisson. It then walks m_Sage, m_Thyme, m_Chamo, m_Darje and
 * m_Mate in that fixed order. A holder advances when it exists, has a nonzero quest ID in the
 * progress state, and its pCsv row matches the mission type and, except for co-op, the code.
 * AddCurrent_Mission_Value then runs and the returned count is sent with that holder's player
 * type. The shared fields pCsvData and CurrentCount are overwritten per holder, so after a call
 * they hold the last processed holder's row and count, and Checking_Object_Move only chooses which
 * move check runs.
 */
using UnityEngine;

public static partial class QuestMgr
{
    /// <summary>
    /// 퀘스트에 해당하는 인테리어재료가 있는지 검사한다.
    /// </summary>
    /// <param name="ItemCode"></param>
    public static void Checking_Object_Fast_Interior(int ItemCode)
    {
        // 타임리밋 퀘스트인 경우이므로, 먼저 해준다.
        TimeLimit_Constant_QuestMgr.CheckingMisson((int)D_quest.misson_type._20_FAST_INTERIOR, ItemCode);

        // A null holder is skipped outright, so a character that is not present neither receives
        // progress nor causes a packet, and the remaining holders below are still checked on their
        // own.
        if (m_Sage != null)
        {
            // Quest ID 0 means this holder carries no quest, so the CSV lookup below is never made
            // with an ID of 0.
            if (m_Sage.GetHaveQuestID() != 0)
            {
                // Only a quest in HaveQuest_Progress_State counts; a quest held in any other state
                // keeps its count unchanged even when the item matches.
                if (m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    // The row goes into the shared pCsvData field, not a local, so each holder's
                    // lookup replaces the previous holder's row.
                    pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());
                    // The mission type must be the same fast-interior value handed to the
                    // time-limit check, so a quest of another type whose Misson_ID happens to
                    // equal ItemCode is not advanced here.
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._20_FAST_INTERIOR)
                    {
                        // Misson_ID must equal the reported code exactly; a row with Misson_ID
                        // 3010 advances only on Checking_Object_Fast_Interior(3010), and any other
                        // code leaves the quest untouched.
                        if (pCsvData.Misson_ID == ItemCode)
                        {
                            // The holder object performs the increment itself and its return value
                            // becomes the count; nothing in this method compares it with a target,
                            // so completion is left to the holder or the server.
                            CurrentCount = m_Sage.AddCurrent_Mission_Value();
                            // One packet per matching holder reports the new count, tagged with
                            // the SAGE player type and the same quest ID used for the lookup,
                            // immediately after the local increment.
                            PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.SAGE, m_Sage.GetHaveQuestID(), CurrentCount);
                        }
                    }
                }
            }
        }

        // The Thyme block runs even when Sage already matched, so a single event can advance
        // several characters' quests, each sending its own packet in holder order.
        if (m_Thyme != null)
        {
            if (m_Thyme.GetHaveQuestID() != 0)
            {
                if (m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._20_FAST_INTERIOR)
                    {
                        if (pCsvData.Misson_ID == ItemCode)
                        {
                            CurrentCount = m_Thyme.AddCurrent_Mission_Value();
                            PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.THYME, m_Thyme.GetHaveQuestID(), CurrentCount);
                        }
                    }
                }
            }
        }

        // Chamo is checked with the identical chain of conditions, independent of the results for
        // Sage and Thyme.
        if (m_Chamo != null)
        {
            if (m_Chamo.GetHaveQuestID() != 0)
            {
                if (m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._20_FAST_INTERIOR)
                    {
                        if (pCsvData.Misson_ID == ItemCode)
                        {
                            CurrentCount = m_Chamo.AddCurrent_Mission_Value();
                            PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.CHAMO, m_Chamo.GetHaveQuestID(), CurrentCount);
                        }
                    }
                }
            }
        }

        // Darje follows the same rules; its packet uses the DARJE player type so the server
        // credits the right character.
        if (m_Darje != null)
        {
            if (m_Darje.GetHaveQuestID() != 0)
            {
                if (m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._20_FAST_INTERIOR)
                    {
                        if (pCsvData.Misson_ID == ItemCode)
                        {
                            CurrentCount = m_Darje.AddCurrent_Mission_Value();
                            PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.DARJE, m_Darje.GetHaveQuestID(), CurrentCount);
                        }
                    }
                }
            }
        }

        // Mate is the last holder checked, so if it matches, its row and count are what pCsvData
        // and CurrentCount hold when the method returns.
        if (m_Mate != null)
        {
            if (m_Mate.GetHaveQuestID() != 0)
            {
                if (m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._20_FAST_INTERIOR)
                    {
                        if (pCsvData.Misson_ID == ItemCode)
                        {
                            CurrentCount = m_Mate.AddCurrent_Mission_Value();
                            PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.MATE, m_Mate.GetHaveQuestID(), CurrentCount);
                        }
                    }
                }
            }
        }

    }
    /// <summary>
    /// 퀘스트에 해당하는 요리가 있는지 검사한다.
    /// </summary>
    /// <param name="ItemCode"></param>
    public static void Checking_Object_Fast_Cook(int ItemCode)
    {
        // 타임리밋 퀘스트인 경우이므로, 먼저 해준다.
        TimeLimit_Constant_QuestMgr.CheckingMisson((int)D_quest.misson_type._32_FAST_COOK, ItemCode);

        // The fast-cook check uses the same gating as the interior check, keyed on _32_FAST_COOK,
        // which was also sent to the time-limit manager before this point.
        if (m_Sage != null)
        {
            if (m_Sage.GetHaveQuestID() != 0)
            {
                if (m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());
                    // A holder whose quest is a build or interior quest is ignored here even with
                    // a matching code, because only rows of the fast-cook type pass.
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._32_FAST_COOK)
                    {
                        // ItemCode is compared against the row's Misson_ID, so only the one dish
                        // the quest names counts toward it.
                        if (pCsvData.Misson_ID == ItemCode)
                        {
                            // The value returned by the holder is stored before sending, so the
                            // packet carries the count after this cook is added.
                            CurrentCount = m_Sage.AddCurrent_Mission_Value();
                            // Sage's progress is reported under the SAGE player type with its own
                            // quest ID.
                            PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.SAGE, m_Sage.GetHaveQuestID(), CurrentCount);
                        }
                    }
                }
            }
        }

        // Thyme is checked next regardless of Sage's outcome.
        if (m_Thyme != null)
        {
            if (m_Thyme.GetHaveQuestID() != 0)
            {
                if (m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._32_FAST_COOK)
                    {
                        if (pCsvData.Misson_ID == ItemCode)
                        {
                            CurrentCount = m_Thyme.AddCurrent_Mission_Value();
                            PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.THYME, m_Thyme.GetHaveQuestID(), CurrentCount);
                        }
                    }
                }
            }
        }

        // Chamo applies the same five conditions to its own quest.
        if (m_Chamo != null)
        {
            if (m_Chamo.GetHaveQuestID() != 0)
            {
                if (m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._32_FAST_COOK)
                    {
                        if (pCsvData.Misson_ID == ItemCode)
                        {
                            CurrentCount = m_Chamo.AddCurrent_Mission_Value();
                            PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.CHAMO, m_Chamo.GetHaveQuestID(), CurrentCount);
                        }
                    }
                }
            }
        }

        // Darje's block reports under DARJE when all conditions hold.
        if (m_Darje != null)
        {
            if (m_Darje.GetHaveQuestID() != 0)
            {
                if (m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._32_FAST_COOK)
                    {
                        if (pCsvData.Misson_ID == ItemCode)
                        {
                            CurrentCount = m_Darje.AddCurrent_Mission_Value();
                            PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.DARJE, m_Darje.GetHaveQuestID(), CurrentCount);
                        }
                    }
                }
            }
        }

        // Mate closes the walk; with several matching holders, packets go out in the order Sage,
        // Thyme, Chamo, Darje, Mate.
        if (m_Mate != null)
        {
            if (m_Mate.GetHaveQuestID() != 0)
            {
                if (m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._32_FAST_COOK)
                    {
                        if (pCsvData.Misson_ID == ItemCode)
                        {
                            CurrentCount = m_Mate.AddCurrent_Mission_Value();
                            PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.MATE, m_Mate.GetHaveQuestID(), CurrentCount);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// 퀘스트에 해당하는 오브젝트가 있는지 검사한다.
    /// </summary>
    /// <param name="ItemCode"></param>
    public static void Checking_Object_FastBuild(int ItemCode)
    {
        // 타임리밋 퀘스트인 경우이므로, 먼저 해준다.
        TimeLimit_Constant_QuestMgr.CheckingMisson((int)D_quest.misson_type._10_FASTBUILD, ItemCode);

        // The build check again notifies the time-limit manager first, then credits any
        // progress-state holder whose quest is _10_FASTBUILD for this object code.
        if (m_Sage != null)
        {
            if (m_Sage.GetHaveQuestID() != 0)
            {
                if (m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());
                    // Only fast-build rows are considered, so the same object code reported
                    // through the interior or cook checks never advances a build quest.
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._10_FASTBUILD)
                    {
                        // For example, if Sage holds a fast-build quest whose Misson_ID is 120,
                        // calling Checking_Object_FastBuild(120) advances it once, while 121
                        // leaves it as it was.
                        if (pCsvData.Misson_ID == ItemCode)
                        {
                            CurrentCount = m_Sage.AddCurrent_Mission_Value();
                            // The count sent is exactly what AddCurrent_Mission_Value returned, so
                            // server and client agree on the value after this build.
                            PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.SAGE, m_Sage.GetHaveQuestID(), CurrentCount);
                        }
                    }
                }
            }
        }

        // Thyme's block is evaluated independently of Sage's result.
        if (m_Thyme != null)
        {
            if (m_Thyme.GetHaveQuestID() != 0)
            {
                if (m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._10_FASTBUILD)
                    {
                        if (pCsvData.Misson_ID == ItemCode)
                        {
                            CurrentCount = m_Thyme.AddCurrent_Mission_Value();
                            PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.THYME, m_Thyme.GetHaveQuestID(), CurrentCount);
                        }
                    }
                }
            }
        }

        // Chamo's block uses the same type and ID tests.
        if (m_Chamo != null)
        {
            if (m_Chamo.GetHaveQuestID() != 0)
            {
                if (m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._10_FASTBUILD)
                    {
                        if (pCsvData.Misson_ID == ItemCode)
                        {
                            CurrentCount = m_Chamo.AddCurrent_Mission_Value();
                            PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.CHAMO, m_Chamo.GetHaveQuestID(), CurrentCount);
                        }
                    }
                }
            }
        }

        // Darje is credited only when its own quest matches.
        if (m_Darje != null)
        {
            if (m_Darje.GetHaveQuestID() != 0)
            {
                if (m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._10_FASTBUILD)
                    {
                        if (pCsvData.Misson_ID == ItemCode)
                        {
                            CurrentCount = m_Darje.AddCurrent_Mission_Value();
                            PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.DARJE, m_Darje.GetHaveQuestID(), CurrentCount);
                        }
                    }
                }
            }
        }

        // Mate is the final holder; a missing Mate simply ends the method with no packet.
        if (m_Mate != null)
        {
            if (m_Mate.GetHaveQuestID() != 0)
            {
                if (m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._10_FASTBUILD)
                    {
                        if (pCsvData.Misson_ID == ItemCode)
                        {
                            CurrentCount = m_Mate.AddCurrent_Mission_Value();
                            PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.MATE, m_Mate.GetHaveQuestID(), CurrentCount);
                        }
                    }
                }
            }
        }


    }
    /// <summary>
    /// 퀘스트에 해당하는 오브젝트가 있는지 검사한다.
    /// </summary>
    /// <param name="ItemCode"></param>
    public static void Checking_Object_Buy(int ItemCode)
    {
        // 타임리밋 퀘스트인 경우이므로, 먼저 해준다.
        TimeLimit_Constant_QuestMgr.CheckingMisson((int)D_quest.misson_type._01_BUY, ItemCode);

        // Purchases are first offered to the time-limit manager with _01_BUY and the bought item's
        // code, then checked against each holder's quest.
        if (m_Sage != null)
        {
            if (m_Sage.GetHaveQuestID() != 0)
            {
                if (m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());
                    // Only buy-type quest rows qualify here.
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._01_BUY)
                    {
                        // If Sage and Mate both hold buy quests with Misson_ID 7, one call with 7
                        // advances both by one step each and sends two packets, SAGE first and
                        // MATE last.
                        if (pCsvData.Misson_ID == ItemCode)
                        {
                            // Each call adds one step through the holder, so buying several items
                            // requires one call per credited purchase.
                            CurrentCount = m_Sage.AddCurrent_Mission_Value();
                            // The packet reports the holder's current count after this purchase,
                            // keyed by player type and quest ID.
                            PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.SAGE, m_Sage.GetHaveQuestID(), CurrentCount);
                        }
                    }
                }
            }
        }

        // Thyme's purchase progress is evaluated the same way.
        if (m_Thyme != null)
        {
            if (m_Thyme.GetHaveQuestID() != 0)
            {
                if (m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._01_BUY)
                    {
                        if (pCsvData.Misson_ID == ItemCode)
                        {
                            CurrentCount = m_Thyme.AddCurrent_Mission_Value();
                            PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.THYME, m_Thyme.GetHaveQuestID(), CurrentCount);
                        }
                    }
                }
            }
        }

        // Chamo's block mirrors the checks above.
        if (m_Chamo != null)
        {
            if (m_Chamo.GetHaveQuestID() != 0)
            {
                if (m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._01_BUY)
                    {
                        if (pCsvData.Misson_ID == ItemCode)
                        {
                            CurrentCount = m_Chamo.AddCurrent_Mission_Value();
                            PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.CHAMO, m_Chamo.GetHaveQuestID(), CurrentCount);
                        }
                    }
                }
            }
        }

        // Darje is credited only on a matching buy quest.
        if (m_Darje != null)
        {
            if (m_Darje.GetHaveQuestID() != 0)
            {
                if (m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._01_BUY)
                    {
                        if (pCsvData.Misson_ID == ItemCode)
                        {
                            CurrentCount = m_Darje.AddCurrent_Mission_Value();
                            PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.DARJE, m_Darje.GetHaveQuestID(), CurrentCount);
                        }
                    }
                }
            }
        }

        // Mate ends the purchase walk.
        if (m_Mate != null)
        {
            if (m_Mate.GetHaveQuestID() != 0)
            {
                if (m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._01_BUY)
                    {
                        if (pCsvData.Misson_ID == ItemCode)
                        {
                            CurrentCount = m_Mate.AddCurrent_Mission_Value();
                            PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.MATE, m_Mate.GetHaveQuestID(), CurrentCount);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 퀘스트에 해당하는 수확이 첵크한다.
    /// </summary>
    /// <param name="CookCode"></param>
    public static void Checking_HarvestCook(int CookCode)
    {
        // The log line is built only when Util.IsLoging is set, so no string concatenation happens
        // otherwise; the harvest check then follows the same pattern as the other checks.
        if (Util.IsLoging) Util.Log("Checking_HarvestCook : " + CookCode);
        // 타임리밋 퀘스트인 경우이므로, 먼저 해준다.
        
        TimeLimit_Constant_QuestMgr.CheckingMisson((int)D_quest.misson_type._02_HARVEST, CookCode);

        // Harvest progress starts with Sage once the time-limit manager has seen _02_HARVEST with
        // the same code.
        if (m_Sage != null)
        {
            if (m_Sage.GetHaveQuestID() != 0)
            {
                if (m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());
                    // Only harvest-type rows pass; other quest types are never advanced by a
                    // harvest.
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._02_HARVEST)
                    {
                        // CookCode plays the role ItemCode plays elsewhere and must equal the
                        // row's Misson_ID.
                        if (pCsvData.Misson_ID == CookCode)
                        {
                            // The returned count replaces CurrentCount and is sent immediately
                            // below.
                            CurrentCount = m_Sage.AddCurrent_Mission_Value();
                            PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.SAGE, m_Sage.GetHaveQuestID(), CurrentCount);
                        }
                    }
                }
            }
        }

        // Thyme's harvest quest is evaluated even when Sage already matched.
        if (m_Thyme != null)
        {
            if (m_Thyme.GetHaveQuestID() != 0)
            {
                if (m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._02_HARVEST)
                    {
                        if (pCsvData.Misson_ID == CookCode)
                        {
                            CurrentCount = m_Thyme.AddCurrent_Mission_Value();
                            PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.THYME, m_Thyme.GetHaveQuestID(), CurrentCount);
                        }
                    }
                }
            }
        }

        // Chamo is checked with the same harvest conditions.
        if (m_Chamo != null)
        {
            if (m_Chamo.GetHaveQuestID() != 0)
            {
                if (m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._02_HARVEST)
                    {
                        if (pCsvData.Misson_ID == CookCode)
                        {
                            CurrentCount = m_Chamo.AddCurrent_Mission_Value();
                            PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.CHAMO, m_Chamo.GetHaveQuestID(), CurrentCount);
                        }
                    }
                }
            }
        }

        // Darje's harvest progress is credited under DARJE.
        if (m_Darje != null)
        {
            if (m_Darje.GetHaveQuestID() != 0)
            {
                if (m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._02_HARVEST)
                    {
                        if (pCsvData.Misson_ID == CookCode)
                        {
                            CurrentCount = m_Darje.AddCurrent_Mission_Value();
                            PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.DARJE, m_Darje.GetHaveQuestID(), CurrentCount);
                        }
                    }
                }
            }
        }

        // Mate completes the harvest walk.
        if (m_Mate != null)
        {
            if (m_Mate.GetHaveQuestID() != 0)
            {
                if (m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._02_HARVEST)
                    {
                        if (pCsvData.Misson_ID == CookCode)
                        {
                            CurrentCount = m_Mate.AddCurrent_Mission_Value();
                            PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.MATE, m_Mate.GetHaveQuestID(), CurrentCount);
                        }
                    }
                }
            }
        }

    }
    /// <summary>
    /// 퀘스트에 해당하는 크업첵크한다.
    /// </summary>
    public static void Checking_Coop()
    {
        // 타임리밋 퀘스트인 경우이므로, 먼저 해준다.
        TimeLimit_Constant_QuestMgr.CheckingMisson((int)D_quest.misson_type._15_CASH_COOP, 0);

        // Co-op carries no code: the time-limit manager receives 0, and the blocks below match on
        // mission type alone, so every progress-state holder with a _15_CASH_COOP quest advances
        // once per call.
        if (m_Sage != null)
        {
            if (m_Sage.GetHaveQuestID() != 0)
            {
                if (m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());
                    // No Misson_ID comparison follows, so any cash co-op quest counts regardless
                    // of which ID its row lists.
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._15_CASH_COOP)
                    {
                        // One step per call per matching holder; calling twice advances each such
                        // quest twice.
                        CurrentCount = m_Sage.AddCurrent_Mission_Value();
                        PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.SAGE, m_Sage.GetHaveQuestID(), CurrentCount);
                    }
                }
            }
        }
        // Thyme's co-op quest is checked independently.
        if (m_Thyme != null)
        {
            if (m_Thyme.GetHaveQuestID() != 0)
            {
                if (m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._15_CASH_COOP)
                    {
                        CurrentCount = m_Thyme.AddCurrent_Mission_Value();
                        PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.THYME, m_Thyme.GetHaveQuestID(), CurrentCount);
                    }
                }
            }
        }

        // Chamo is credited on type alone as well.
        if (m_Chamo != null)
        {
            if (m_Chamo.GetHaveQuestID() != 0)
            {
                if (m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._15_CASH_COOP)
                    {
                        CurrentCount = m_Chamo.AddCurrent_Mission_Value();
                        PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.CHAMO, m_Chamo.GetHaveQuestID(), CurrentCount);
                    }
                }
            }
        }

        // Darje follows the same type-only rule.
        if (m_Darje != null)
        {
            if (m_Darje.GetHaveQuestID() != 0)
            {
                if (m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._15_CASH_COOP)
                    {
                        CurrentCount = m_Darje.AddCurrent_Mission_Value();
                        PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.DARJE, m_Darje.GetHaveQuestID(), CurrentCount);
                    }
                }
            }
        }

        // Mate finishes the co-op walk.
        if (m_Mate != null)
        {
            if (m_Mate.GetHaveQuestID() != 0)
            {
                if (m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._15_CASH_COOP)
                    {
                        CurrentCount = m_Mate.AddCurrent_Mission_Value();
                        PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.MATE, m_Mate.GetHaveQuestID(), CurrentCount);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Credits quests of the _43_FUNCTIONALITY_START type for the started item, after notifying the
    /// time-limit manager; the per-holder walk matches the other checks, with the type and ID tests
    /// joined into one condition.
    /// </summary>
    public static void Checking_Functionality_Start(int ItemCode)
    {
        // 타임리밋 퀘스트인 경우이므로, 먼저 해준다.
        TimeLimit_Constant_QuestMgr.CheckingMisson((int)D_quest.misson_type._43_FUNCTIONALITY_START, ItemCode);

        // Sage is gated by presence, a nonzero quest ID and the progress state, as in the other
        // checks.
        if (m_Sage != null)
        {
            if (m_Sage.GetHaveQuestID() != 0)
            {
                if (m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());
                    // Because && short-circuits, the ID is compared only after the type matches,
                    // giving the same result as the nested ifs used elsewhere: with Misson_ID 50,
                    // ItemCode 50 passes and 51 does not.
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._43_FUNCTIONALITY_START && ItemCode == pCsvData.Misson_ID)
                    {
                        // The incremented count is kept in the shared field for the packet below.
                        CurrentCount = m_Sage.AddCurrent_Mission_Value();
                        PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.SAGE, m_Sage.GetHaveQuestID(), CurrentCount);
                    }
                }
            }
        }

        // Thyme is evaluated with the same combined condition.
        if (m_Thyme != null)
        {
            if (m_Thyme.GetHaveQuestID() != 0)
            {
                if (m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._43_FUNCTIONALITY_START && ItemCode == pCsvData.Misson_ID)
                    {
                        CurrentCount = m_Thyme.AddCurrent_Mission_Value();
                        PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.THYME, m_Thyme.GetHaveQuestID(), CurrentCount);
                    }
                }
            }
        }

        // Chamo's block uses the combined type and ID test too.
        if (m_Chamo != null)
        {
            if (m_Chamo.GetHaveQuestID() != 0)
            {
                if (m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._43_FUNCTIONALITY_START && ItemCode == pCsvData.Misson_ID)
                    {
                        CurrentCount = m_Chamo.AddCurrent_Mission_Value();
                        PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.CHAMO, m_Chamo.GetHaveQuestID(), CurrentCount);
                    }
                }
            }
        }

        // Darje is credited only on an exact type and ID match.
        if (m_Darje != null)
        {
            if (m_Darje.GetHaveQuestID() != 0)
            {
                if (m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._43_FUNCTIONALITY_START && ItemCode == pCsvData.Misson_ID)
                    {
                        CurrentCount = m_Darje.AddCurrent_Mission_Value();
                        PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.DARJE, m_Darje.GetHaveQuestID(), CurrentCount);
                    }
                }
            }
        }

        // Mate ends the functionality-start walk.
        if (m_Mate != null)
        {
            if (m_Mate.GetHaveQuestID() != 0)
            {
                if (m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._43_FUNCTIONALITY_START && ItemCode == pCsvData.Misson_ID)
                    {
                        CurrentCount = m_Mate.AddCurrent_Mission_Value();
                        PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.MATE, m_Mate.GetHaveQuestID(), CurrentCount);
                    }
                }
            }
        }
    }
    /// <summary>
    /// 움직이는 오브젝트에 관련된 퀘스트 체크
    /// </summary>
    /// <param name="IsOnTheFloor">이동하는 오브젝트가 Floor위에 있는지 여부</param>
    /// <param name="ItemCode">오브젝트 코드</param>
    public static void Checking_Object_Move(bool IsOnTheFloor, int ItemCode)
    {
        
        // This method only logs and dispatches; it does no quest lookup of its own.
        if (Util.IsLoging) Util.Log("++++++++++ Checking_Object_Move // IsOnTheFloor : " + IsOnTheFloor + " // ItemCode : " + ItemCode);
        // IsOnTheFloor true routes to the outside-to-inside check (_39) and false to the
        // inside-to-outside check (_38); exactly one runs, so a single move never counts toward
        // both mission types.
        if (IsOnTheFloor)
        {
            // On the floor, the move is credited as bringing the object from outside to inside.
            Checking_Free_Object_Move_Form_Outside_and_InSide(ItemCode);           
        }
        else
        {
            // Off the floor, the move is credited as taking the object from inside to outside.
            Checking_Free_Object_Move_Form_Inside_and_OutSide(ItemCode);
        }
    }
    /// <summary>
    /// 움직이는 오브젝트가(Sub_Wall, Wall) 이동하는 경우에만, 퀘스트 체크(안에서 밖으로 내보내는 경우)
    /// </summary>
    /// <param name="ItemCode"></param>
    public static void Checking_Free_Object_Move_Form_Inside_and_OutSide(int ItemCode)
    {
        // The time-limit manager sees the inside-to-outside type before any holder is examined,
        // even when every holder is null.
        TimeLimit_Constant_QuestMgr.CheckingMisson((int)D_quest.misson_type._38_FREE_OBJECT_MOVE_FROM_INSIDE_TO_OUTSIDE, ItemCode);

        // The holder walk below uses the same conditions as the other checks, so only the exact
        // object code named by the quest counts.
        if (m_Sage != null)
        {
            if (m_Sage.GetHaveQuestID() != 0)
            {
                if (m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());
                    // Only quests of the _38 type are advanced; an outside-to-inside quest is
                    // handled by the sibling method.
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._38_FREE_OBJECT_MOVE_FROM_INSIDE_TO_OUTSIDE)
                    {
                        // The moved object's code must equal the row's Misson_ID.
                        if (pCsvData.Misson_ID == ItemCode)
                        {
                            // Each qualifying move adds one step to this holder's quest.
                            CurrentCount = m_Sage.AddCurrent_Mission_Value();
                            PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.SAGE, m_Sage.GetHaveQuestID(), CurrentCount);
                        }
                    }
                }
            }
        }

        // Thyme is checked whether or not Sage matched.
        if (m_Thyme != null)
        {
            if (m_Thyme.GetHaveQuestID() != 0)
            {
                if (m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._38_FREE_OBJECT_MOVE_FROM_INSIDE_TO_OUTSIDE)
                    {
                        if (pCsvData.Misson_ID == ItemCode)
                        {
                            CurrentCount = m_Thyme.AddCurrent_Mission_Value();
                            PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.THYME, m_Thyme.GetHaveQuestID(), CurrentCount);
                        }
                    }
                }
            }
        }

        // Chamo's block repeats the _38 test.
        if (m_Chamo != null)
        {
            if (m_Chamo.GetHaveQuestID() != 0)
            {
                if (m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._38_FREE_OBJECT_MOVE_FROM_INSIDE_TO_OUTSIDE)
                    {
                        if (pCsvData.Misson_ID == ItemCode)
                        {
                            CurrentCount = m_Chamo.AddCurrent_Mission_Value();
                            PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.CHAMO, m_Chamo.GetHaveQuestID(), CurrentCount);
                        }
                    }
                }
            }
        }

        // Darje is credited under DARJE on a match.
        if (m_Darje != null)
        {
            if (m_Darje.GetHaveQuestID() != 0)
            {
                if (m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._38_FREE_OBJECT_MOVE_FROM_INSIDE_TO_OUTSIDE)
                    {
                        if (pCsvData.Misson_ID == ItemCode)
                        {
                            CurrentCount = m_Darje.AddCurrent_Mission_Value();
                            PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.DARJE, m_Darje.GetHaveQuestID(), CurrentCount);
                        }
                    }
                }
            }
        }

        // Mate is the last holder for this move direction.
        if (m_Mate != null)
        {
            if (m_Mate.GetHaveQuestID() != 0)
            {
                if (m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._38_FREE_OBJECT_MOVE_FROM_INSIDE_TO_OUTSIDE)
                    {
                        if (pCsvData.Misson_ID == ItemCode)
                        {
                            CurrentCount = m_Mate.AddCurrent_Mission_Value();
                            PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.MATE, m_Mate.GetHaveQuestID(), CurrentCount);
                        }
                    }
                }
            }
        }
        
    }
    /// <summary>
    /// 움직이는 오브젝트가(Sub_Wall, Wall) 이동하는 경우에만, 퀘스트 체크(밖에서 안에 넣는 경우)
    /// </summary>
    /// <param name="ItemCode"></param>
    public static void Checking_Free_Object_Move_Form_Outside_and_InSide(int ItemCode)
    {
        // The time-limit manager is told about the outside-to-inside type first, mirroring the
        // inside-to-outside method but with _39.
        TimeLimit_Constant_QuestMgr.CheckingMisson((int)D_quest.misson_type._39_FREE_OBJECT_MOVE_FROM_OUTSIDE_TO_INSIDE, ItemCode);


        // Sage is examined first, with the usual presence, ID and state gates.
        if (m_Sage != null)
        {
            if (m_Sage.GetHaveQuestID() != 0)
            {
                if (m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());
                    // Only _39 rows count here, so a quest for the opposite direction is never
                    // advanced by this call.
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._39_FREE_OBJECT_MOVE_FROM_OUTSIDE_TO_INSIDE)
                    {
                        // The object code must match Misson_ID exactly, e.g. moving object 2200
                        // credits only a quest whose Misson_ID is 2200.
                        if (pCsvData.Misson_ID == ItemCode)
                        {
                            // The returned count is what the packet reports for Sage.
                            CurrentCount = m_Sage.AddCurrent_Mission_Value();
                            PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.SAGE, m_Sage.GetHaveQuestID(), CurrentCount);
                        }
                    }
                }
            }
        }
        // Thyme is checked independently of Sage.
        if (m_Thyme != null)
        {
            if (m_Thyme.GetHaveQuestID() != 0)
            {
                if (m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._39_FREE_OBJECT_MOVE_FROM_OUTSIDE_TO_INSIDE)
                    {
                        if (pCsvData.Misson_ID == ItemCode)
                        {
                            CurrentCount = m_Thyme.AddCurrent_Mission_Value();
                            PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.THYME, m_Thyme.GetHaveQuestID(), CurrentCount);
                        }
                    }
                }
            }
        }

        // Chamo follows the same _39 conditions.
        if (m_Chamo != null)
        {
            if (m_Chamo.GetHaveQuestID() != 0)
            {
                if (m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._39_FREE_OBJECT_MOVE_FROM_OUTSIDE_TO_INSIDE)
                    {
                        if (pCsvData.Misson_ID == ItemCode)
                        {
                            CurrentCount = m_Chamo.AddCurrent_Mission_Value();
                            PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.CHAMO, m_Chamo.GetHaveQuestID(), CurrentCount);
                        }
                    }
                }
            }
        }

        // Darje is credited only on its own matching quest.
        if (m_Darje != null)
        {
            if (m_Darje.GetHaveQuestID() != 0)
            {
                if (m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._39_FREE_OBJECT_MOVE_FROM_OUTSIDE_TO_INSIDE)
                    {
                        if (pCsvData.Misson_ID == ItemCode)
                        {
                            CurrentCount = m_Darje.AddCurrent_Mission_Value();
                            PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.DARJE, m_Darje.GetHaveQuestID(), CurrentCount);
                        }
                    }
                }
            }
        }

        // Mate closes the walk, leaving pCsvData and CurrentCount from whichever holder was
        // processed last.
        if (m_Mate != null)
        {
            if (m_Mate.GetHaveQuestID() != 0)
            {
                if (m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                {
                    pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
                    if (pCsvData.Misson_Type == (int)D_quest.misson_type._39_FREE_OBJECT_MOVE_FROM_OUTSIDE_TO_INSIDE)
                    {
                        if (pCsvData.Misson_ID == ItemCode)
                        {
                            CurrentCount = m_Mate.AddCurrent_Mission_Value();
                            PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)AppState.playerType.MATE, m_Mate.GetHaveQuestID(), CurrentCount);
                        }
                    }
                }
            }
        }
    }
    
}
