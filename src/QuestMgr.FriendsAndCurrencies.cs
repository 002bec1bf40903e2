/*
 * Advances the player's in-progress quests when game events occur: friend actions, cooperative
 * accepts, currency gains, expansions, friend-room hearts and building upgrades. Each public
 * method first passes its mission type and amount to TimeLimit_Constant_QuestMgr.CheckingMisson.
 * It then visits five quest holders in a fixed order: m_Sage, m_Thyme, m_Chamo, m_Darje, m_Mate. A
 * holder is acted on only when it exists, has a nonzero quest ID, is in HaveQuest_Progress_State
 * and its row in pCsv has the method's Misson_Type. Counting methods report a new count with
 * Send_PK_CM_UPDATE_INGQUEST_CURCOUNT, threshold methods report with
 * Send_PK_CM_UPDATE_INGQUEST_STATE, and both share the static scratch fields pCsvData and
 * CurrentCount.
 */
using UnityEngine;

public static partial class QuestMgr
{
    /// <summary>
    /// Handles mission type 37 with no amount. Each matching in-progress holder gets one
    /// AddCurrent_Mission_Value() call, and the returned value is reported. Holders are
    /// independent, so if two slots both carry a type 37 quest, both advance and two packets go
    /// out, in the order Sage, Thyme, Chamo, Darje, Mate.
    /// </summary>
    public static void Checking_RandomFriend()
    {
        // The time-limited manager is told first, with a zero amount, whether or not any regular
        // holder matches. It runs even when all five holders are null.
        TimeLimit_Constant_QuestMgr.CheckingMisson(37, 0);

        // All three tests are needed. The null check guards the calls that follow, a quest ID of 0
        // leaves nothing to look up, and only the progress state may be advanced. The &&
        // short-circuit keeps the later calls off a null holder.
        if (m_Sage != null && m_Sage.GetHaveQuestID() != 0 &&
            m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            // pCsvData is a shared static field, so each lookup overwrites it. When the method
            // returns, it holds the row of the last holder that passed the gate.
            pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());

            // A holder in progress can be on any mission type. The row's Misson_Type filters out
            // quests that this event does not count.
            if (pCsvData.Misson_Type == 37)
            {
                // CurrentCount takes the holder's own return value rather than being computed
                // here, so the packet below carries whatever the holder reports after the
                // increment.
                CurrentCount = m_Sage.AddCurrent_Mission_Value();
                // The first argument is the slot index. In this file m_Sage always sends 2,
                // m_Thyme 3, m_Chamo 0, m_Darje 1 and m_Mate 4, so the slot numbers do not follow
                // the order in which holders are checked.
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(2, m_Sage.GetHaveQuestID(), CurrentCount);
            }
        }

        // Same gate as the m_Sage block. Any change to the gating rule has to be repeated in all
        // five blocks of every method here.
        if (m_Thyme != null && m_Thyme.GetHaveQuestID() != 0 &&
            m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());

