/*
 * Matches one game event against the quests that five character holders have in progress, and
 * sends quest update packets for each quest that fits. Every Checking_ method first passes a
 * mission type number and an event value to TimeLimit_Constant_QuestMgr.CheckingMisson. It then
 * inspects m_Sage, m_Thyme, m_Chamo, m_Darje and m_Mate in that fixed order. A holder takes part
 * only if it is non-null, has a nonzero quest ID and is in the progress state; its quest row is
 * then read from pCsv into the shared static pCsvData. When the row's mission type matches, and
 * any extra condition holds, the method either sends a state update carrying the holder's current
 * mission value, or calls AddCurrent_Mission_Value and sends the count it returns. AddEndQuest
 * only hands its ID on to AddEndList.
 */
using UnityEngine;

public static partial class QuestMgr
{
    /// <summary>
    /// Handles mission type 7 with no event value. The time-limited check receives 0, and every
    /// in-progress holder whose quest row has type 7 sends a state update with its current mission
    /// value; no threshold is compared here.
    /// </summary>
    public static void Checking_Change_Picture_QuestCondition()
    {
        // The time-limited quests are checked before the five holders, so they see the event even
        // when no holder has a matching quest.
        TimeLimit_Constant_QuestMgr.CheckingMisson(7, 0);

        // The three conditions short-circuit from left to right. GetHaveQuestID and
        // GetHaveQuestState are therefore never called on a null holder, and a holder with quest
        // ID 0 is skipped before any table lookup.
        if (m_Sage != null && m_Sage.GetHaveQuestID() != 0 && m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            // pCsvData is a shared static field that each block overwrites. After the method
            // returns, it holds the row of the last holder that reached this step, which need not
            // be a holder that matched.
            pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());
            // Only the row's mission type is compared. Misson_ID and Misson_Value are not
            // consulted for type 7.
            if (pCsvData.Misson_Type == 7)
            {
                // The arguments are the holder's fixed slot number, the quest ID, the constant 2
                // and the holder's current mission value. The slot numbers are 2 for Sage, 3 for
                // Thyme, 0 for Chamo, 1 for Darje and 4 for Mate. The mission value is read here
                // but not changed.
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(2, m_Sage.GetHaveQuestID(), 2, m_Sage.GetCurrent_Mission_Value());
            }
        }
        // Holders are independent of each other. If several carry a type 7 quest in progress, each
        // sends its own packet, in the order the blocks appear.
        if (m_Thyme != null && m_Thyme.GetHaveQuestID() != 0 && m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
            if (pCsvData.Misson_Type == 7)
            {
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(3, m_Thyme.GetHaveQuestID(), 2, m_Thyme.GetCurrent_Mission_Value());
            }
        }
        if (m_Chamo != null && m_Chamo.GetHaveQuestID() != 0 && m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
            if (pCsvData.Misson_Type == 7)
            {
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(0, m_Chamo.GetHaveQuestID(), 2, m_Chamo.GetCurrent_Mission_Value());
            }
        }
        if (m_Darje != null && m_Darje.GetHaveQuestID() != 0 && m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());
            if (pCsvData.Misson_Type == 7)
            {
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(1, m_Darje.GetHaveQuestID(), 2, m_Darje.GetCurrent_Mission_Value());
            }
        }
        if (m_Mate != null && m_Mate.GetHaveQuestID() != 0 && m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
            if (pCsvData.Misson_Type == 7)
            {
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(4, m_Mate.GetHaveQuestID(), 2, m_Mate.GetCurrent_Mission_Value());
            }
        }
    }

    /// <summary>
    /// Follows the same flow as the type 7 check, but for mission type 17. The time-limited check
    /// again receives 0, and matching holders report their current value unchanged.
    /// </summary>
    public static void Checking_Secret_Recipe()
    {
        // The event value is 0, so the time-limited check receives no event-specific number here.
        TimeLimit_Constant_QuestMgr.CheckingMisson(17, 0);

        if (m_Sage != null && m_Sage.GetHaveQuestID() != 0 && m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());
            // Only the mission type is compared, so any type 17 quest in progress is reported
            // whatever its row's Misson_ID or Misson_Value.
            if (pCsvData.Misson_Type == 17)
            {
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(2, m_Sage.GetHaveQuestID(), 2, m_Sage.GetCurrent_Mission_Value());
            }
        }
        if (m_Thyme != null && m_Thyme.GetHaveQuestID() != 0 && m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
            if (pCsvData.Misson_Type == 17)
            {
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(3, m_Thyme.GetHaveQuestID(), 2, m_Thyme.GetCurrent_Mission_Value());
            }
        }
        if (m_Chamo != null && m_Chamo.GetHaveQuestID() != 0 && m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
            if (pCsvData.Misson_Type == 17)
            {
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(0, m_Chamo.GetHaveQuestID(), 2, m_Chamo.GetCurrent_Mission_Value());
            }
        }
        if (m_Darje != null && m_Darje.GetHaveQuestID() != 0 && m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());
            if (pCsvData.Misson_Type == 17)
            {
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(1, m_Darje.GetHaveQuestID(), 2, m_Darje.GetCurrent_Mission_Value());
            }
        }
        if (m_Mate != null && m_Mate.GetHaveQuestID() != 0 && m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
            if (pCsvData.Misson_Type == 17)
            {
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(4, m_Mate.GetHaveQuestID(), 2, m_Mate.GetCurrent_Mission_Value());
            }
        }
    }
    
    /// <summary>
    /// 해당친구 DecoPoint 조건 퀘스트여부 체크
    /// </summary>    
    public static void Checking_Total_DecoPoint_QuestCondition(long DecoPoint)
    {
        // DecoPoint is narrowed to int for the time-limited check. The holder checks below compare
        // against the full long value.
        TimeLimit_Constant_QuestMgr.CheckingMisson(35, (int)DecoPoint);

        if (m_Sage != null && m_Sage.GetHaveQuestID() != 0 && m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());
            // The row's Misson_Value is the required total. With Misson_Value 500, a DecoPoint of
            // 620 passes and sends the update, while 480 fails and this holder sends nothing for
            // this call.
            if (pCsvData.Misson_Type == 35 && pCsvData.Misson_Value <= DecoPoint)
            {
                // The packet carries the holder's current mission value, not DecoPoint, so the
                // total that was reached is not sent by this call.
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(2, m_Sage.GetHaveQuestID(), 2, m_Sage.GetCurrent_Mission_Value());
            }
        }
        if (m_Thyme != null && m_Thyme.GetHaveQuestID() != 0 && m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
            if (pCsvData.Misson_Type == 35 && pCsvData.Misson_Value <= DecoPoint)
            {
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(3, m_Thyme.GetHaveQuestID(), 2, m_Thyme.GetCurrent_Mission_Value());
            }
        }
        if (m_Chamo != null && m_Chamo.GetHaveQuestID() != 0 && m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
            if (pCsvData.Misson_Type == 35 && pCsvData.Misson_Value <= DecoPoint)
            {
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(0, m_Chamo.GetHaveQuestID(), 2, m_Chamo.GetCurrent_Mission_Value());
            }
        }
        if (m_Darje != null && m_Darje.GetHaveQuestID() != 0 && m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());
            if (pCsvData.Misson_Type == 35 && pCsvData.Misson_Value <= DecoPoint)
            {
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(1, m_Darje.GetHaveQuestID(), 2, m_Darje.GetCurrent_Mission_Value());
            }
        }
        if (m_Mate != null && m_Mate.GetHaveQuestID() != 0 && m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
            if (pCsvData.Misson_Type == 35 && pCsvData.Misson_Value <= DecoPoint)
            {
                // Holders below the threshold are not reported at all; this method sends no
                // partial progress packet.
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(4, m_Mate.GetHaveQuestID(), 2, m_Mate.GetCurrent_Mission_Value());
            }
        }
    }

    /// <summary>
    /// 장갑 확장형 퀘스트체크
    /// </summary>
    public static void Checking_Glove_Expand_QuestCondition(int GlobeScale)
    {
        // The log string is built only when Util.IsLoging is set.
        if (Util.IsLoging)
            Util.Log("Checking_Glove_Expand_QuestCondition : " + GlobeScale);
        
        // Expand_Size is looked up before the time-limited check runs, so that check receives
        // the real expanded size.
        int Expand_Size = csvLoader.m_item_sg_attribute.GetExpandSize(GlobeScale);

        TimeLimit_Constant_QuestMgr.CheckingMisson(30, Expand_Size);

        if (m_Sage != null && m_Sage.GetHaveQuestID() != 0 && m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());
            if (pCsvData.Misson_Type == 30)
            {
                // Each matching character repeats the lookup for the same GlobeScale, so every
                // block gets the same size as the lookup made before the time-limited check.
                Expand_Size = csvLoader.m_item_sg_attribute.GetExpandSize(GlobeScale);

                if (Util.IsLoging)
                    Util.Log("Expand_Size : " + Expand_Size);

                // The comparison counts equality as reached. A row with Misson_Value 3 passes when
                // the looked-up size is 3 or 4, and fails when it is 2.
                if (pCsvData.Misson_Value <= Expand_Size)
                {
                    PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(2, m_Sage.GetHaveQuestID(), 2, m_Sage.GetCurrent_Mission_Value());
                }
            }
        }
        if (m_Thyme != null && m_Thyme.GetHaveQuestID() != 0 && m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
            // Holders whose quest is not type 30 skip the size lookup entirely. Only matching
            // holders repeat it and log the result.
            if (pCsvData.Misson_Type == 30)
            {
                Expand_Size = csvLoader.m_item_sg_attribute.GetExpandSize(GlobeScale);

                if (Util.IsLoging)
                    Util.Log("Expand_Size : " + Expand_Size);

                if (pCsvData.Misson_Value <= Expand_Size)
                {
                    PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(3, m_Thyme.GetHaveQuestID(), 2, m_Thyme.GetCurrent_Mission_Value());
                }
            }
        }
        if (m_Chamo != null && m_Chamo.GetHaveQuestID() != 0 && m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
            if (pCsvData.Misson_Type == 30)
            {
                Expand_Size = csvLoader.m_item_sg_attribute.GetExpandSize(GlobeScale);

                if (Util.IsLoging)
                    Util.Log("Expand_Size : " + Expand_Size);

                if (pCsvData.Misson_Value <= Expand_Size)
                {
                    PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(0, m_Chamo.GetHaveQuestID(), 2, m_Chamo.GetCurrent_Mission_Value());
                }
            }
        }
        if (m_Darje != null && m_Darje.GetHaveQuestID() != 0 && m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());
            if (pCsvData.Misson_Type == 30)
            {
                Expand_Size = csvLoader.m_item_sg_attribute.GetExpandSize(GlobeScale);

                if (Util.IsLoging)
                    Util.Log("Expand_Size : " + Expand_Size);

                if (pCsvData.Misson_Value <= Expand_Size)
                {
                    PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(1, m_Darje.GetHaveQuestID(), 2, m_Darje.GetCurrent_Mission_Value());
                }
            }
        }
        // Mate, slot 4, is checked last. If several holders have a type 30 quest, each compares
        // its own lookup and may send its own state packet.
        if (m_Mate != null && m_Mate.GetHaveQuestID() != 0 && m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
            if (pCsvData.Misson_Type == 30)
            {
                Expand_Size = csvLoader.m_item_sg_attribute.GetExpandSize(GlobeScale);

                if (Util.IsLoging)
                    Util.Log("Expand_Size : " + Expand_Size);

                if (pCsvData.Misson_Value <= Expand_Size)
                {
                    PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(4, m_Mate.GetHaveQuestID(), 2, m_Mate.GetCurrent_Mission_Value());
                }
            }
        }
    }

    /// <summary>
    /// 퀘스트 자동완료 처리
    /// </summary>
    public static void AddEndQuest(int Uid)
    {
        // Passes Uid straight to AddEndList. Nothing about the holders or the quest table is
        // checked here before that call.
        AddEndList(Uid);
    }
    
    /// <summary>
    /// 퀘스트 CurrentCount 갱신 (미션타입 12)
    /// 배경타일 구매
    /// </summary>
    public static void Checking_BackGround_Change(int itemCode)
    {
        // itemCode reaches only the time-limited check. The holder checks below do not compare it,
        // so a type 12 quest in progress is reported for any item code.
        TimeLimit_Constant_QuestMgr.CheckingMisson(12, itemCode);

        if (m_Sage != null && m_Sage.GetHaveQuestID() != 0 && m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());
            // Mission type 12 uses the state packet, not the count packet, so the holder's value
            // is reported as it stands rather than raised.
            if (pCsvData.Misson_Type == 12)
            {
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(2, m_Sage.GetHaveQuestID(), 2, m_Sage.GetCurrent_Mission_Value());
            }
        }
        if (m_Thyme != null && m_Thyme.GetHaveQuestID() != 0 && m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
            if (pCsvData.Misson_Type == 12)
            {
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(3, m_Thyme.GetHaveQuestID(), 2, m_Thyme.GetCurrent_Mission_Value());
            }
        }
        if (m_Chamo != null && m_Chamo.GetHaveQuestID() != 0 && m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
            if (pCsvData.Misson_Type == 12)
            {
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(0, m_Chamo.GetHaveQuestID(), 2, m_Chamo.GetCurrent_Mission_Value());
            }
        }
        if (m_Darje != null && m_Darje.GetHaveQuestID() != 0 && m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());
            if (pCsvData.Misson_Type == 12)
            {
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(1, m_Darje.GetHaveQuestID(), 2, m_Darje.GetCurrent_Mission_Value());
            }
        }
        if (m_Mate != null && m_Mate.GetHaveQuestID() != 0 && m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
            if (pCsvData.Misson_Type == 12)
            {
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(4, m_Mate.GetHaveQuestID(), 2, m_Mate.GetCurrent_Mission_Value());
            }
        }
    }

    /// <summary>
    /// 퀘스트 CurrentCount 갱신 (미션타입 13)
    /// BGM구매
    /// </summary>
    public static void Checking_Music_Change(int itemCode)
    {
        // As with type 12, itemCode goes only to the time-limited check. The holder blocks match
        // on mission type 13 alone and send the current mission value unchanged.
        TimeLimit_Constant_QuestMgr.CheckingMisson(13, itemCode);

        if (m_Sage != null && m_Sage.GetHaveQuestID() != 0 && m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());
            if (pCsvData.Misson_Type == 13)
            {
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(2, m_Sage.GetHaveQuestID(), 2, m_Sage.GetCurrent_Mission_Value());
            }
        }
        if (m_Thyme != null && m_Thyme.GetHaveQuestID() != 0 && m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
            if (pCsvData.Misson_Type == 13)
            {
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(3, m_Thyme.GetHaveQuestID(), 2, m_Thyme.GetCurrent_Mission_Value());
            }
        }
        if (m_Chamo != null && m_Chamo.GetHaveQuestID() != 0 && m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
            if (pCsvData.Misson_Type == 13)
            {
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(0, m_Chamo.GetHaveQuestID(), 2, m_Chamo.GetCurrent_Mission_Value());
            }
        }
        if (m_Darje != null && m_Darje.GetHaveQuestID() != 0 && m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());
            if (pCsvData.Misson_Type == 13)
            {
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(1, m_Darje.GetHaveQuestID(), 2, m_Darje.GetCurrent_Mission_Value());
            }
        }
        if (m_Mate != null && m_Mate.GetHaveQuestID() != 0 && m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
            if (pCsvData.Misson_Type == 13)
            {
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(4, m_Mate.GetHaveQuestID(), 2, m_Mate.GetCurrent_Mission_Value());
            }
        }
    }

    /// <summary>
    /// 퀘스트 CurrentCount 갱신 (미션타입 14)
    /// 장갑변경
    /// </summary>
    public static void Checking_SnowGlove_Change(int itemCode)
    {
        // Mission type 14 follows the same pattern. itemCode feeds the time-limited check, and any
        // holder with a type 14 quest in progress sends a state update regardless of the code.
        TimeLimit_Constant_QuestMgr.CheckingMisson(14, itemCode);

        if (m_Sage != null && m_Sage.GetHaveQuestID() != 0 && m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());
            if (pCsvData.Misson_Type == 14)
            {
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(2, m_Sage.GetHaveQuestID(), 2, m_Sage.GetCurrent_Mission_Value());
            }
        }
        if (m_Thyme != null && m_Thyme.GetHaveQuestID() != 0 && m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
            if (pCsvData.Misson_Type == 14)
            {
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(3, m_Thyme.GetHaveQuestID(), 2, m_Thyme.GetCurrent_Mission_Value());
            }
        }
        if (m_Chamo != null && m_Chamo.GetHaveQuestID() != 0 && m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
            if (pCsvData.Misson_Type == 14)
            {
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(0, m_Chamo.GetHaveQuestID(), 2, m_Chamo.GetCurrent_Mission_Value());
            }
        }
        if (m_Darje != null && m_Darje.GetHaveQuestID() != 0 && m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());
            if (pCsvData.Misson_Type == 14)
            {
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(1, m_Darje.GetHaveQuestID(), 2, m_Darje.GetCurrent_Mission_Value());
            }
        }
        if (m_Mate != null && m_Mate.GetHaveQuestID() != 0 && m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
            if (pCsvData.Misson_Type == 14)
            {
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(4, m_Mate.GetHaveQuestID(), 2, m_Mate.GetCurrent_Mission_Value());
            }
        }
    }

    /// <summary>
    /// 퀘스트 CurrentCount 갱신 (미션타입 9)
    /// 가루 뿌려주기
    /// </summary>
    public static void Checking_Friend_MagicPowder()
    {
        // Mission type 9 is handled as a counter, unlike the state-update checks above. Each
        // matching holder calls AddCurrent_Mission_Value, and the value it returns is sent in a
        // count packet.
        TimeLimit_Constant_QuestMgr.CheckingMisson(9, 0);

        if (m_Sage != null && m_Sage.GetHaveQuestID() != 0 && m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());
            if (pCsvData.Misson_Type == 9)
            {
                // The return value is stored in the shared static CurrentCount and sent as it is.
                // The next matching holder overwrites it with its own count.
                CurrentCount = m_Sage.AddCurrent_Mission_Value();
                // The count packet has no constant state argument. It carries only the slot
                // number, the quest ID and the count that AddCurrent_Mission_Value returned.
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(2, m_Sage.GetHaveQuestID(), CurrentCount);
            }
        }
        if (m_Thyme != null && m_Thyme.GetHaveQuestID() != 0 && m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
            if (pCsvData.Misson_Type == 9)
            {
                CurrentCount = m_Thyme.AddCurrent_Mission_Value();
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(3, m_Thyme.GetHaveQuestID(), CurrentCount);
            }
        }
        if (m_Chamo != null && m_Chamo.GetHaveQuestID() != 0 && m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
            if (pCsvData.Misson_Type == 9)
            {
                CurrentCount = m_Chamo.AddCurrent_Mission_Value();
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(0, m_Chamo.GetHaveQuestID(), CurrentCount);
            }
        }
        if (m_Darje != null && m_Darje.GetHaveQuestID() != 0 && m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());
            if (pCsvData.Misson_Type == 9)
            {
                CurrentCount = m_Darje.AddCurrent_Mission_Value();
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(1, m_Darje.GetHaveQuestID(), CurrentCount);
            }
        }
        if (m_Mate != null && m_Mate.GetHaveQuestID() != 0 && m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
            if (pCsvData.Misson_Type == 9)
            {
                CurrentCount = m_Mate.AddCurrent_Mission_Value();
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(4, m_Mate.GetHaveQuestID(), CurrentCount);
            }
        }
    }

    /// <summary>
    /// 퀘스트 CurrentCount 갱신 (미션타입 8)
    /// 정원방문
    /// </summary>
    public static void Checking_Visit_Friend()
    {
        // Checks mission type 8 with event value 0. The first holder's block differs only in that
        // it logs the quest ID, the state and the row type around the same conditions.
        TimeLimit_Constant_QuestMgr.CheckingMisson(8, 0);

        // The null test is split from the quest tests here so that the logging runs for a non-null
        // holder even when it has no quest or is not in progress.
        if (m_Sage != null)
        {
            if (Util.IsLoging)
            {
                Util.Log("m_Sage.GetHaveQuestID() : " + m_Sage.GetHaveQuestID());
                Util.Log("m_Sage.GetHaveQuestState() : " + m_Sage.GetHaveQuestState());
            }
            if (m_Sage.GetHaveQuestID() != 0 && m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
            {
                pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());
                // This log runs after the lookup, so it shows the type of the row just read,
                // whether or not that type is 8.
                if (Util.IsLoging)
                {
                    Util.Log("pCsvData.Misson_Type : " + pCsvData.Misson_Type);
                }
                // From this point the result matches the other holders: a type 8 row sends a state
                // update with the current mission value.
                if (pCsvData.Misson_Type == 8)
                {
                    PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(2, m_Sage.GetHaveQuestID(), 2, m_Sage.GetCurrent_Mission_Value());
                }
            }
        }
        if (m_Thyme != null && m_Thyme.GetHaveQuestID() != 0 && m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
            if (pCsvData.Misson_Type == 8)
            {
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(3, m_Thyme.GetHaveQuestID(), 2, m_Thyme.GetCurrent_Mission_Value());
            }
        }
        if (m_Chamo != null && m_Chamo.GetHaveQuestID() != 0 && m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
            if (pCsvData.Misson_Type == 8)
            {
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(0, m_Chamo.GetHaveQuestID(), 2, m_Chamo.GetCurrent_Mission_Value());
            }
        }
        if (m_Darje != null && m_Darje.GetHaveQuestID() != 0 && m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());
            if (pCsvData.Misson_Type == 8)
            {
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(1, m_Darje.GetHaveQuestID(), 2, m_Darje.GetCurrent_Mission_Value());
            }
        }
        if (m_Mate != null && m_Mate.GetHaveQuestID() != 0 && m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
            if (pCsvData.Misson_Type == 8)
            {
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(4, m_Mate.GetHaveQuestID(), 2, m_Mate.GetCurrent_Mission_Value());
            }
        }
    }

    /// <summary>
    /// 퀘스트 CurrentCount 갱신 (미션타입 18)
    /// 오브젝트 수확하기
    /// </summary> 
    public static void Checking_ObjectHarvest(int ItemCode)
    {
        // ItemCode is used twice. It goes to the time-limited check, and it is also compared below
        // with each row's Misson_ID.
        TimeLimit_Constant_QuestMgr.CheckingMisson(18, ItemCode);
        
        if (m_Sage != null && m_Sage.GetHaveQuestID() != 0 && m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());
            // Both the type and the ID must match. With ItemCode 1005, a type 18 row whose
            // Misson_ID is 1005 counts, while one whose Misson_ID is 1006 is left unchanged and
            // sends nothing.
            if (pCsvData.Misson_Type == 18 && pCsvData.Misson_ID == ItemCode)
            {
                // As in the type 9 check, a match calls AddCurrent_Mission_Value and reports the
                // returned count through the shared CurrentCount field.
                CurrentCount = m_Sage.AddCurrent_Mission_Value();
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(2, m_Sage.GetHaveQuestID(), CurrentCount);
            }
        }
        if (m_Thyme != null && m_Thyme.GetHaveQuestID() != 0 && m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
            if (pCsvData.Misson_Type == 18 && pCsvData.Misson_ID == ItemCode)
            {
                CurrentCount = m_Thyme.AddCurrent_Mission_Value();
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(3, m_Thyme.GetHaveQuestID(), CurrentCount);
            }
        }
        if (m_Chamo != null && m_Chamo.GetHaveQuestID() != 0 && m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
            if (pCsvData.Misson_Type == 18 && pCsvData.Misson_ID == ItemCode)
            {
                CurrentCount = m_Chamo.AddCurrent_Mission_Value();
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(0, m_Chamo.GetHaveQuestID(), CurrentCount);
            }
        }
        if (m_Darje != null && m_Darje.GetHaveQuestID() != 0 && m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());
            if (pCsvData.Misson_Type == 18 && pCsvData.Misson_ID == ItemCode)
            {
                CurrentCount = m_Darje.AddCurrent_Mission_Value();
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(1, m_Darje.GetHaveQuestID(), CurrentCount);
            }
        }
        // If several holders have a type 18 quest for the same item, each gets its own count
        // packet, in Sage, Thyme, Chamo, Darje, Mate order.
        if (m_Mate != null && m_Mate.GetHaveQuestID() != 0 && m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
            if (pCsvData.Misson_Type == 18 && pCsvData.Misson_ID == ItemCode)
            {
                CurrentCount = m_Mate.AddCurrent_Mission_Value();
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(4, m_Mate.GetHaveQuestID(), CurrentCount);
            }
        }
    }
}
