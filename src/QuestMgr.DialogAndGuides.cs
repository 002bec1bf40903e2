public static partial class QuestMgr
{
    /// <summary>
    /// Opens the quest dialog for one quest giver. QuestType picks which of the five giver slots
    /// (Sage, Thyme, Chamo, Darje, Mate) to read. That slot's held-quest state then picks the
    /// dialog page, which is passed to UiMain.Show_Quest with the held quest ID. A quest not yet
    /// accepted maps to the first page, one in progress to the ongoing page, and an ended one to
    /// the end page. Any other state shows nothing.
    /// </summary>
    public static void Click(int QuestType)
    {
        // QuestType arrives as an int, so each case casts a QuestMainType value. A guide type, or
        // any other value that matches no case, falls through the switch with no effect.
        switch (QuestType)
        {
            case(int)QuestMainType.Sage:
                // The state is read again in each branch, but the three states exclude each other,
                // so a click makes at most one Show_Quest call. Example: if the Sage slot holds
                // its quest in the progress state, the first test fails and that quest opens on
                // the Quest_UI_Ing page.
                if (m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_NotAccept_State)
                    UiMain.Show_Quest(m_Sage.GetHaveQuestID(), C_ui_quest.Quest_Ui_State.Quest_UI_First);
                else if (m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                    UiMain.Show_Quest(m_Sage.GetHaveQuestID(), C_ui_quest.Quest_Ui_State.Quest_UI_Ing);
                else if (m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_End_State)
                    UiMain.Show_Quest(m_Sage.GetHaveQuestID(), C_ui_quest.Quest_Ui_State.Quest_UI_End);
                // Each case ends with break, so one click reads only the selected slot.
                break;
            // Same three-way mapping from state to page as the Sage case, reading the Thyme slot.
            case(int)QuestMainType.Thyme:
                if (m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_NotAccept_State)
                    UiMain.Show_Quest(m_Thyme.GetHaveQuestID(), C_ui_quest.Quest_Ui_State.Quest_UI_First);
                else if (m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                    UiMain.Show_Quest(m_Thyme.GetHaveQuestID(), C_ui_quest.Quest_Ui_State.Quest_UI_Ing);
                else if (m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_End_State)
                    UiMain.Show_Quest(m_Thyme.GetHaveQuestID(), C_ui_quest.Quest_Ui_State.Quest_UI_End);
                break;
            // Same mapping for the Chamo slot.
            case(int)QuestMainType.Chamo:
                if (m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_NotAccept_State)
                    UiMain.Show_Quest(m_Chamo.GetHaveQuestID(), C_ui_quest.Quest_Ui_State.Quest_UI_First);
                else if (m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                    UiMain.Show_Quest(m_Chamo.GetHaveQuestID(), C_ui_quest.Quest_Ui_State.Quest_UI_Ing);
                else if (m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_End_State)
                    UiMain.Show_Quest(m_Chamo.GetHaveQuestID(), C_ui_quest.Quest_Ui_State.Quest_UI_End);
                break;
            // Same mapping for the Darje slot.
            case(int)QuestMainType.Darje:
                if (m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_NotAccept_State)
                    UiMain.Show_Quest(m_Darje.GetHaveQuestID(), C_ui_quest.Quest_Ui_State.Quest_UI_First);
                else if (m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                    UiMain.Show_Quest(m_Darje.GetHaveQuestID(), C_ui_quest.Quest_Ui_State.Quest_UI_Ing);
                else if (m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_End_State)
                    UiMain.Show_Quest(m_Darje.GetHaveQuestID(), C_ui_quest.Quest_Ui_State.Quest_UI_End);
                break;
            // Same mapping for the Mate slot. A new giver slot would need its own case here to
            // open any dialog.
            case (int)QuestMainType.Mate:
                if (m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_NotAccept_State)
                    UiMain.Show_Quest(m_Mate.GetHaveQuestID(), C_ui_quest.Quest_Ui_State.Quest_UI_First);
                else if (m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                    UiMain.Show_Quest(m_Mate.GetHaveQuestID(), C_ui_quest.Quest_Ui_State.Quest_UI_Ing);
                else if (m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_End_State)
                    UiMain.Show_Quest(m_Mate.GetHaveQuestID(), C_ui_quest.Quest_Ui_State.Quest_UI_End);
                break;
        }
    }
    /// <summary>
    /// Takes an item code, but in the code shown it only writes a fixed log line. It reads and
    /// changes no quest slot.
    /// </summary>
    public static void Change_Special_Item(int ItemCode)
    {
        // The log line depends on Util.IsLoging, the same switch the chef check below uses. With
        // logging off, this method has no visible effect.
        if (Util.IsLoging)
            Util.Log("++++++++++++++++++++++ Checking_Level");
    }
    // 현재 진행중이 가이드 퀘스트 중에 지정되어 있는지 먼저 확인하고나서 , 지정되었다면? 미션ID 를 리턴해준다
    public static int Checking_SageGuideType(byte GuidType)
    {
        // Only these eight guide types pass. Any other byte returns 0 at once, before a slot or
        // the quest table is touched. The empty block is the path for accepted values.
        if (GuidType == (byte)QuestMainType.BlankGuider || GuidType == (byte)QuestMainType.SuccessGuider || GuidType == (byte)QuestMainType.AlramyGuider || GuidType == (byte)QuestMainType.NoaGuider || GuidType == (byte)QuestMainType.TeheeGuider || GuidType == (byte)QuestMainType.AlramyMirror || GuidType == (byte)QuestMainType.PieroGuider || GuidType == (byte)QuestMainType.WonyGuider)
            { }
        else
            return 0;

        // Only a Sage slot that exists, holds a nonzero quest ID and is in the progress state can
        // match. A quest that is not accepted or has ended returns 0, even if its table row names
        // this guide type.
        if (m_Sage != null && m_Sage.GetHaveQuestID() != 0 && m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        { pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());

            // The row is stored in the shared static pCsvData, which most methods in this file
            // overwrite. It is read right after the assignment. The row must name the same guide
            // type that was asked for; a row for another guider falls through to 0.
            if (pCsvData.Guide_Type == GuidType)
            {
                // A Misson_ID of 0 is reported as 1, so a matching guide quest always yields a
                // nonzero result and 0 keeps meaning no match. Example: an in-progress quest whose
                // row has Guide_Type equal to GuidType and Misson_ID 0 returns 1. The same row
                // with Misson_ID 37 returns 37.
                if (pCsvData.Misson_ID == 0)
                    return 1;
                return pCsvData.Misson_ID;
            }
        }
        // Reached when the slot is null or empty, is not in progress, or its row names a different
        // guide type.
        return 0;
    }
    /// <summary>
    /// Same contract as Checking_SageGuideType, reading the Thyme slot. It returns the matching
    /// mission ID, 1 for a match whose Misson_ID is 0, or 0 otherwise.
    /// </summary>
    public static int Checking_ThymeGuideType(byte GuidType)
    {
        // Same eight-type filter as the Sage version. Changing the accepted guide types means
        // changing all five Checking_*GuideType methods, or they will answer differently for the
        // same byte.
        if (GuidType == (byte)QuestMainType.BlankGuider || GuidType == (byte)QuestMainType.SuccessGuider || GuidType == (byte)QuestMainType.AlramyGuider || GuidType == (byte)QuestMainType.NoaGuider || GuidType == (byte)QuestMainType.TeheeGuider || GuidType == (byte)QuestMainType.AlramyMirror || GuidType == (byte)QuestMainType.PieroGuider || GuidType == (byte)QuestMainType.WonyGuider)
        { }
        else
            return 0;

        // Same guard as the Sage version: the slot must exist, hold a quest and be in progress.
        // Its row then goes into the shared pCsvData.
        if (m_Thyme != null && m_Thyme.GetHaveQuestID() != 0 && m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        { pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
            if (pCsvData.Guide_Type == GuidType)
            {
                // 0 is mapped to 1 so a match never looks like the no-match result.
                if (pCsvData.Misson_ID == 0)
                    return 1;
                return pCsvData.Misson_ID;
            }
        }
        // No match, or the Thyme slot is not in progress.
        return 0;
    }
    /// <summary>
    /// Chamo-slot version of the guide check. Results follow the same rule: the mission ID, 1 when
    /// that ID is 0, or 0.
    /// </summary>
    public static int Checking_ChamoGuideType(byte GuidType)
    {
        if (GuidType == (byte)QuestMainType.BlankGuider || GuidType == (byte)QuestMainType.SuccessGuider || GuidType == (byte)QuestMainType.AlramyGuider || GuidType == (byte)QuestMainType.NoaGuider || GuidType == (byte)QuestMainType.TeheeGuider || GuidType == (byte)QuestMainType.AlramyMirror || GuidType == (byte)QuestMainType.PieroGuider || GuidType == (byte)QuestMainType.WonyGuider)
        { }
        else
            return 0;

        // The Chamo slot must be present, hold a quest and be in progress before the table is
        // read.
        if (m_Chamo != null && m_Chamo.GetHaveQuestID() != 0 && m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
            if (pCsvData.Guide_Type == GuidType)
            {
                // Same mapping of 0 to 1 as the other guide checks.
                if (pCsvData.Misson_ID == 0)
                    return 1;
                return pCsvData.Misson_ID;
            }
        }
        return 0;
    }
    /// <summary>
    /// Darje-slot version of the guide check, with the same filter and the same result rule.
    /// </summary>
    public static int Checking_DarjeGuideType(byte GuidType)
    {
        if (GuidType == (byte)QuestMainType.BlankGuider || GuidType == (byte)QuestMainType.SuccessGuider || GuidType == (byte)QuestMainType.AlramyGuider || GuidType == (byte)QuestMainType.NoaGuider || GuidType == (byte)QuestMainType.TeheeGuider || GuidType == (byte)QuestMainType.AlramyMirror || GuidType == (byte)QuestMainType.PieroGuider || GuidType == (byte)QuestMainType.WonyGuider)
        { }
        else
            return 0;

        // Darje slot guard: it must be non-null, hold a nonzero quest ID and be in progress.
        if (m_Darje != null && m_Darje.GetHaveQuestID() != 0 && m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());
            if (pCsvData.Guide_Type == GuidType)
            {
                // A zero mission ID still counts as a match and is returned as 1.
                if (pCsvData.Misson_ID == 0)
                    return 1;
                return pCsvData.Misson_ID;
            }
        }
        return 0;

    }
    /// <summary>
    /// Mate-slot version of the guide check, with the same filter and result rule.
    /// </summary>
    public static int Checking_MateGuideType(byte GuidType)
    {
        if (GuidType == (byte)QuestMainType.BlankGuider || GuidType == (byte)QuestMainType.SuccessGuider || GuidType == (byte)QuestMainType.AlramyGuider || GuidType == (byte)QuestMainType.NoaGuider || GuidType == (byte)QuestMainType.TeheeGuider || GuidType == (byte)QuestMainType.AlramyMirror || GuidType == (byte)QuestMainType.PieroGuider || GuidType == (byte)QuestMainType.WonyGuider)
        { }
        else
            return 0;

        // Mate slot guard. A quest that is not accepted or has ended gives 0 here.
        if (m_Mate != null && m_Mate.GetHaveQuestID() != 0 && m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
            if (pCsvData.Guide_Type == GuidType)
            {
                // Same mapping of 0 to 1 as the other four guide checks.
                if (pCsvData.Misson_ID == 0)
                    return 1;
                return pCsvData.Misson_ID;
            }
        }
        return 0;
    }
    /// <summary>
    /// Reports whether any of the five slots holds an in-progress quest whose mission type is
    /// EntertheMirrorWorld. Slots are tested in the order Sage, Thyme, Chamo, Darje, Mate. The
    /// method returns at the first hit, so later slots are not looked up once one matches. It sends
    /// no packets.
    /// </summary>
    public static bool IsHave_Modelhouse_QuestCondition()
    {
        
     
        if (m_Sage != null && m_Sage.GetHaveQuestID() != 0 && m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            // Unlike the guide checks, only the mission type matters here; Misson_ID is not
            // compared.
            pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());
            if (pCsvData.Misson_Type == (int)QuestStateType.EntertheMirrorWorld)
                return true;
        }
        // The slots are tested one after another rather than as else-if, so a miss on Sage still
        // lets Thyme and the rest be checked.
        if (m_Thyme != null && m_Thyme.GetHaveQuestID() != 0 && m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
            if (pCsvData.Misson_Type == (int)QuestStateType.EntertheMirrorWorld)
                return true;
        }
        if (m_Chamo != null && m_Chamo.GetHaveQuestID() != 0 && m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
            if (pCsvData.Misson_Type == (int)QuestStateType.EntertheMirrorWorld)
                return true;
        }
        if (m_Darje != null && m_Darje.GetHaveQuestID() != 0 && m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
                pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());
            if (pCsvData.Misson_Type == (int)QuestStateType.EntertheMirrorWorld)
                return true;
        }
        if (m_Mate != null && m_Mate.GetHaveQuestID() != 0 && m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
            if (pCsvData.Misson_Type == (int)QuestStateType.EntertheMirrorWorld)
                return true;
        }
        // False when no slot is in progress with that mission type, including when every slot is
        // null or holds quest ID 0.
        return false;
    }

    /// <summary>
    /// Sends an End request for every in-progress slot whose mission type is EntertheMirrorWorld.
    /// Unlike IsHave_Modelhouse_QuestCondition, it does not stop at the first match. With two such
    /// slots, two packets go out, in the order Sage, Thyme, Chamo, Darje, Mate. The method itself
    /// writes only pCsvData and leaves the state change to PacketSendMgr.
    /// </summary>
    public static void Checking_Modelhouse_QuestCondition()
    {
            // Same guard as the check above, so this method and IsHave_Modelhouse_QuestCondition
            // select the same slots.
            if (m_Sage != null && m_Sage.GetHaveQuestID() != 0 && m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
            {
                pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());
              
                    if (pCsvData.Misson_Type == (int)QuestStateType.EntertheMirrorWorld)
                    {
                        // The End state is sent with the slot's current mission value, so the
                        // count gathered so far goes with the completion request.
                        PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE((int)QuestMainType.Sage, m_Sage.GetHaveQuestID(), (int)QuestMainState.End, m_Sage.GetCurrent_Mission_Value());
                    }
            }
            // Each slot has its own if rather than else-if, so one call can finish quests in
            // several slots.
            if (m_Thyme != null && m_Thyme.GetHaveQuestID() != 0 && m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
            {
                
                pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
               
                    if (pCsvData.Misson_Type == (int)QuestStateType.EntertheMirrorWorld)
                    {
                        PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE((int)QuestMainType.Thyme, m_Thyme.GetHaveQuestID(), (int)QuestMainState.End, m_Thyme.GetCurrent_Mission_Value());
                    }
            }
            if (m_Chamo != null && m_Chamo.GetHaveQuestID() != 0 && m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
            {
                pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
              
                    if (pCsvData.Misson_Type == (int)QuestStateType.EntertheMirrorWorld)
                    {
                        PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE((int)QuestMainType.Chamo, m_Chamo.GetHaveQuestID(), (int)QuestMainState.End, m_Chamo.GetCurrent_Mission_Value());
                    }
            }
            if (m_Darje != null && m_Darje.GetHaveQuestID() != 0 && m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
            {
                pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());
              
                    if (pCsvData.Misson_Type == (int)QuestStateType.EntertheMirrorWorld)
                    {
                        PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE((int)QuestMainType.Darje, m_Darje.GetHaveQuestID(), (int)QuestMainState.End, m_Darje.GetCurrent_Mission_Value());
                    }
            }
            // Last slot in the fixed order, with the same test and the same End request.
            if (m_Mate != null && m_Mate.GetHaveQuestID() != 0 && m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
            {
                pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
             
                    if (pCsvData.Misson_Type == (int)QuestStateType.EntertheMirrorWorld)
                    {
                        PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE((int)QuestMainType.Mate, m_Mate.GetHaveQuestID(), (int)QuestMainState.End, m_Mate.GetCurrent_Mission_Value());
                    }
            }

    }
    /// <summary>
    /// Handles a cooking event for the ID in ChecfID. The ID first goes to the time-limited mission
    /// manager. Then any in-progress slot quest whose mission type is CookingIngredients and whose
    /// Misson_ID equals ChecfID gets an End request.
    /// </summary>
    public static void Checking_Chef_QuestCondition(int ChecfID)
    {
        // This call runs first and without a guard, so the time-limited missions see every ID,
        // even when no slot quest is in progress.
        TimeLimit_Constant_QuestMgr.CheckingMisson((int)QuestStateType.CookingIngredients, ChecfID );
          // Each slot needs a held, in-progress quest before its row is fetched into pCsvData.
          if (m_Sage != null && m_Sage.GetHaveQuestID() != 0 && m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
            {
                pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());
                if (pCsvData.Misson_Type == (int)QuestStateType.CookingIngredients)
                {
                     // The logging here only prints table values and does not change the outcome.
                     // This Sage block logs only the mission ID; the other slots also log the
                     // mission type.
                     if (Util.IsLoging)
                         Util.Log("pCsvData.Misson_ID" + pCsvData.Misson_ID);
                            // The ID must match exactly. A CookingIngredients quest for a
                            // different ID stays in progress.
                            if (pCsvData.Misson_ID == ChecfID)
                        {
                            // Sends the End state with the current mission value. No count is
                            // added for cooking missions in this method.
                            PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE((int)QuestMainType.Sage, m_Sage.GetHaveQuestID(), (int)QuestMainState.End, m_Sage.GetCurrent_Mission_Value());
                        }
                }
            }
            // Thyme block, with the same two-step test: mission type first, then mission ID.
            if (m_Thyme != null && m_Thyme.GetHaveQuestID() != 0 && m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
            {
                
                pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
                // Logs the mission type before it is compared, so a log shows why a quest did or
                // did not match.
                if (Util.IsLoging)
                    Util.Log("pCsvData.Misson_Type" + pCsvData.Misson_Type);
                if (pCsvData.Misson_Type == (int)QuestStateType.CookingIngredients)
                {
                    if (Util.IsLoging)
                         Util.Log("pCsvData.Misson_ID" +pCsvData.Misson_ID);
                    // Only the exact cooked ID completes the Thyme quest.
                    if (pCsvData.Misson_ID == ChecfID)
                        {
                            PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE((int)QuestMainType.Thyme, m_Thyme.GetHaveQuestID(), (int)QuestMainState.End, m_Thyme.GetCurrent_Mission_Value());
                        }
                }
            }
            // Chamo block, with the same type test and ID test as the slots above.
            if (m_Chamo != null && m_Chamo.GetHaveQuestID() != 0 && m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
            {
                pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
                if (Util.IsLoging)
                    Util.Log("pCsvData.Misson_Type" + pCsvData.Misson_Type);
                if (pCsvData.Misson_Type == (int)QuestStateType.CookingIngredients)
                {
                    if (Util.IsLoging)
                         Util.Log("pCsvData.Misson_ID" + pCsvData.Misson_ID);
                      if (pCsvData.Misson_ID == ChecfID)
                        {
                            PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE((int)QuestMainType.Chamo, m_Chamo.GetHaveQuestID(), (int)QuestMainState.End, m_Chamo.GetCurrent_Mission_Value());
                        }
                }
            }
            // Darje block, with the same two-step test.
            if (m_Darje != null && m_Darje.GetHaveQuestID() != 0 && m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
            {
                pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());
                if (Util.IsLoging)
                    Util.Log("pCsvData.Misson_Type" +pCsvData.Misson_Type);
                if (pCsvData.Misson_Type == (int)QuestStateType.CookingIngredients)
                {
                     if (Util.IsLoging)
                         Util.Log("pCsvData.Misson_ID" + pCsvData.Misson_ID);
                        if (pCsvData.Misson_ID == ChecfID)
                        {
                            PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE((int)QuestMainType.Darje, m_Darje.GetHaveQuestID(), (int)QuestMainState.End, m_Darje.GetCurrent_Mission_Value());
                        }
                }
            }
            // Mate block, the last slot checked for a cooking match.
            if (m_Mate != null && m_Mate.GetHaveQuestID() != 0 && m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
            {
                pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
                if (Util.IsLoging)
                    Util.Log("pCsvData.Misson_Type" + pCsvData.Misson_Type);
                if (pCsvData.Misson_Type == (int)QuestStateType.CookingIngredients)
                {
                    if (Util.IsLoging)
                         Util.Log("pCsvData.Misson_ID" +pCsvData.Misson_ID);
                        if (pCsvData.Misson_ID == ChecfID)
                        {
                            PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE((int)QuestMainType.Mate, m_Mate.GetHaveQuestID(), (int)QuestMainState.End, m_Mate.GetCurrent_Mission_Value());
                        }
                }
            }
    }
    /// <summary>
    /// Counts an interior scale action toward count-based quests. The time-limited manager is told
    /// first. Then, for each in-progress slot whose mission type is InteriorObjectScale, ItemID is
    /// looked up in the item attribute table. Only an item whose Layer_Type is Interior_Trans
    /// advances that slot's mission value. The new count is sent as a current-count update, not an
    /// End request.
    /// </summary>
    public static void Checking_Interior_Object_Scale_QuestCondition(int ItemID)
    {
        // This call has no condition, so the time-limited manager gets the event even when the
        // item is unknown or not interior.
        TimeLimit_Constant_QuestMgr.CheckingMisson((int)QuestStateType.InteriorObjectScale, ItemID);
             
            // Only in-progress slots can count. An empty slot or one in another state is skipped
            // before any table lookup.
            if (m_Sage != null && m_Sage.GetHaveQuestID() != 0 && m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
            {
                pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());
               
                    if (pCsvData.Misson_Type == (int)QuestStateType.InteriorObjectScale)
                    {
                        // The item row is looked up inside each matching slot's block, so it is
                        // fetched once per matching slot rather than once per call.
                        D_item_i_attribute._Data pItemCsvData = csvLoader.m_item_i_attribute.GetData(ItemID);
                        // An ItemID missing from the attribute table gives null and is skipped
                        // without counting.
                        if (pItemCsvData != null)
                        {
                            // Exterior items stop here; they are counted by
                            // Checking_Exterior_Object_Scale_QuestCondition instead.
                            if (pItemCsvData.Layer_Type == (int)Object_ExteriorTrans.Interior_Trans)
                            {
                                // CurrentCount is shared static state. It holds what
                                // AddCurrent_Mission_Value returned for this slot, and the next
                                // slot that counts overwrites it.
                                CurrentCount = m_Sage.AddCurrent_Mission_Value();
                                // Sends only the new count. This method never sends an End
                                // request, so completion is not decided here.
                                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)QuestMainType.Sage, m_Sage.GetHaveQuestID(), CurrentCount);
                            }
                        }
                    }
            }
            // Thyme block, with the same item lookup and layer test, advancing the Thyme slot's
            // own mission value.
            if (m_Thyme != null && m_Thyme.GetHaveQuestID() != 0 && m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
            {
                pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
             
                    if (pCsvData.Misson_Type == (int)QuestStateType.InteriorObjectScale)
                    {
                        D_item_i_attribute._Data pItemCsvData = csvLoader.m_item_i_attribute.GetData(ItemID);
                        if (pItemCsvData != null)
                        {
                            if (pItemCsvData.Layer_Type == (int)Object_ExteriorTrans.Interior_Trans)
                            {
                                CurrentCount = m_Thyme.AddCurrent_Mission_Value();
                                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)QuestMainType.Thyme, m_Thyme.GetHaveQuestID(), CurrentCount);
                            }
                        }

                    }
            }
            // Chamo block, with the same interior-layer rule.
            if (m_Chamo != null && m_Chamo.GetHaveQuestID() != 0 && m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
            {
                pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
                
                    if (pCsvData.Misson_Type == (int)QuestStateType.InteriorObjectScale)
                    {
                        D_item_i_attribute._Data pItemCsvData = csvLoader.m_item_i_attribute.GetData(ItemID);
                        if (pItemCsvData != null)
                        {
                            if (pItemCsvData.Layer_Type == (int)Object_ExteriorTrans.Interior_Trans)
                            {
                                CurrentCount = m_Chamo.AddCurrent_Mission_Value();
                                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)QuestMainType.Chamo, m_Chamo.GetHaveQuestID(), CurrentCount);
                            }
                        }
                    }
            }
            // Darje block, with the same interior-layer rule.
            if (m_Darje != null && m_Darje.GetHaveQuestID() != 0 && m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
            {
                pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());
               
                    if (pCsvData.Misson_Type == (int)QuestStateType.InteriorObjectScale)
                    {
                        D_item_i_attribute._Data pItemCsvData = csvLoader.m_item_i_attribute.GetData(ItemID);
                        if (pItemCsvData != null)
                        {
                            if (pItemCsvData.Layer_Type == (int)Object_ExteriorTrans.Interior_Trans)
                            {
                                CurrentCount = m_Darje.AddCurrent_Mission_Value();
                                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)QuestMainType.Darje, m_Darje.GetHaveQuestID(), CurrentCount);
                            }
                        }
                    }
            }
            // Mate block, the last slot that can count an interior scale.
            if (m_Mate != null && m_Mate.GetHaveQuestID() != 0 && m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
            {
                pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
               
                    if (pCsvData.Misson_Type == (int)QuestStateType.InteriorObjectScale)
                    {
                        D_item_i_attribute._Data pItemCsvData = csvLoader.m_item_i_attribute.GetData(ItemID);
                        if (pItemCsvData != null)
                        {
                            if (pItemCsvData.Layer_Type == (int)Object_ExteriorTrans.Interior_Trans)
                            {
                                CurrentCount = m_Mate.AddCurrent_Mission_Value();
                                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)QuestMainType.Mate, m_Mate.GetHaveQuestID(), CurrentCount);
                            }
                        }
                    }
            }
    }
    
    /// <summary>
    /// Counterpart of the interior check for exterior items. It tells the time-limited manager
    /// about ExteriorObjectScale. Then it advances each in-progress ExteriorObjectScale slot by one
    /// call to AddCurrent_Mission_Value, but only when the item's attribute row exists and its
    /// Layer_Type is Exterior_Trans.
    /// </summary>
    public static void Checking_Exterior_Object_Scale_QuestCondition(int ItemID)
    {
        // Runs before, and apart from, the slot checks, so time-limited missions see every
        // exterior scale event.
        TimeLimit_Constant_QuestMgr.CheckingMisson((int)QuestStateType.ExteriorObjectScale, ItemID);
           
            // Same slot guard as every other check in this file: non-null, nonzero quest ID, in
            // progress.
            if (m_Sage != null && m_Sage.GetHaveQuestID() != 0 && m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
            {
                pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());
              
                    if (pCsvData.Misson_Type == (int)QuestStateType.ExteriorObjectScale)
                    {
                        // The item is looked up only after the mission type matches, so slots with
                        // other missions cost no attribute lookup.
                        D_item_i_attribute._Data pItemCsvData = csvLoader.m_item_i_attribute.GetData(ItemID);
                        if (pItemCsvData != null)
                        {
                            // Only Exterior_Trans items count here; interior items are left to the
                            // interior check.
                            if (pItemCsvData.Layer_Type == (int)Object_ExteriorTrans.Exterior_Trans)
                            {
                                // The returned count is stored in the shared CurrentCount and sent
                                // on the next line.
                                CurrentCount = m_Sage.AddCurrent_Mission_Value();
                                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)QuestMainType.Sage, m_Sage.GetHaveQuestID(), CurrentCount);
                            }
                        }
                    }
            }
            // Thyme block, with the same exterior-layer rule.
            if (m_Thyme != null && m_Thyme.GetHaveQuestID() != 0 && m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
            {
                pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
              
                    if (pCsvData.Misson_Type == (int)QuestStateType.ExteriorObjectScale)
                    {
                        D_item_i_attribute._Data pItemCsvData = csvLoader.m_item_i_attribute.GetData(ItemID);
                        if (pItemCsvData != null)
                        {
                            if (pItemCsvData.Layer_Type == (int)Object_ExteriorTrans.Exterior_Trans)
                            {
                                CurrentCount = m_Thyme.AddCurrent_Mission_Value();
                                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)QuestMainType.Thyme, m_Thyme.GetHaveQuestID(), CurrentCount);
                            }
                        }
                    }
            }
            // Chamo block, with the same exterior-layer rule.
            if (m_Chamo != null && m_Chamo.GetHaveQuestID() != 0 && m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
            {
                pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
              
                    if (pCsvData.Misson_Type == (int)QuestStateType.ExteriorObjectScale)
                    {
                        D_item_i_attribute._Data pItemCsvData = csvLoader.m_item_i_attribute.GetData(ItemID);
                        if (pItemCsvData != null)
                        {
                            if (pItemCsvData.Layer_Type == (int)Object_ExteriorTrans.Exterior_Trans)
                            {
                                CurrentCount = m_Chamo.AddCurrent_Mission_Value();
                                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)QuestMainType.Chamo, m_Chamo.GetHaveQuestID(), CurrentCount);
                            }
                        }
                    }
            }
            // Darje block, with the same exterior-layer rule.
            if (m_Darje != null && m_Darje.GetHaveQuestID() != 0 && m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
            {
                pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());
                
                    if (pCsvData.Misson_Type == (int)QuestStateType.ExteriorObjectScale)
                    {
                        D_item_i_attribute._Data pItemCsvData = csvLoader.m_item_i_attribute.GetData(ItemID);
                        if (pItemCsvData != null)
                        {
                            if (pItemCsvData.Layer_Type == (int)Object_ExteriorTrans.Exterior_Trans)
                            {
                                CurrentCount = m_Darje.AddCurrent_Mission_Value();
                                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)QuestMainType.Darje, m_Darje.GetHaveQuestID(), CurrentCount);
                            }
                        }
                    }
            }
            // Mate block, the last slot that can count an exterior scale.
            if (m_Mate != null && m_Mate.GetHaveQuestID() != 0 && m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
            {
                pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
           
                    if (pCsvData.Misson_Type == (int)QuestStateType.ExteriorObjectScale)
                    {
                        D_item_i_attribute._Data pItemCsvData = csvLoader.m_item_i_attribute.GetData(ItemID);
                        if (pItemCsvData != null)
                        {
                            if (pItemCsvData.Layer_Type == (int)Object_ExteriorTrans.Exterior_Trans)
                            {
                                CurrentCount = m_Mate.AddCurrent_Mission_Value();
                                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT((int)QuestMainType.Mate, m_Mate.GetHaveQuestID(), CurrentCount);
                            }
                        }
                    }
            }
    }

    /// <summary>
    /// Entry point for a finished scale action on ItemID. The exterior and interior count checks
    /// run first. The time-limited manager is then told about ObjectScale. Last, each in-progress
    /// slot whose mission type is ObjectScale and whose Misson_ID equals ItemID gets an End
    /// request.
    /// </summary>
    public static void Object_Scale_QuestComplete(int ItemID)
    {
        // Exterior runs before interior. A slot has one mission type and an item has one
        // Layer_Type, so at most one of the two checks counts the item for a given slot.
        Checking_Exterior_Object_Scale_QuestCondition(ItemID);
        Checking_Interior_Object_Scale_QuestCondition(ItemID);


        // This is the third CheckingMisson call for one scale action. The two checks above already
        // sent ExteriorObjectScale and InteriorObjectScale.
        TimeLimit_Constant_QuestMgr.CheckingMisson((int)QuestStateType.ObjectScale, ItemID);
            // Item-specific completion is checked after the count checks, so each slot still runs
            // the same guard.
            if (m_Sage != null && m_Sage.GetHaveQuestID() != 0 && m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
            {
                pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());
             
                    // Both the mission type and the exact item ID must match. Scaling any other
                    // item leaves the quest in progress.
                    if (pCsvData.Misson_Type == (int)QuestStateType.ObjectScale && pCsvData.Misson_ID == ItemID)
                    {
                        // Ends the quest and sends the current mission value with it.
                        PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE((int)QuestMainType.Sage, m_Sage.GetHaveQuestID(), (int)QuestMainState.End, m_Sage.GetCurrent_Mission_Value());
                    }
            }
            // Thyme block, with the same type and item-ID test.
            if (m_Thyme != null && m_Thyme.GetHaveQuestID() != 0 && m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
            {
                pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
               
                    if (pCsvData.Misson_Type == (int)QuestStateType.ObjectScale && pCsvData.Misson_ID == ItemID)
                    {
                        PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE((int)QuestMainType.Thyme, m_Thyme.GetHaveQuestID(), (int)QuestMainState.End, m_Thyme.GetCurrent_Mission_Value());
                    }
            }
            // Chamo block, with the same type and item-ID test.
            if (m_Chamo != null && m_Chamo.GetHaveQuestID() != 0 && m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
            {
                pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
                
                    if (pCsvData.Misson_Type == (int)QuestStateType.ObjectScale && pCsvData.Misson_ID == ItemID)
                    {
                        PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE((int)QuestMainType.Chamo, m_Chamo.GetHaveQuestID(), (int)QuestMainState.End, m_Chamo.GetCurrent_Mission_Value());
                    }
            }
            // Darje block, with the same type and item-ID test.
            if (m_Darje != null && m_Darje.GetHaveQuestID() != 0 && m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
            {
                pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());

                if (pCsvData.Misson_Type == (int)QuestStateType.ObjectScale && pCsvData.Misson_ID == ItemID)
                {
                    PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE((int)QuestMainType.Darje, m_Darje.GetHaveQuestID(), (int)QuestMainState.End, m_Darje.GetCurrent_Mission_Value());
                }
            }
            // Mate block, the last slot checked for a matching scaled item.
            if (m_Mate != null && m_Mate.GetHaveQuestID() != 0 && m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
            {
                pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
           
                    if (pCsvData.Misson_Type == (int)QuestStateType.ObjectScale && pCsvData.Misson_ID == ItemID)
                    {
                        PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE((int)QuestMainType.Mate, m_Mate.GetHaveQuestID(), (int)QuestMainState.End, m_Mate.GetCurrent_Mission_Value());
                    }
            }
    }

    /// <summary>
    /// Same layout for move actions. Exterior_Move_QuestComplete and Interior_Move_QuestComplete
    /// get the item first. The time-limited manager is then told about ObjectMove. Last, each
    /// in-progress slot whose mission type is ObjectMove and whose Misson_ID equals ItemID gets an
    /// End request with its current mission value.
    /// </summary>
    public static void Object_Move_QuestComplete(int ItemID)
    {
        // Exterior first, then interior, in the same order as the scale entry point.
        Exterior_Move_QuestComplete(ItemID);
        Interior_Move_QuestComplete(ItemID);
        // Called after the two layer-specific handlers and before the slot checks.
        TimeLimit_Constant_QuestMgr.CheckingMisson((int)QuestStateType.ObjectMove, ItemID);
       
            // Only a held, in-progress quest is checked for a move match.
            if (m_Sage != null && m_Sage.GetHaveQuestID() != 0 && m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
            {
                pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());
               
                    // Moving a different item, or having a different mission type, leaves the
                    // quest unchanged.
                    if (pCsvData.Misson_Type == (int)QuestStateType.ObjectMove && pCsvData.Misson_ID == ItemID)
                    {
                        PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE((int)QuestMainType.Sage, m_Sage.GetHaveQuestID(), (int)QuestMainState.End, m_Sage.GetCurrent_Mission_Value());
                    }
            }
            // Thyme block, with the same type and item-ID test.
            if (m_Thyme != null && m_Thyme.GetHaveQuestID() != 0 && m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
            {
                pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
        
                    if (pCsvData.Misson_Type == (int)QuestStateType.ObjectMove && pCsvData.Misson_ID == ItemID)
                    {
                        PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE((int)QuestMainType.Thyme, m_Thyme.GetHaveQuestID(), (int)QuestMainState.End, m_Thyme.GetCurrent_Mission_Value());
                    }
            }
            // Chamo block, with the same type and item-ID test.
            if (m_Chamo != null && m_Chamo.GetHaveQuestID() != 0 && m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
            {
              
                pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
                if (pCsvData.Misson_Type == (int)QuestStateType.ObjectMove && pCsvData.Misson_ID == ItemID)
                    {
                        PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE((int)QuestMainType.Chamo, m_Chamo.GetHaveQuestID(), (int)QuestMainState.End, m_Chamo.GetCurrent_Mission_Value());
                    }
            }
            // Darje block, with the same type and item-ID test.
            if (m_Darje != null && m_Darje.GetHaveQuestID() != 0 && m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
            {
                pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());
               
                    if (pCsvData.Misson_Type == (int)QuestStateType.ObjectMove && pCsvData.Misson_ID == ItemID)
                    {
                        PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE((int)QuestMainType.Darje, m_Darje.GetHaveQuestID(), (int)QuestMainState.End, m_Darje.GetCurrent_Mission_Value());
                    }
            }
            // Mate block, the last slot checked. Several slots matching the same item each get
            // their own End request.
            if (m_Mate != null && m_Mate.GetHaveQuestID() != 0 && m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
            {
                pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
                
                    if (pCsvData.Misson_Type == (int)QuestStateType.ObjectMove && pCsvData.Misson_ID == ItemID)
                    {
                        PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE((int)QuestMainType.Mate, m_Mate.GetHaveQuestID(), (int)QuestMainState.End, m_Mate.GetCurrent_Mission_Value());
                    }
            }
    }
}