            if (pCsvData.Misson_Type == 37)
            {
                // m_Thyme advances independently of m_Sage, so both can move on the same call if
                // both hold a type 37 quest.
                CurrentCount = m_Thyme.AddCurrent_Mission_Value();
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(3, m_Thyme.GetHaveQuestID(), CurrentCount);
            }
        }

        if (m_Chamo != null && m_Chamo.GetHaveQuestID() != 0 &&
            m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());

            if (pCsvData.Misson_Type == 37)
            {
                CurrentCount = m_Chamo.AddCurrent_Mission_Value();
                // m_Chamo reports as slot 0 even though it is checked third. Keep this index
                // paired with m_Chamo if the blocks are reordered.
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(0, m_Chamo.GetHaveQuestID(), CurrentCount);
            }

        }

        if (m_Darje != null && m_Darje.GetHaveQuestID() != 0 &&
            m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());

            if (pCsvData.Misson_Type == 37)
            {
                // m_Darje pairs with slot 1. The pairing is fixed per holder, not derived from
                // position.
                CurrentCount = m_Darje.AddCurrent_Mission_Value();
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(1, m_Darje.GetHaveQuestID(), CurrentCount);
            }
        }

        if (m_Mate != null && m_Mate.GetHaveQuestID() != 0 &&
            m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());

            if (pCsvData.Misson_Type == 37)
            {
                CurrentCount = m_Mate.AddCurrent_Mission_Value();
                // m_Mate is checked last and pairs with slot 4. After this block, CurrentCount
                // holds the last count that was sent, if any.
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(4, m_Mate.GetHaveQuestID(), CurrentCount);
            }
        }
    }

    /// <summary>
    /// Same flow as Checking_RandomFriend, but for mission type 16. There is no amount parameter,
    /// so each call moves every matching holder by whatever a single AddCurrent_Mission_Value()
    /// step gives.
    /// </summary>
    public static void Checking_Coop_Accept()
    {
        // A zero amount is passed here too, so the time-limited manager is driven only by the type
        // number.
        TimeLimit_Constant_QuestMgr.CheckingMisson(16, 0);

        if (m_Sage != null && m_Sage.GetHaveQuestID() != 0 &&
            m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());

            // Only type 16 rows advance. A holder on a type 37 quest passes the state gate above
            // but is left untouched here.
            if (pCsvData.Misson_Type == 16)
            {
                // The holder's returned value, not a local increment, is stored in CurrentCount
                // and sent, so the packet matches the holder's own state.
                CurrentCount = m_Sage.AddCurrent_Mission_Value();
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(2, m_Sage.GetHaveQuestID(), CurrentCount);
            }
        }

        if (m_Thyme != null && m_Thyme.GetHaveQuestID() != 0 &&
            m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());

            if (pCsvData.Misson_Type == 16)
            {
                CurrentCount = m_Thyme.AddCurrent_Mission_Value();
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(3, m_Thyme.GetHaveQuestID(), CurrentCount);
            }
        }

        if (m_Chamo != null && m_Chamo.GetHaveQuestID() != 0 &&
            m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());

            if (pCsvData.Misson_Type == 16)
            {
                CurrentCount = m_Chamo.AddCurrent_Mission_Value();
                // Slot 0 belongs to m_Chamo in this method as in the others.
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(0, m_Chamo.GetHaveQuestID(), CurrentCount);
            }

        }

        if (m_Darje != null && m_Darje.GetHaveQuestID() != 0 &&
            m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());

            if (pCsvData.Misson_Type == 16)
            {
                CurrentCount = m_Darje.AddCurrent_Mission_Value();
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(1, m_Darje.GetHaveQuestID(), CurrentCount);
            }
        }

        if (m_Mate != null && m_Mate.GetHaveQuestID() != 0 &&
            m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());

            if (pCsvData.Misson_Type == 16)
            {
                CurrentCount = m_Mate.AddCurrent_Mission_Value();
                // Last holder. If no holder matched, no packet at all is sent by this method,
                // though the time-limited manager was still called.
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(4, m_Mate.GetHaveQuestID(), CurrentCount);
            }
        }
    }

	// 마법현혹 획득현황
	public static void Checking_MegicPowder_Gain_QuestCondition ( int Gap ) 
	{
		// Adds a caller-supplied amount, Gap, to every in-progress holder whose quest is mission
		// type 50. The same Gap is applied to each matching holder, so one event can move several
		// quests. Logging happens only when Util.IsLoging is set and does not affect the counts.
		if(Util.IsLoging)
		{
			Util.Log ( "Checking_MegicPowder_Gain_QuestCondition() : " + Gap);
		}// if
			 
		// Gap goes through unchanged to the time-limited manager before any regular holder is
		// touched. No sign or range check is made on it here, so a zero or negative Gap reaches
		// both managers as given.
		TimeLimit_Constant_QuestMgr.CheckingMisson ( 50, Gap ) ; 
			
        if ( m_Sage != null && 
             m_Sage.GetHaveQuestID() != 0 && 
             m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State )
        {
            pCsvData = pCsv.GetData ( m_Sage.GetHaveQuestID() ) ; 

            if(Util.IsLoging)
            {
                // The type is logged before the type check. The log therefore shows the row type
                // of every in-progress holder, including ones that will not advance.
                Util.Log("pCsvData.Misson_Type : " + pCsvData.Misson_Type);
            }// if

            if ( pCsvData.Misson_Type == 50 ) 
            {
                // Unlike the type 37 and 16 handlers, the amount comes from Gap. With Gap = 30,
                // the value reported is whatever AddCurrent_Mission_Value(30) returns, not 30
                // itself.
                CurrentCount = m_Sage.AddCurrent_Mission_Value ( Gap ) ; 

                if(Util.IsLoging)
                {
                    Util.Log("CurrentCount : " + CurrentCount);
                }

                // The packet carries the holder's returned count rather than Gap, so the receiver
                // gets a total and not the increment.
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT (2, m_Sage.GetHaveQuestID(), CurrentCount) ; 
            }
        }

        if ( m_Thyme != null && 
             m_Thyme.GetHaveQuestID() != 0 &&
             m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State )
        {
            pCsvData = pCsv.GetData ( m_Thyme.GetHaveQuestID() );

            if(Util.IsLoging)
            {
                Util.Log("pCsvData.Misson_Type : " + pCsvData.Misson_Type);
            }// if

            if ( pCsvData.Misson_Type == 50 ) 
            {
                // m_Thyme receives the same Gap as m_Sage. The amount is not split or consumed
                // between holders.
                CurrentCount = m_Thyme.AddCurrent_Mission_Value ( Gap ) ; 

                if(Util.IsLoging)
                {
                    Util.Log("CurrentCount : " + CurrentCount);
                }

                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT (3, m_Thyme.GetHaveQuestID(), CurrentCount) ; 
            }
        }

        if ( m_Chamo != null && 
             m_Chamo.GetHaveQuestID() != 0 &&
             m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State )
        {
            pCsvData = pCsv.GetData ( m_Chamo.GetHaveQuestID() ) ; 

            if(Util.IsLoging)
            {
                Util.Log("pCsvData.Misson_Type : " + pCsvData.Misson_Type);
            }// if

            if ( pCsvData.Misson_Type == 50 ) 
            {
                // m_Chamo is advanced by the full Gap as well, even if an earlier holder already
                // took it.
                CurrentCount = m_Chamo.AddCurrent_Mission_Value ( Gap ) ; 

                if(Util.IsLoging)
                {
                    Util.Log("CurrentCount : " + CurrentCount);
                }

                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT (0, m_Chamo.GetHaveQuestID(), CurrentCount) ; 
            }

        }

        if ( m_Darje != null && 
             m_Darje.GetHaveQuestID() != 0 &&
             m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State )
        {
            pCsvData = pCsv.GetData ( m_Darje.GetHaveQuestID() ) ; 

            if(Util.IsLoging)
            {
                Util.Log("pCsvData.Misson_Type : " + pCsvData.Misson_Type);
            }// if

            if ( pCsvData.Misson_Type == 50 ) 
            {
                // Same amount-based step for m_Darje, reported as slot 1.
                CurrentCount = m_Darje.AddCurrent_Mission_Value ( Gap ) ; 

                if(Util.IsLoging)
                {
                    Util.Log("CurrentCount : " + CurrentCount);
                }

                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT (1, m_Darje.GetHaveQuestID(), CurrentCount) ; 
            }

        }

        if ( m_Mate != null && 
             m_Mate.GetHaveQuestID() != 0 &&
             m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State )
        {
            pCsvData = pCsv.GetData ( m_Mate.GetHaveQuestID() ) ; 

            if(Util.IsLoging)
            {
                Util.Log("pCsvData.Misson_Type : " + pCsvData.Misson_Type);
            }// if

            if ( pCsvData.Misson_Type == 50 ) 
            {
                // m_Mate is last. CurrentCount afterwards holds the most recently sent count,
                // which other code reading the shared field will see.
                CurrentCount = m_Mate.AddCurrent_Mission_Value ( Gap ) ; 

                if(Util.IsLoging)
                {
                    Util.Log("CurrentCount : " + CurrentCount);
                }

                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT (4, m_Mate.GetHaveQuestID(), CurrentCount) ; 
            }

        }
	
	}   // func : Checking_MegicPowder_Gain_QuestCondition ()


	// 코인획득
	public static void Checking_Coin_QuestCondition ( int Gap ) 
	{
		// Same amount-based flow as the type 50 handler, applied to mission type 48. Gap is logged
		// on entry when logging is on.
		if(Util.IsLoging) Util.Log("Checking_Coin_QuestCondition() : Gap " + Gap);

		// Gap reaches the time-limited manager as well, so one call can advance both a
		// time-limited type 48 mission and a regular one.
		TimeLimit_Constant_QuestMgr.CheckingMisson ( 48, Gap ) ;
		
        if ( m_Sage != null && 
             m_Sage.GetHaveQuestID() != 0 &&
             m_Sage.GetHaveQuestState () == QuestData.HaveQuestState.HaveQuest_Progress_State )
        {
            pCsvData = pCsv.GetData ( m_Sage.GetHaveQuestID() ) ; 

            if(Util.IsLoging)
            {
                Util.Log("pCsvData.Misson_Type : " + pCsvData.Misson_Type);
            }// if

            // Only type 48 matches. A type 50 quest on this holder is not advanced by this event,
            // even though both handlers take a Gap.
            if ( pCsvData.Misson_Type == 48 ) 
            {
                // Example: Gap = 500 calls AddCurrent_Mission_Value(500) on m_Sage, and the value
                // that call returns becomes CurrentCount for the packet below.
                CurrentCount = m_Sage.AddCurrent_Mission_Value ( Gap ) ; 

                if(Util.IsLoging)
                {
                    Util.Log("CurrentCount : " + CurrentCount);
                }

                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT (2, m_Sage.GetHaveQuestID(), CurrentCount) ; 
            }
        }

        if ( m_Thyme != null && 
             m_Thyme.GetHaveQuestID() != 0 &&
             m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State )
        {
            pCsvData = pCsv.GetData ( m_Thyme.GetHaveQuestID() ) ; 

            if(Util.IsLoging)
            {
                Util.Log("pCsvData.Misson_Type : " + pCsvData.Misson_Type);
            }// if

            if ( pCsvData.Misson_Type == 48 ) 
            {
                // m_Thyme gets the same 500 independently. Nothing here caps the count at the
                // row's Misson_Value.
                CurrentCount = m_Thyme.AddCurrent_Mission_Value ( Gap ) ; 

                if(Util.IsLoging)
                {
                    Util.Log("CurrentCount : " + CurrentCount);
                }

                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT (3, m_Thyme.GetHaveQuestID(), CurrentCount) ; 
            }
        }

        if ( m_Chamo != null && 
             m_Chamo.GetHaveQuestID() != 0 &&
             m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State )
        {
            pCsvData = pCsv.GetData ( m_Chamo.GetHaveQuestID() ) ; 

            if(Util.IsLoging)
            {
                Util.Log("pCsvData.Misson_Type : " + pCsvData.Misson_Type);
            }// if

            if ( pCsvData.Misson_Type == 48 ) 
            {
                // m_Chamo's count is updated before the send, so the packet never carries a stale
                // value from an earlier holder.
                CurrentCount = m_Chamo.AddCurrent_Mission_Value ( Gap ) ; 

                if(Util.IsLoging)
                {
                    Util.Log("CurrentCount : " + CurrentCount);
                }

                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT (0, m_Chamo.GetHaveQuestID(), CurrentCount) ; 
            }

        }

        if ( m_Darje != null && 
             m_Darje.GetHaveQuestID() != 0 &&
             m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State )
        {
            pCsvData = pCsv.GetData ( m_Darje.GetHaveQuestID() ) ; 

            if(Util.IsLoging)
            {
                Util.Log("pCsvData.Misson_Type : " + pCsvData.Misson_Type);
            }// if

            if ( pCsvData.Misson_Type == 48 ) 
            {
                // Same step for m_Darje. Slot 1 is used in the packet.
                CurrentCount = m_Darje.AddCurrent_Mission_Value ( Gap ) ; 

                if(Util.IsLoging)
                {
                    Util.Log("CurrentCount : " + CurrentCount);
                }

                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT (1, m_Darje.GetHaveQuestID(), CurrentCount) ; 
            }

        }

        if ( m_Mate != null && 
             m_Mate.GetHaveQuestID() != 0 &&
             m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State )
        {
            pCsvData = pCsv.GetData ( m_Mate.GetHaveQuestID() ) ; 

            if(Util.IsLoging)
            {
                Util.Log("pCsvData.Misson_Type : " + pCsvData.Misson_Type);
            }// if

            if ( pCsvData.Misson_Type == 48 ) 
            {
                // Final holder. The per-holder log lines are the only trace of which rows were
                // skipped by the type check.
                CurrentCount = m_Mate.AddCurrent_Mission_Value ( Gap ) ; 

                if(Util.IsLoging)
                {
                    Util.Log("CurrentCount : " + CurrentCount);
                }

                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT (4, m_Mate.GetHaveQuestID(), CurrentCount) ; 
            }

        }
			
	}   // func : Checking_Coin_QuestCondition ()


    /// <summary>
    /// Mission type 46 advances by one step per call, as in the type 37 and 16 handlers. The
    /// difference is that it logs the count next to the row's Misson_Value.
    /// </summary>
    public static void Checking_Heart_byFriendRoom_QuestCondition()
    {
        if (Util.IsLoging)
        {
            Util.Log("Checking_Heart_byFriendRoom_QuestCondition()");
        }

        // Zero amount for the time-limited manager, matching the argument-free increments below.
        TimeLimit_Constant_QuestMgr.CheckingMisson(46, 0);

        if (m_Sage != null && m_Sage.GetHaveQuestID() != 0 &&
            m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());

            if (pCsvData.Misson_Type == 46)
            {
                CurrentCount = m_Sage.AddCurrent_Mission_Value();

                if (Util.IsLoging)
                {
                    // Misson_Value is only logged. No comparison with CurrentCount happens here,
                    // so reaching the target does not send a state packet from this method.
                    Util.Log("CurrentCount : " + CurrentCount + " / Misson_Value : " + pCsvData.Misson_Value);
                }
                // Only the count packet is sent, even when the logged count has reached or passed
                // Misson_Value.
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(2, m_Sage.GetHaveQuestID(), CurrentCount);
            }
        }

        if (m_Thyme != null && m_Thyme.GetHaveQuestID() != 0 &&
            m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());

            if (pCsvData.Misson_Type == 46)
            {
                CurrentCount = m_Thyme.AddCurrent_Mission_Value();

                if (Util.IsLoging)
                {
                    Util.Log("CurrentCount : " + CurrentCount + " / Misson_Value : " + pCsvData.Misson_Value);
                }
                // m_Thyme follows the same path, with slot 3 in the packet.
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(3, m_Thyme.GetHaveQuestID(), CurrentCount);
            }
        }

        if (m_Chamo != null && m_Chamo.GetHaveQuestID() != 0 &&
            m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());

            if (pCsvData.Misson_Type == 46)
            {
                CurrentCount = m_Chamo.AddCurrent_Mission_Value();

                if (Util.IsLoging)
                {
                    Util.Log("CurrentCount : " + CurrentCount + " / Misson_Value : " + pCsvData.Misson_Value);
                }
                // m_Chamo uses slot 0. The log line reads pCsvData, which at this point is
                // m_Chamo's row because it was just reassigned.
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(0, m_Chamo.GetHaveQuestID(), CurrentCount);
            }

        }

        if (m_Darje != null && m_Darje.GetHaveQuestID() != 0 &&
            m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());

            if (pCsvData.Misson_Type == 46)
            {
                CurrentCount = m_Darje.AddCurrent_Mission_Value();

                if (Util.IsLoging)
                {
                    Util.Log("CurrentCount : " + CurrentCount + " / Misson_Value : " + pCsvData.Misson_Value);
                }
                // m_Darje uses slot 1.
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(1, m_Darje.GetHaveQuestID(), CurrentCount);
            }
        }

        if (m_Mate != null && m_Mate.GetHaveQuestID() != 0 &&
            m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());

            if (pCsvData.Misson_Type == 46)
            {
                CurrentCount = m_Mate.AddCurrent_Mission_Value();

                if (Util.IsLoging)
                {
                    Util.Log("CurrentCount : " + CurrentCount + " / Misson_Value : " + pCsvData.Misson_Value);
                }
                // m_Mate uses slot 4 and is the last holder checked.
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(4, m_Mate.GetHaveQuestID(), CurrentCount);
            }
        }
    }

	// 마법현혹 확장
	public static void Checking_MagicPowderExpanad_QuestCondition ( int Expand )
	{
		// Mission type 44 is a threshold check rather than a counter. Expand is the value compared
		// against each matching row, and no holder's mission value is changed. Expand is also
		// handed to the time-limited manager first.
		TimeLimit_Constant_QuestMgr.CheckingMisson ( 44, Expand ) ;

        if ( m_Sage != null && 
             m_Sage.GetHaveQuestID() != 0 &&
             m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State )
        {
            pCsvData = pCsv.GetData ( m_Sage.GetHaveQuestID() ) ; 

            // Example: with Misson_Value = 3, Expand = 2 sends nothing, while Expand = 3 or more
            // sends the state packet. Equality counts as reaching the target.
            if ( pCsvData.Misson_Type == 44 && 
                 Expand >= pCsvData.Misson_Value ) 
            {
                // State value 2 is sent with the holder's stored mission value. This method never
                // updates that value, so the number sent is whatever the holder already held, not
                // Expand.
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE( 2, m_Sage.GetHaveQuestID(), 2, 
                    m_Sage.GetCurrent_Mission_Value() ) ; 
            }
        }

        if ( m_Thyme != null && 
             m_Thyme.GetHaveQuestID() != 0 &&
             m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State )
        {
            pCsvData = pCsv.GetData ( m_Thyme.GetHaveQuestID() ) ; 

            // Each holder is compared against its own row's Misson_Value, so one Expand can
            // satisfy one holder and not another.
            if ( pCsvData.Misson_Type == 44 && 
                 Expand >= pCsvData.Misson_Value ) 
            {
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE( 3, m_Thyme.GetHaveQuestID(), 2, 
                    m_Thyme.GetCurrent_Mission_Value() ) ; 
            }
        }

        if ( m_Chamo != null && 
             m_Chamo.GetHaveQuestID() != 0 &&
             m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State )
        {
            pCsvData = pCsv.GetData ( m_Chamo.GetHaveQuestID() ) ; 

            if ( pCsvData.Misson_Type == 44 && 
                 Expand >= pCsvData.Misson_Value ) 
            {
                // m_Chamo sends slot 0 with the same state value 2.
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE( 0, m_Chamo.GetHaveQuestID(), 2, 
                    m_Chamo.GetCurrent_Mission_Value()  ) ; 
            }

        }

        if ( m_Darje != null && 
             m_Darje.GetHaveQuestID() != 0 &&
             m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State )
        {
            pCsvData = pCsv.GetData ( m_Darje.GetHaveQuestID() ) ; 

            if ( pCsvData.Misson_Type == 44 && 
                 Expand >= pCsvData.Misson_Value ) 
            {
                // m_Darje uses slot 1.
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE( 1, m_Darje.GetHaveQuestID(), 2, 
                    m_Darje.GetCurrent_Mission_Value()  ) ; 
            }
        }

        if ( m_Mate != null && 
             m_Mate.GetHaveQuestID() != 0 &&
             m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State )
        {
            pCsvData = pCsv.GetData ( m_Mate.GetHaveQuestID() ) ; 

            if ( pCsvData.Misson_Type == 44 && 
                 Expand >= pCsvData.Misson_Value ) 
            {
                // m_Mate uses slot 4. If Expand is below every target, the only effect of the call
                // is the time-limited check.
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE( 4, m_Mate.GetHaveQuestID(), 2, 
                    m_Mate.GetCurrent_Mission_Value() ) ; 
            }

        }
	
	} // func : Checking_MagicPowderExpanad_QuestCondition ()

	
	  // 친구추가
	public static void Checking_AddFriend_QuestCondition (  ) 
	{
		// Mission type 11 compares the size of Global.m_FriendList_Ex with the row's Misson_Value
		// instead of counting events. The result follows the current list size, so it also
		// reflects friends removed since the last call.
		if(Util.IsLoging)
		{
			Util.Log("@@@@@@@@@@Checking_AddFriend_QuestCondition");
		}
		// A zero amount goes to the time-limited manager. The friend count is used only by the
		// regular holders below.
		TimeLimit_Constant_QuestMgr.CheckingMisson ( 11, 0 ) ;

        if ( m_Sage != null && 
             m_Sage.GetHaveQuestID() != 0 &&
             m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State )
        {
            pCsvData = pCsv.GetData ( m_Sage.GetHaveQuestID() ) ; 

            if ( pCsvData.Misson_Type == 11 ) 
            {
                // Example: with Misson_Value = 5 and 3 entries in the list, the else branch stores
                // 3 and reports 3. With 5 or more entries, the state packet is sent instead.
                if ( Global.m_FriendList_Ex.Count >= pCsvData.Misson_Value )
                {
                    // This branch sends the previously stored mission value, not the list count.
                    // With a target of 5 and a stored value of 3, the state packet carries 3 even
                    // though the list now holds 5.
                    PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE( 2, m_Sage.GetHaveQuestID(), 2, m_Sage.GetCurrent_Mission_Value() ) ; 
                }
                else
                {
                    // The holder's value is set, not added to, so repeated calls with the same
                    // list size report the same count. The set comes before the send, so the local
                    // and sent values agree.
                    m_Sage.SetCurrent_Mission_Value ( Global.m_FriendList_Ex.Count ) ; 
                    // The count is read from the list again rather than from the holder, so it
                    // equals the value just stored.
                    PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT (2, m_Sage.GetHaveQuestID(), Global.m_FriendList_Ex.Count) ; 
                }
            }
        }

        if ( m_Thyme != null && 
             m_Thyme.GetHaveQuestID() != 0 &&
             m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State )
        {
            pCsvData = pCsv.GetData ( m_Thyme.GetHaveQuestID() ) ; 

            if ( pCsvData.Misson_Type == 11 ) 
            {
                if ( Global.m_FriendList_Ex.Count >= pCsvData.Misson_Value )
                {
                    // m_Thyme gets the same threshold test against its own row, with slot 3.
                    PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE( 3, m_Thyme.GetHaveQuestID(), 2, m_Thyme.GetCurrent_Mission_Value() ) ; 
                }
                else
                {
                    m_Thyme.SetCurrent_Mission_Value ( Global.m_FriendList_Ex.Count ) ; 
                    PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT (3, m_Thyme.GetHaveQuestID(), Global.m_FriendList_Ex.Count) ; 
                }
            }
        }

        if ( m_Chamo != null && 
             m_Chamo.GetHaveQuestID() != 0 &&
             m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State )
        {
            pCsvData = pCsv.GetData ( m_Chamo.GetHaveQuestID() ) ; 

            if ( pCsvData.Misson_Type == 11 ) 
            {
                if ( Global.m_FriendList_Ex.Count >= pCsvData.Misson_Value )
                {
                    PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE( 0, m_Chamo.GetHaveQuestID(), 2, m_Chamo.GetCurrent_Mission_Value() ) ; 
                }
                else
                {
                    // m_Chamo is overwritten with the list size and reported as slot 0.
                    m_Chamo.SetCurrent_Mission_Value ( Global.m_FriendList_Ex.Count ) ; 
                    PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT ( 0, m_Chamo.GetHaveQuestID(), Global.m_FriendList_Ex.Count ) ; 
                }
            }

        }

        if ( m_Darje != null && 
             m_Darje.GetHaveQuestID() != 0 &&
             m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State )
        {
            pCsvData = pCsv.GetData ( m_Darje.GetHaveQuestID() ) ; 

            if ( pCsvData.Misson_Type == 11 ) 
            {
                if ( Global.m_FriendList_Ex.Count >= pCsvData.Misson_Value )
                {
                    // m_Darje reaching the target sends state value 2 as slot 1.
                    PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE( 1, m_Darje.GetHaveQuestID(), 2, m_Darje.GetCurrent_Mission_Value() ) ; 
                }
                else
                {
                    m_Darje.SetCurrent_Mission_Value ( Global.m_FriendList_Ex.Count ) ; 
                    PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT ( 1, m_Darje.GetHaveQuestID(), Global.m_FriendList_Ex.Count ) ; 
                }
            }
		}

        if ( m_Mate != null && 
             m_Mate.GetHaveQuestID() != 0 &&
             m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State )
        {
            pCsvData = pCsv.GetData ( m_Mate.GetHaveQuestID() ) ; 

            if ( pCsvData.Misson_Type == 11 ) 
            {
                if ( Global.m_FriendList_Ex.Count >= pCsvData.Misson_Value )
                {
                    PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE( 4, m_Mate.GetHaveQuestID(), 2, m_Mate.GetCurrent_Mission_Value() ) ; 
                }
                else
                {
                    // m_Mate is set to the list size and reported as slot 4. Holders that already
                    // met the target are not reset by this method.
                    m_Mate.SetCurrent_Mission_Value ( Global.m_FriendList_Ex.Count ) ; 
                    PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT ( 4, m_Mate.GetHaveQuestID(), Global.m_FriendList_Ex.Count ) ; 
                }
            }
        }
	}	// func : Checking_AddFriend_QuestCondition ()

	// 테이블 업그레이드
	public static void Checking_Table_Upgrade (  ) 
	{
		// Mission type 19 asks BuildingMgr.GetCountOf for the count of the row's Misson_ID. One
		// such building is enough to send state value 2, and no mission value is changed.
		TimeLimit_Constant_QuestMgr.CheckingMisson ( 19, 0 ) ;
        if ( m_Sage != null && 
             m_Sage.GetHaveQuestID() != 0 &&
             m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State )
        {
            pCsvData = pCsv.GetData ( m_Sage.GetHaveQuestID() ) ; 

            // Misson_ID comes from the row fetched just above, so each holder's check uses its own
            // quest's building ID. GetCountOf is called only after the type has matched, because
            // && stops at the first false test.
            if ( pCsvData.Misson_Type == 19 && 
                 BuildingMgr.GetCountOf(pCsvData.Misson_ID) >= 1 )
            {
                // The state packet reuses the holder's stored mission value, which this method
                // leaves as it was.
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(2, m_Sage.GetHaveQuestID(), 2, m_Sage.GetCurrent_Mission_Value()) ; 
            }
        }

        if ( m_Thyme != null && 
             m_Thyme.GetHaveQuestID() != 0 &&
             m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State )
        {
            pCsvData = pCsv.GetData ( m_Thyme.GetHaveQuestID() ) ; 

            if ( pCsvData.Misson_Type == 19 && 
                 BuildingMgr.GetCountOf(pCsvData.Misson_ID) >= 1 )
            {
                // m_Thyme is checked against its own Misson_ID and reports as slot 3.
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(3, m_Thyme.GetHaveQuestID(), 2, m_Thyme.GetCurrent_Mission_Value()) ; 
            }
        }

        if ( m_Chamo != null && 
             m_Chamo.GetHaveQuestID() != 0 &&
             m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State )
        {
            pCsvData = pCsv.GetData ( m_Chamo.GetHaveQuestID() ) ; 

            if ( pCsvData.Misson_Type == 19 && 
                 BuildingMgr.GetCountOf(pCsvData.Misson_ID) >= 1 )
            {
                // m_Chamo reports as slot 0 once its building count is at least 1.
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(0, m_Chamo.GetHaveQuestID(), 2, m_Chamo.GetCurrent_Mission_Value()) ; 
            }

        }

        if ( m_Darje != null && 
             m_Darje.GetHaveQuestID() != 0 &&
             m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State )
        {
            pCsvData = pCsv.GetData ( m_Darje.GetHaveQuestID() ) ; 

            if ( pCsvData.Misson_Type == 19 && 
                 BuildingMgr.GetCountOf(pCsvData.Misson_ID) >= 1 )
            {
                // m_Darje reports as slot 1 under the same rule.
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(1, m_Darje.GetHaveQuestID(), 2, m_Darje.GetCurrent_Mission_Value()) ; 
            }
        }

        if ( m_Mate != null && 
             m_Mate.GetHaveQuestID() != 0 &&
             m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State )
        {
            pCsvData = pCsv.GetData ( m_Mate.GetHaveQuestID() ) ; 

            if ( pCsvData.Misson_Type == 19 && 
                 BuildingMgr.GetCountOf(pCsvData.Misson_ID) >= 1 )
            {
                // m_Mate reports as slot 4. A count of 0 for its Misson_ID leaves the quest in
                // progress with no packet sent.
                PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(4, m_Mate.GetHaveQuestID(), 2, m_Mate.GetCurrent_Mission_Value()) ; 
            }
        }
	}	// func : Checking_Table_Upgrade ()
}	// class : QuestMgr
