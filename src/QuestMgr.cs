/*
 * Keeps quest progress for five NPC characters: Sage, Thyme, Chamo, Darje and Mate. Each has a
 * QuestData that holds a current quest ID, its state, a progress value and the last finished quest
 * ID. Setters update that data. They find the character either from a byte index compared against
 * Static_Npc_Type or from the ten-thousands digit of a quest ID. CheckStartQuest uses the data
 * with the quest CSV table to ask PacketSendMgr for each character's next quest, and hides NPCs
 * with nothing to offer. Finished quests go to the quest UI either directly or through m_EndList,
 * which CheckEndQuest drains one entry per call. Init must run first, because the five QuestData
 * fields are null until it does.
 */
using UnityEngine;
using System.Collections.Generic;



/* 게임에서 진행되는 퀘스트의 현황 정보를 총괄한다.
 * 
 * 
 * 
 */

public static partial class QuestMgr
{
	private static D_quest_attribute._Data pCsvData = null;

	// Local Log Flag
	private static bool m_IsLog = true;

    // 하루마다 한번씩만 갱신(을 위한 타이머 카운트)
    private static float m_Tick = 0.0f;

    // 모든 기본 정보를 초기화 했는지 여부
    // 기본 정보를 서버로 부터 이미 받았으면 다시 초기화하지 않도록.
    private static bool m_Init = false;

    // 세이지 퀘스트 정보
    public static QuestData m_Sage = null;
    // 타임 퀘스트 정보
    public static QuestData m_Thyme = null;
    // 카모 퀘스트 정보
    public static QuestData m_Chamo = null;
    // 다르아 퀘스트 정보
    public static QuestData m_Darje = null;
    // 메이트 퀘스트 정보
    public static QuestData m_Mate = null;

    // csv에 입력된 원본 정보
    private static D_quest_attribute pCsv = csvLoader.m_quest_attribute;

    //완료 관리 리스트 추가
    public static List<QuestEndList> m_EndList = new List<QuestEndList>();
	//체크 대상 리스트
    public static List<int> m_CheckEndList = new List<int>();

    //체크 중일때 true 체크 끝날때 fale로 돌아 옴. ;k
    static bool IsChecking = false;
    //일정 시간 동안 보낸 패킷 카운터
    static int CurrentCount = 0;

    //일정 시간 대기 후에 보낼 수 있는 bool변수
    public static bool IsSendFlag = true;

    //일정 시간 마다 누적 시킨다.
    static float m_deltaTime = 0.0f;
    //다음 체킹까지 대기 시간 
    static float m_deltaCheckingTime = 0.0f;


    static long m_TotalCurrentTime = 0;
    static long m_TempTotalCurrentTime = 0;

    //현재 체크중일때
    public static bool IsCheking = false;


    //현재 패킷 보낸 횟수 2, 4이면 CheckEndQuest 1, 3 이면 CheckStart 함수 부르는데 사용
    public static int SendCheckingCount = 0;
    /// <summary>
    /// Plain increment with no upper bound. Only the parity of the count matters to
    /// IsProcessCheckingCount, so each increment flips its answer.
    /// </summary>
    public static void IncreaseCheckingCount()
    {
        SendCheckingCount++;
    }

    /// <summary>
    /// Nothing here stops the count from going below zero. ReSet is the only place in this class
    /// that puts it back to 0.
    /// </summary>
    public static void DecreaseCheckingCount()
    {
        SendCheckingCount--;
    }

    public static bool IsProcessCheckingCount()
    {
        // Even counts return true: 0, 2 and 4 give true, 1 and 3 give false. C# keeps the sign of
        // the dividend, so -2 % 2 = 0 gives true, while -1 % 2 = -1 gives false.
        if( SendCheckingCount%2 == 0 )
        {
            return true;
        }

        return false;
    }

    
	/// <summary>
	/// Clears per-session quest state but leaves m_Init set, so a later Init call will not rebuild
	/// the five QuestData objects. ReSet reuses the existing ones by calling their Init.
	/// </summary>
	public static void ReSet()
	{
		m_Tick = 0.0f;
		
		// Only m_Sage is tested. The other four are assumed non-null because Init creates all five
		// together. If Init has never run, this whole block is skipped and the fields stay null.
		if(m_Sage!=null)
		{
	    	m_Sage.Init();
			m_Thyme.Init();
			m_Chamo.Init();
			m_Darje.Init();
			m_Mate.Init();
		}
		
		// Overwrites the 0 written above with the current elapsed tick from Global, so m_Tick ends
		// as a timestamp rather than zero.
		m_Tick = Global.GetElpasedTick();

		// 완료 관리 리스트 초기화
        m_EndList.Clear();
		// Both lists are emptied here, so any unfinished entry in m_EndList is dropped. AddEndList
		// will accept those quest IDs again afterwards.
		m_CheckEndList.Clear();
        IsSendFlag = true;

        // IsCheking and SendCheckingCount return to their starting values. After this,
        // IsProcessCheckingCount reports true because 0 is even.
        IsCheking = false;
        SendCheckingCount = 0;
	}
    /// <summary>
    /// 계정에 접속해서 완전히 클리어 한 다음에 다시 초기화 한다.
    /// </summary>
    public static void Init()
    {
        // m_Init is set before the rest of the setup runs, so every later call returns at once.
        // Only this first call creates the QuestData objects and reads the log flag.
        if (m_Init == false)
        {
            m_Init = true;

            m_Tick = 0.0f;
            // Each character gets a fresh QuestData followed by its Init. Everything else in this
            // class dereferences these fields without null checks, so Init must come before them.
            m_Sage = new QuestData();
            m_Sage.Init();
            m_Thyme = new QuestData();
            m_Thyme.Init();
            m_Chamo = new QuestData();
            m_Chamo.Init();
            m_Darje = new QuestData();
            m_Darje.Init();
            m_Mate = new QuestData();
            m_Mate.Init();
            // Same tick timestamp that ReSet stores.
            m_Tick = Global.GetElpasedTick();

			// 완료 관리 리스트 초기화
            m_EndList.Clear();
			m_CheckEndList.Clear();
            IsSendFlag = true;

			// Needs a scene object named GameInfo that carries a GameInfo component. Unity's
			// GameObject.Find returns null when no such object exists, so the GetComponent call
			// would then throw. The result replaces the default true of m_IsLog.
			m_IsLog = GameObject.Find("GameInfo").GetComponent<GameInfo>()._Log_Quest;
        }
    }

    /// <summary>
    /// 완료 리스트 추가
    /// </summary>
    /// <param name="iQuestID"></param>
    public static void AddEndList( int iQuestID)
    {
        // Queues a quest ID for CheckEndQuest to show as ended. Entries stay in the list even
        // after they are shown, until ReSet or Init clears it.
        if (Util.IsLoging)
            Util.Log("++++++++++Call AddEndList // iQuestID " + iQuestID);

        // Linear scan for an entry with the same ID, whether or not it is already complete. A
        // repeat ID is rejected, so one quest is shown as ended at most once per session.
        foreach( var data in m_EndList )
        {
            if(data.m_QuestID == iQuestID)
            {
                if(Util.IsLoging)
                    Util.Log("++++++++++AddEndList Fail");

                return;
            }
        }

        // New entries start with m_IsComplete false. CheckEndQuest only picks up entries with that
        // flag unset.
        QuestEndList _List = new QuestEndList();
        _List.m_QuestID = iQuestID;
        _List.m_IsComplete = false;

        if(Util.IsLoging)
            Util.Log("++++++++++AddEndList OK");
        m_EndList.Add(_List);
    }

    /// <summary>
    /// 보낼 퀘스트가 이전에 완료된 애인지 계산
    /// if( true ) 이전에 완료된 것 ,  ( false ) 안한것
    /// </summary>
    /// <param name="QuestID"></param>
    public static bool CheckingDuplicate( int QuestID )
    {
        if(Util.IsLoging)
            Util.Log("++++++++++Call AddEndList OK : " + QuestID );
        
        // The character comes from the ten-thousands digit of the ID. For example, 50030000 /
        // 10000 = 5003, and 5003 % 10 = 3. A digit that matches no Static_Npc_Type case falls
        // through to false.
        int _CharType = (QuestID / 10000) % 10;

        switch( _CharType )
        {
            case (int)Static_Npc_Type.Sage:
            // Any ID at or below the character's last finished quest counts as already done. This
            // works only if quest IDs in one character's chain increase as the player advances.
            if( m_Sage.GetOldQuestID() >= QuestID )
            {
                if(Util.IsLoging)
                {
                    Util.Log("++++++++++m_Sage.GetOldQuestID() : " + m_Sage.GetOldQuestID() );
                    Util.Log("++++++++++Return : true");
                }
                return true;
            }
            break;

            case (int)Static_Npc_Type.Thyme:
            if( m_Thyme.GetOldQuestID() >= QuestID )
            {
                if(Util.IsLoging)
                {
                    Util.Log("++++++++++m_Thyme.GetOldQuestID() : " + m_Thyme.GetOldQuestID() );
                    Util.Log("++++++++++Return : true");
                }
                return true;
            }
            break;

            case (int)Static_Npc_Type.Chamo:
            if( m_Chamo.GetOldQuestID() >= QuestID )
            {
                if(Util.IsLoging)
                {
                    Util.Log("++++++++++m_Chamo.GetOldQuestID() : " + m_Chamo.GetOldQuestID() );
                    Util.Log("++++++++++Return : true");
                }                
                return true;
            }
            break;

            case (int)Static_Npc_Type.Darje:
            if( m_Darje.GetOldQuestID() >= QuestID )
            {
                if(Util.IsLoging)
                    Util.Log("++++++++++Return : true");

                return true;
            }
            break;

            case (int)Static_Npc_Type.Mate:
            if( m_Mate.GetOldQuestID() >= QuestID )
            {
                if(Util.IsLoging)
                {
                    Util.Log("++++++++++m_Mate.GetOldQuestID() : " + m_Mate.GetOldQuestID() );
                    Util.Log("++++++++++Return : true");
                }
                return true;
            }
            break;
        }

        // Reached when the stored old ID is lower than QuestID, or when the derived digit matches
        // no character.
        if(Util.IsLoging)
            Util.Log("++++++++++Return : false");

        return false;
    }

    /// <summary>
    /// 서버에서 완료 신호를 받음
    /// </summary>
    /// <param name="SetQuestIndex"></param>
    public static void SetComplete(byte SetQuestIndex)
    {
        // Closes out the current quest of the character chosen by the byte index. Unknown indices
        // change nothing.
        if (Util.IsLoging)
            Util.Log("++++++++++Call SetComplete() // SetQuestIndex" + SetQuestIndex );

        // Within each case the order matters. EndGuideSetting and SetOldQuestID both read the
        // current quest ID, so they must run before SetHaveQuestID clears it to 0. Because the
        // quest is still current when EndGuideSetting runs InitGuide, the quest being finished is
        // still visible there.
        switch( SetQuestIndex )
        {
            case (int)Static_Npc_Type.Sage :
            // Each case passes GuestMgr a fixed ID. InitCheck and SetEnding pass the same number
            // for the same character.
            GuestMgr.ChangeQuest( 20000009, QuestData.HaveQuestState.HaveQuest_None );
            EndGuideSetting( m_Sage.GetHaveQuestID() );
            // The finished quest becomes the old quest ID. CheckStartQuest and CheckingDuplicate
            // later compare against it, and CheckStartQuest follows its NextQuestID.
            m_Sage.SetOldQuestID( m_Sage.GetHaveQuestID() );
            // ID 0 with HaveQuest_None marks "no current quest". CheckStartQuest tests for exactly
            // that 0.
            m_Sage.SetHaveQuestID(0,QuestData.HaveQuestState.HaveQuest_None);
            // Progress is reset so the next quest starts from 0.
            m_Sage.SetCurrent_Mission_Value(0);

            if ( Util.IsLoging)
                Util.Log("++++++++++m_Sage.SetOldQuestID " + m_Sage.GetHaveQuestID() );
            break;
            
            case (int)Static_Npc_Type.Thyme :
            GuestMgr.ChangeQuest( 20000005, QuestData.HaveQuestState.HaveQuest_None );
            EndGuideSetting( m_Thyme.GetHaveQuestID() );
            m_Thyme.SetOldQuestID( m_Thyme.GetHaveQuestID() );
            m_Thyme.SetHaveQuestID(0,QuestData.HaveQuestState.HaveQuest_None);
            m_Thyme.SetCurrent_Mission_Value(0);

            if ( Util.IsLoging)
                Util.Log("++++++++++m_Thyme.SetOldQuestID " + m_Thyme.GetHaveQuestID() );
            break;
            
            case (int)Static_Npc_Type.Chamo :
            GuestMgr.ChangeQuest( 20000006, QuestData.HaveQuestState.HaveQuest_None );
            EndGuideSetting( m_Chamo.GetHaveQuestID() );
            m_Chamo.SetOldQuestID( m_Chamo.GetHaveQuestID() );
            m_Chamo.SetHaveQuestID(0,QuestData.HaveQuestState.HaveQuest_None);
            m_Chamo.SetCurrent_Mission_Value(0);

            if ( Util.IsLoging)
                Util.Log("++++++++++m_Chamo.SetOldQuestID " + m_Chamo.GetHaveQuestID() );
            break;
            
            case (int)Static_Npc_Type.Darje :
            GuestMgr.ChangeQuest( 20000008, QuestData.HaveQuestState.HaveQuest_None );
            EndGuideSetting( m_Darje.GetHaveQuestID() );
            m_Darje.SetOldQuestID( m_Darje.GetHaveQuestID() );
            m_Darje.SetHaveQuestID(0,QuestData.HaveQuestState.HaveQuest_None);
            m_Darje.SetCurrent_Mission_Value(0);

            if ( Util.IsLoging)
                Util.Log("++++++++++m_Darje.SetOldQuestID " + m_Darje.GetHaveQuestID() );
            break;
            
            case (int)Static_Npc_Type.Mate :
            GuestMgr.ChangeQuest( 20000004, QuestData.HaveQuestState.HaveQuest_None );
            EndGuideSetting( m_Mate.GetHaveQuestID() );
            m_Mate.SetOldQuestID( m_Mate.GetHaveQuestID() );
            m_Mate.SetHaveQuestID(0,QuestData.HaveQuestState.HaveQuest_None);
            m_Mate.SetCurrent_Mission_Value(0);
 
            if ( Util.IsLoging)
                Util.Log("++++++++++m_Mate.SetOldQuestID " + m_Mate.GetHaveQuestID() );
            break;
        }
    }

    //설정된 퀘스트를 완전히 끝낸다.
    public static void SetEnding(byte SetQuestIndex)
    {
        // Shows the end UI for the character's current quest and resets the NPC through GuestMgr.
        // Unlike SetComplete, it leaves the QuestData IDs and progress untouched.
        switch (SetQuestIndex)
        {
            case (int)Static_Npc_Type.Sage:
                 GuestMgr.ChangeQuest( 20000009, QuestData.HaveQuestState.HaveQuest_None );
                UiMain.Show_Quest(m_Sage.GetHaveQuestID(), C_ui_quest.Quest_Ui_State.Quest_UI_End);
                break;
            
            case (int)Static_Npc_Type.Thyme:
                GuestMgr.ChangeQuest( 20000005, QuestData.HaveQuestState.HaveQuest_None );
                UiMain.Show_Quest(m_Thyme.GetHaveQuestID(), C_ui_quest.Quest_Ui_State.Quest_UI_End);
                break;

            case (int)Static_Npc_Type.Chamo:
                GuestMgr.ChangeQuest( 20000006, QuestData.HaveQuestState.HaveQuest_None );
                UiMain.Show_Quest(m_Chamo.GetHaveQuestID(), C_ui_quest.Quest_Ui_State.Quest_UI_End);
                break;

            case (int)Static_Npc_Type.Darje:
                GuestMgr.ChangeQuest( 20000008, QuestData.HaveQuestState.HaveQuest_None );
                UiMain.Show_Quest(m_Darje.GetHaveQuestID(), C_ui_quest.Quest_Ui_State.Quest_UI_End);
                break;

            case (int)Static_Npc_Type.Mate:
                GuestMgr.ChangeQuest( 20000004, QuestData.HaveQuestState.HaveQuest_None );
                UiMain.Show_Quest(m_Mate.GetHaveQuestID(), C_ui_quest.Quest_Ui_State.Quest_UI_End);
                break;
        }

    }
    /// <summary>
    /// 주인공이 이전에 한 퀘스트가 설정됨
    /// </summary>
    /// <param name="SetQuestIndex">설정할 캐릭터</param>
    /// <param name="OldQuestID">설정 값</param>
    public static void SetOldQuest( byte SetQuestIndex, int OldQuestID )
    {
        // Stores the character's last finished quest ID as given. No ordering or range check is
        // done here.
        switch( SetQuestIndex )
        {
            case (int)Static_Npc_Type.Sage :
            m_Sage.SetOldQuestID( OldQuestID );
            break;

            case (int)Static_Npc_Type.Thyme :
            m_Thyme.SetOldQuestID( OldQuestID );
            break;

            case (int)Static_Npc_Type.Chamo :
            m_Chamo.SetOldQuestID( OldQuestID );
            break;

            case (int)Static_Npc_Type.Darje :
            m_Darje.SetOldQuestID( OldQuestID );
            break;

            case (int)Static_Npc_Type.Mate :
            m_Mate.SetOldQuestID( OldQuestID );
            break;
        }
    }

   /// <summary>
   /// 주인공이 소유한 퀘스트리스트 설정됨
   /// </summary>
   /// <param name="SetQuestIndex">설정할 캐릭터</param>
   /// <param name="QuestState">소유 여부,기다림 상태, 완료 여부</param>
   /// <param name="HaveQuestID">소유 한 퀘스트</param>
    public static void SetHaveQuest( byte SetQuestIndex, byte QuestState, int HaveQuestID )
    {
        // Stores the current quest and casts the raw byte state straight to
        // QuestData.HaveQuestState. A byte outside the enum's defined values is stored as is,
        // since C# enum casts do not validate.
        switch( SetQuestIndex )
        {
            case (int)Static_Npc_Type.Sage :
            m_Sage.SetHaveQuestID( HaveQuestID, (QuestData.HaveQuestState)QuestState );
            break;

            case (int)Static_Npc_Type.Thyme :
            m_Thyme.SetHaveQuestID( HaveQuestID, (QuestData.HaveQuestState)QuestState );
            break;

            case (int)Static_Npc_Type.Chamo :
            m_Chamo.SetHaveQuestID( HaveQuestID, (QuestData.HaveQuestState)QuestState );
            break;

            case (int)Static_Npc_Type.Darje :
            m_Darje.SetHaveQuestID( HaveQuestID, (QuestData.HaveQuestState)QuestState );
            break;

            case (int)Static_Npc_Type.Mate :
            m_Mate.SetHaveQuestID( HaveQuestID, (QuestData.HaveQuestState)QuestState );
            break;
        }

		// 추가로 그 사실을 체크하는 함수를 체크한다.
        if (HaveQuestID != 0)
        {
            // Only nonzero IDs go on to the CSV lookup. Setting ID 0 clears the quest without
            // running the mission checks below.
            int _CharType = (HaveQuestID / 10000) % 10;
            // The row is read through csvLoader.m_quest_attribute directly, not through the cached
            // pCsv field.
            D_quest_attribute._Data _CsvData = csvLoader.m_quest_attribute.GetData(HaveQuestID);

            // Mission types 30 and 11 trigger an immediate condition check as the quest is
            // assigned. Type 30 passes in the player's globe scale ID. Every other mission type
            // skips this step.
            if (_CsvData.Misson_Type == 30)
            {
                Checking_Glove_Expand_QuestCondition(Global.m_MyInfo.GetGlobeScaleID());
            }
            else if (_CsvData.Misson_Type == 11)
            {
                Checking_AddFriend_QuestCondition();
            }
        }

    }

    /// <summary>
    /// 소유 퀘스트에 대한 현재 진척도를 돌려 준다.
    /// </summary>
    /// <param name="QuestID">돌려줄 퀘스트</param>
    public static int GetCurrent_Misson_Value( int QuestID )
    {
        // Uses the same ten-thousands-digit mapping as CheckingDuplicate. It returns the
        // character's current progress whether or not QuestID is the quest that character holds
        // right now.
        int _CharType = (QuestID/10000) % 10;

        switch( _CharType )
        {
            case (int)Static_Npc_Type.Sage :
                return m_Sage.GetCurrent_Mission_Value();

            case (int)Static_Npc_Type.Thyme :
                return m_Thyme.GetCurrent_Mission_Value();
                
            case (int)Static_Npc_Type.Chamo :
                return m_Chamo.GetCurrent_Mission_Value();

            case (int)Static_Npc_Type.Darje :
                return m_Darje.GetCurrent_Mission_Value();
                
            case (int)Static_Npc_Type.Mate :
                return m_Mate.GetCurrent_Mission_Value();
        }

        // -1 means the digit matched no character. A real progress value comes from QuestData.
        return -1;
    }

    public static void SetCurrent_Misson_Value( byte SetQuestIndex, int _Current_Misson_Value )
    {
        // Index values that match no Static_Npc_Type case are ignored without any signal.
        switch( SetQuestIndex )
        {
            case (int)Static_Npc_Type.Sage :
                m_Sage.SetCurrent_Mission_Value( _Current_Misson_Value );
            break;

            case (int)Static_Npc_Type.Thyme :
                m_Thyme.SetCurrent_Mission_Value( _Current_Misson_Value ); 
            break;

            case (int)Static_Npc_Type.Chamo :
                m_Chamo.SetCurrent_Mission_Value( _Current_Misson_Value );
            break;

            case (int)Static_Npc_Type.Darje :
                 m_Darje.SetCurrent_Mission_Value( _Current_Misson_Value );
            break;

            case (int)Static_Npc_Type.Mate :
                m_Mate.SetCurrent_Mission_Value( _Current_Misson_Value );
            break;
         }
    }


    /// <summary>
    /// 곧 받을 예정인 퀘스트 정보를 설정한다.
    /// </summary>
    /// <param name="QuestID"></param>
    /// <param name="_CurrentCount"></param>
    public static void AddStandByQuest( int QuestID, int _CurrentCount )
    {
        // The character is taken from the quest ID's ten-thousands digit. Callers therefore pass
        // no separate index, and the ID must belong to one of the five chains.
        int _CharType = (QuestID/10000) % 10;

        // Looked up before the switch so that each case can hand the row's Char_ID to GuestMgr.
        var _CsvData = csvLoader.m_quest_attribute.GetData( QuestID );

        switch( _CharType )
        {
            case (int)Static_Npc_Type.Sage :
                // The quest is marked as standing by, and the given count becomes its starting
                // progress.
                m_Sage.SetHaveQuestID( QuestID, QuestData.HaveQuestState.HaveQuest_StandBy_State );
                m_Sage.SetCurrent_Mission_Value( _CurrentCount );
        
                // GuestMgr receives the state read back from QuestData right after it was set. The
                // NPC marker therefore follows whatever SetHaveQuestID stored.
                GuestMgr.AddHaveQuest( _CsvData.Char_ID, m_Sage.GetHaveQuestState() );
            break;

            case (int)Static_Npc_Type.Thyme :
                m_Thyme.SetHaveQuestID( QuestID, QuestData.HaveQuestState.HaveQuest_StandBy_State );
                m_Thyme.SetCurrent_Mission_Value( _CurrentCount );

                GuestMgr.AddHaveQuest( _CsvData.Char_ID, m_Thyme.GetHaveQuestState() );
            break;
                
            case (int)Static_Npc_Type.Chamo :
                m_Chamo.SetHaveQuestID( QuestID, QuestData.HaveQuestState.HaveQuest_StandBy_State );
                m_Chamo.SetCurrent_Mission_Value( _CurrentCount );

                GuestMgr.AddHaveQuest( _CsvData.Char_ID, m_Chamo.GetHaveQuestState() );
            break;

            case (int)Static_Npc_Type.Darje :
                m_Darje.SetHaveQuestID( QuestID, QuestData.HaveQuestState.HaveQuest_StandBy_State );
                m_Darje.SetCurrent_Mission_Value( _CurrentCount );

                GuestMgr.AddHaveQuest( _CsvData.Char_ID, m_Darje.GetHaveQuestState() );
            break;
                
            case (int)Static_Npc_Type.Mate:
                m_Mate.SetHaveQuestID( QuestID, QuestData.HaveQuestState.HaveQuest_StandBy_State );
                m_Mate.SetCurrent_Mission_Value( _CurrentCount );

                GuestMgr.AddHaveQuest( _CsvData.Char_ID, m_Mate.GetHaveQuestState() );
            break;
        }
    }

    /// <summary>
    /// 새로운 퀘스트가 시작될 때 주인공이 가졌던 퀘스트에 따른 가이드 버튼을 활성화한다.
    /// </summary>
    public static void GuideTest()
    {

    }

    /// <summary>
    /// 가이드 타입에 따라 알림 버튼을 눌러준다
    /// </summary>
    /// <param name="QuestID"></param>
    public static void GuideSetting( int QuestID )
    {
        // 가이드 버튼 종류
        // 1 - 장난감 가상 길들이기 체험으로 이동
        // 2 - 소개할 NPC 위치로 자동 이동
        // 3 - 퀘스트 창으로 이동
        // 4 - 랜덤 보상 씨앗 가상 체험
        byte _GuideType = pCsv.GetData(QuestID).Guide_Type;
        // Only guide type 1 triggers any UI. Other Guide_Type values read from the CSV row are
        // ignored.
        switch( _GuideType )
        {
            case 1 :
                UiMain.SetGuideType_1( QuestID );
            break;
        }
    }

    public static void EndGuideSetting_14( int QuestID )
    {
        // 가이드 버튼 종류
        // 1 - 장난감 가상 길들이기 체험으로 이동
        // 2 - 소개할 NPC 위치로 자동 이동
        // 3 - 퀘스트 창으로 이동
        // 4 - 랜덤 보상 씨앗 가상 체험

        byte _GuideType = pCsv.GetData(QuestID).Guide_Type;
        // Handles only guide type 14, the type that GuideSetting and EndGuideSetting ignore. It
        // uses the same CSV field.
        switch( _GuideType )
        {
            case 14 :
                UiMain.EndGuideType_14( QuestID );
            break;
        }
    }

    public static void EndGuideSetting( int QuestID )
    {
        // 가이드 버튼 종류
        // 1 - 장난감 가상 길들이기 체험으로 이동
        // 2 - 소개할 NPC 위치로 자동 이동
        // 3 - 퀘스트 창으로 이동
        // 4 - 랜덤 보상 씨앗 가상 체험
        byte _GuideType = pCsv.GetData(QuestID).Guide_Type;
        // For a quest with guide type 1, the end-of-guide UI runs first. InitGuide then rebuilds
        // guide buttons for every quest that is still in progress.
        switch( _GuideType )
        {
            case 1 :
                UiMain.EndGuideType_1( QuestID );
                // Runs GuideSetting again for each character whose quest is in progress. When
                // called from SetComplete, this includes the character being finished, because
                // that quest ID has not been cleared yet.
                InitGuide();
            break;
        }
    }

    public static void InitGuide()
    {
        // A character qualifies only with a nonzero current ID and HaveQuest_Progress_State.
        // Quests that are standing by or in other states get no guide. The five characters are
        // checked independently in a fixed order.
        if(m_Sage.GetHaveQuestID() != 0 && m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State )
        {
           GuideSetting(m_Sage.GetHaveQuestID());
        }

        if(m_Thyme.GetHaveQuestID() != 0 && m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State )
        {
            GuideSetting( m_Thyme.GetHaveQuestID() );
        }

        if( m_Chamo.GetHaveQuestID() != 0 && m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State )
        {
            GuideSetting( m_Chamo.GetHaveQuestID() );
        }

        if(m_Darje.GetHaveQuestID() != 0 && m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State )
        {
            GuideSetting( m_Darje.GetHaveQuestID() );
        }

        if(m_Mate.GetHaveQuestID() != 0 && m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State )
        {
            GuideSetting( m_Mate.GetHaveQuestID() );
        }

    }

    public static void DirectGuide()
    {
         // Unlike InitGuide, this ignores quest state and runs GuideSetting for any character
         // holding a nonzero quest ID.
         if(m_Sage.GetHaveQuestID() != 0)
        {
           GuideSetting(m_Sage.GetHaveQuestID());
        }

        if(m_Thyme.GetHaveQuestID() != 0 )
        {
            GuideSetting( m_Thyme.GetHaveQuestID() );
        }

        if( m_Chamo.GetHaveQuestID() != 0 )
        {
            GuideSetting( m_Chamo.GetHaveQuestID() );
        }


        if(m_Darje.GetHaveQuestID() != 0  )
        {
            GuideSetting( m_Darje.GetHaveQuestID() );
        }

        if(m_Mate.GetHaveQuestID() != 0)
        {
            GuideSetting( m_Mate.GetHaveQuestID() );
        }
    }
    /// <summary>
    /// 애인성 표시 버튼 상태를 검사한다.
    /// </summary>
    public static void InitCheck()
    {
        //재접속시에 퀘스트가 진행되고 있는 NPC는 표시 한다.
        //세이지....
        if( m_Sage.GetHaveQuestID() != 0 )
        {
            // Used after reconnecting. Every character with a current quest gets its NPC marker
            // from GuestMgr, using the same fixed ID that SetComplete and SetEnding pass for that
            // character. Only quests in progress also get a guide button.
            GuestMgr.AddHaveQuest( 20000009, m_Sage.GetHaveQuestState() );
            if(m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
            {
                GuideSetting( m_Sage.GetHaveQuestID() );
            }
        }

        //타임...
        if( m_Thyme.GetHaveQuestID() != 0 )
        {
            GuestMgr.AddHaveQuest( 20000005, m_Thyme.GetHaveQuestState() );
            if( m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State )
            {
                GuideSetting( m_Thyme.GetHaveQuestID() );
            }
        }

        //카모...
        if( m_Chamo.GetHaveQuestID() != 0 )
        {
            GuestMgr.AddHaveQuest( 20000006, m_Chamo.GetHaveQuestState() );
            if(m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
            {
                 GuideSetting( m_Chamo.GetHaveQuestID() );
            }
        }

        //다르아...
        if( m_Darje.GetHaveQuestID() != 0 )
        {
            GuestMgr.AddHaveQuest( 20000008, m_Darje.GetHaveQuestState() );
            if(m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
            {
                GuideSetting( m_Darje.GetHaveQuestID() );
            }
        }

        //메이트...
        if( m_Mate.GetHaveQuestID() != 0 )
        {
            GuestMgr.AddHaveQuest( 20000004, m_Mate.GetHaveQuestState() );
            if(m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
            {
                GuideSetting( m_Mate.GetHaveQuestID() );
            }
        }
    }


    /// <summary>
    /// 시작 가능한 퀘스트를 확인 한다.
    /// </summary>
    public static void CheckStartQuest()
    {
		// Holds the old quest's CSV row in the branches that follow a quest chain. It is shared by
		// all five characters below.
		D_quest_attribute._Data _CsvData = null;

        if(m_IsLog && Util.IsLoging)
        {
            Util.Log("===========================CheckStartQuest()");
            Util.Log("m_Thyme.GetHaveQuestID() : " + m_Thyme.GetHaveQuestID() + " / " + "m_Thyme.GetOldQuestID() : " + m_Thyme.GetOldQuestID() );
            Util.Log("m_Sage.GetHaveQuestID() : " + m_Sage.GetHaveQuestID() + " / " + "m_Sage.GetOldQuestID() : " + m_Sage.GetOldQuestID() );
            Util.Log("m_Chamo.GetHaveQuestID() : " + m_Chamo.GetHaveQuestID() + " / " + "m_Chamo.GetOldQuestID() : " + m_Chamo.GetOldQuestID() );
            Util.Log("m_Darje.GetHaveQuestID() : " + m_Darje.GetHaveQuestID() + " / " + "m_Darje.GetOldQuestID() : " + m_Darje.GetOldQuestID() );
            Util.Log("m_Mate.GetHaveQuestID() : " + m_Mate.GetHaveQuestID() + " / " + "m_Mate.GetOldQuestID() : " + m_Mate.GetOldQuestID() );
            Util.Log("======================================");
        }

        // IsChecking is a shared static field reused as a per-character flag. It is reset before
        // each character and means either that a new quest was requested or that one is already
        // held.
        IsChecking = false; 

        //타임
        if( m_Thyme.GetHaveQuestID() == 0 ) // 소유 퀘스트가 없다면
        {
            // With no finished quest, the character's chain starts from a fixed first ID.
            // Otherwise the next ID comes from the old quest's NextQuestID in the CSV.
            if( m_Thyme.GetOldQuestID() == 0 ) // 이전에 한 퀘스트도 없다면
            {
                // 시작하는 퀘스트가 있는지 찾아 본다.
                List<D_quest_attribute._Data> _QuestList = pCsv.m_ThymeQuestList;
                foreach(var _CsvData1 in _QuestList)
                {
                    // The ten-thousands digit of each fixed starting ID (3 here, and 2, 0, 1, 4
                    // for Sage, Chamo, Darje, Mate) matches the QuestType that ChangeQuestState
                    // and End map to the same character. A quest is requested only when the
                    // player's level is at least Start_Lv.
                    if( _CsvData1.ID == 50030000 && _CsvData1.Start_Lv <= Global.m_MyInfo.GetLevel() )
                    {
                        // Sends at most one request per character, because of the break. The
                        // fourth argument is the CSV Misson_Value; the two zeros are passed
                        // unchanged for every request.
                        PacketSendMgr.Send_PK_CM_GET_NEW_QUEST( (int)Static_Npc_Type.Thyme, _CsvData1.ID
                                                               ,0 ,0, _CsvData1.Misson_Value );

                        //퀘스트 체킹 flag
                        IsChecking = true;

                        break;

                    }
                }
            }
            else // 이전에 퀘스트를 했었다면...그 다음 레벨 퀘스트를 찾아 본다.
            {
                //서버에서 받음
                List<D_quest_attribute._Data> _QuestList = pCsv.m_ThymeQuestList;
                foreach( var _CsvData1 in _QuestList )
                {
                    // The lookup uses the old quest ID, so it returns the same row on every pass
                    // of the loop. The loop only searches the character's list for a row whose ID
                    // equals that NextQuestID.
                    _CsvData = csvLoader.m_quest_attribute.GetData( m_Thyme.GetOldQuestID());
                    // If NextQuestID matches nothing in this character's list, or the level is too
                    // low, no request is sent and the NPC is hidden below.
                    if( _CsvData1.ID == _CsvData.NextQuestID && _CsvData1.Start_Lv <= Global.m_MyInfo.GetLevel() )
                    {
                        PacketSendMgr.Send_PK_CM_GET_NEW_QUEST( (int)Static_Npc_Type.Thyme , _CsvData1.ID
                                                               ,0 ,0, _CsvData1.Misson_Value );

                        //퀘스트 체킹 flag
                        IsChecking = true;

                        break;
                    }
                }
            }

        }
        else
        {
            // 이미 받은 퀘스트가 있으므로 깨달음.
            IsChecking = true;

        }

        // Reached only when the character holds no quest and no request was sent. The NPC guest is
        // then hidden.
        if( !IsChecking )
        {
            //진행 중인 퀘스트가 없다면 NPC를 확인해준다.
            if( GuestMgr.m_ThymeGuest != null )
            {
                GuestMgr.m_ThymeGuest.Show( false );
                // m_NotShow is set in addition to Show(false), so GuestMgr can keep the NPC
                // hidden. Nothing in this class sets it back to false.
                GuestMgr.m_ThymeGuest.m_NotShow = true; //0710 강제 숨김
            }
        }


        //세이지
        IsChecking = false;
        // Same steps as the Thyme block, using Sage's list and its starting ID 50020000.
        if( m_Sage.GetHaveQuestID() == 0 ) // 소유 퀘스트가 없다면
        {
            if( m_Sage.GetOldQuestID() == 0 ) // 이전에 한 퀘스트도 없다면
            {
                // 시작하는 퀘스트가 있는지 찾아 본다.
                List<D_quest_attribute._Data> _QuestList = pCsv.m_SageQuestList;
                foreach(var _CsvData1 in _QuestList)
                {
                    // 50020000 / 10000 = 5002, and 5002 % 10 = 2, which is the QuestType that
                    // ChangeQuestState maps to m_Sage.
                    if( _CsvData1.ID == 50020000 && _CsvData1.Start_Lv <= Global.m_MyInfo.GetLevel() )
                    {
                        PacketSendMgr.Send_PK_CM_GET_NEW_QUEST( (int)Static_Npc_Type.Sage, _CsvData1.ID
                                                               ,0 ,0, _CsvData1.Misson_Value );
                        IsChecking = true;

                        break;
                    }
                }
            }
            else // 이전에 퀘스트를 했었다면...그 다음 레벨 퀘스트를 찾아 본다.
            {
                //서버에서 받음
                List<D_quest_attribute._Data> _QuestList = pCsv.m_SageQuestList;
                foreach( var _CsvData1 in _QuestList )
                {
                    _CsvData = csvLoader.m_quest_attribute.GetData( m_Sage.GetOldQuestID());
                    if( _CsvData1.ID == _CsvData.NextQuestID && _CsvData1.Start_Lv <= Global.m_MyInfo.GetLevel() )
                    {
                        PacketSendMgr.Send_PK_CM_GET_NEW_QUEST( (int)Static_Npc_Type.Sage , _CsvData1.ID
                                                               ,0 ,0, _CsvData1.Misson_Value );
                        IsChecking = true;

                        break;
                    }
                }
            }
        }
        else
        {
            // 이미 받은 퀘스트가 있으므로 깨달음.
            IsChecking = true;
        }

        if( !IsChecking )
        {
            //진행 중인 퀘스트가 없다면 NPC를 확인해준다.
            if( GuestMgr.m_SageGuest != null )
            {
                GuestMgr.m_SageGuest.Show( false );
                GuestMgr.m_SageGuest.m_NotShow = true; //0710 강제 숨김
            }
        }

        //카모
        IsChecking = false;
        // Same steps for Chamo, starting from ID 50000000, whose ten-thousands digit is 0.
        if( m_Chamo.GetHaveQuestID() == 0 ) // 소유 퀘스트가 없다면
        {
            if( m_Chamo.GetOldQuestID() == 0 ) // 이전에 한 퀘스트도 없다면
            {
                // 시작하는 퀘스트가 있는지 찾아 본다.
                List<D_quest_attribute._Data> _QuestList = pCsv.m_ChamoQuestList;
                foreach(var _CsvData1 in _QuestList)
                {
                    if( _CsvData1.ID == 50000000 && _CsvData1.Start_Lv <= Global.m_MyInfo.GetLevel() )
                    {
                        PacketSendMgr.Send_PK_CM_GET_NEW_QUEST( (int)Static_Npc_Type.Chamo, _CsvData1.ID
                                                               ,0 ,0, _CsvData1.Misson_Value );
                        IsChecking = true;

                        break;
                    }
                }
            }
            else // 이전에 퀘스트를 했었다면...그 다음 레벨 퀘스트를 찾아 본다.
            {
                //서버에서 받음
                List<D_quest_attribute._Data> _QuestList = pCsv.m_ChamoQuestList;
                foreach( var _CsvData1 in _QuestList )
                {
                    _CsvData = csvLoader.m_quest_attribute.GetData( m_Chamo.GetOldQuestID());
                    if( _CsvData1.ID == _CsvData.NextQuestID && _CsvData1.Start_Lv <= Global.m_MyInfo.GetLevel() )
                    {
                        PacketSendMgr.Send_PK_CM_GET_NEW_QUEST( (int)Static_Npc_Type.Chamo , _CsvData1.ID
                                                               ,0 ,0, _CsvData1.Misson_Value );
                        IsChecking = true;

                        break;
                    }
                }
            }

        }
        else
        {
            // 이미 받은 퀘스트가 있으므로 깨달음.
            IsChecking = true;

        }

        if( !IsChecking )
        {
            //진행 중인 퀘스트가 없다면 NPC를 확인해준다.
            if( GuestMgr.m_ChamoGuest != null )
            {
                GuestMgr.m_ChamoGuest.Show( false );
                GuestMgr.m_ChamoGuest.m_NotShow = true; //0710 강제 숨김
            }
        }

        //다르아
        IsChecking = false;
        // Same steps for Darje, starting from ID 50010000, whose ten-thousands digit is 1.
        if( m_Darje.GetHaveQuestID() == 0 ) // 소유 퀘스트가 없다면
        {
            if( m_Darje.GetOldQuestID() == 0 ) // 이전에 한 퀘스트도 없다면
            {
                // 시작하는 퀘스트가 있는지 찾아 본다.
                List<D_quest_attribute._Data> _QuestList = pCsv.m_DarjeQuestList;
                foreach(var _CsvData1 in _QuestList)
                {
                    if( _CsvData1.ID == 50010000 && _CsvData1.Start_Lv <= Global.m_MyInfo.GetLevel() )
                    {
                        PacketSendMgr.Send_PK_CM_GET_NEW_QUEST( (int)Static_Npc_Type.Darje, _CsvData1.ID
                                                               ,0 ,0, _CsvData1.Misson_Value );
                        IsChecking = true;

                        break;
                    }
                }
            }
            else // 이전에 퀘스트를 했었다면...그 다음 레벨 퀘스트를 찾아 본다.
            {
                //서버에서 받음
                List<D_quest_attribute._Data> _QuestList = pCsv.m_DarjeQuestList;
                foreach( var _CsvData1 in _QuestList )
                {
                    _CsvData = csvLoader.m_quest_attribute.GetData( m_Darje.GetOldQuestID());
                    if( _CsvData1.ID == _CsvData.NextQuestID && _CsvData1.Start_Lv <= Global.m_MyInfo.GetLevel() )
                    {
                        PacketSendMgr.Send_PK_CM_GET_NEW_QUEST( (int)Static_Npc_Type.Darje , _CsvData1.ID
                                                               ,0 ,0, _CsvData1.Misson_Value );
                        IsChecking = true;

                        break;
                    }
                }
            }

        }
        else
        {
            // 이미 받은 퀘스트가 있으므로 깨달음.
            IsChecking = true;

        }

        if( !IsChecking )
        {
            //진행 중인 퀘스트가 없다면 NPC를 확인해준다.
            if( GuestMgr.m_DarjeGuest != null )
            {
                GuestMgr.m_DarjeGuest.Show( false );
                GuestMgr.m_DarjeGuest.m_NotShow = true; //0710 강제 숨김
            }
        }

        //메이트
        IsChecking = false;
        // Same steps for Mate, starting from ID 50040000, whose ten-thousands digit is 4.
        if( m_Mate.GetHaveQuestID() == 0 ) // 소유 퀘스트가 없다면
        {
            if( m_Mate.GetOldQuestID() == 0 ) // 이전에 한 퀘스트도 없다면
            {
                // 시작하는 퀘스트가 있는지 찾아 본다.
                List<D_quest_attribute._Data> _QuestList = pCsv.m_MateQuestList;
                foreach(var _CsvData1 in _QuestList)
                {
                    if( _CsvData1.ID == 50040000 && _CsvData1.Start_Lv <= Global.m_MyInfo.GetLevel() )
                    {
                        PacketSendMgr.Send_PK_CM_GET_NEW_QUEST( (int)Static_Npc_Type.Mate, _CsvData1.ID
                                                               ,0 ,0, _CsvData1.Misson_Value );
                        IsChecking = true;

                        break;
                    }
                }
            }
            else // 이전에 퀘스트를 했었다면...그 다음 레벨 퀘스트를 찾아 본다.
            {
                //서버에서 받음
                List<D_quest_attribute._Data> _QuestList = pCsv.m_MateQuestList;
                foreach( var _CsvData1 in _QuestList )
                {
                    _CsvData = csvLoader.m_quest_attribute.GetData( m_Mate.GetOldQuestID());
                    if( _CsvData1.ID == _CsvData.NextQuestID && _CsvData1.Start_Lv <= Global.m_MyInfo.GetLevel() )
                    {
                        PacketSendMgr.Send_PK_CM_GET_NEW_QUEST( (int)Static_Npc_Type.Mate , _CsvData1.ID
                                                               ,0 ,0, _CsvData1.Misson_Value );
                        IsChecking = true;

                        break;
                    }
                }
            }

        }
        else
        {
            // 이미 받은 퀘스트가 있으므로 깨달음.
            IsChecking = true;

        }

        if( !IsChecking )
        {
            //진행 중인 퀘스트가 없다면 NPC를 확인해준다.
            if( GuestMgr.m_MateGuest != null )
            {
                GuestMgr.m_MateGuest.Show( false );
                GuestMgr.m_MateGuest.m_NotShow = true; //0710 강제 숨김
            }
        }

    }
    /// <summary>
	/// 강제 완료 리스트가 있을 경우 완료 시킨다.
	/// </summary>
	public static void CheckEndQuest()
	{
        // Nothing is shown while the quest window or the level-up screen is open. Pending entries
        // wait for a later call.
        if (UiMain.Get_IsShowing(eUI.QuestUI))
            return;

        if (UiMain.Get_IsShowing(eUI.LevelUp))
            return;

        // In edit mode, the edit screen is hidden first and then the end UI opens for the first
        // unfinished entry.
        if (UiMain.Get_IsShowing(eUI.Edit_Mode) && m_EndList.Count != 0)
        {
            foreach (var data in m_EndList)
            {
                if (!data.m_IsComplete)
                {

                    if (Util.IsLoging)
                        Util.Log("++++++++++Call CheckEndQuest()(A) // QuestID" + data.m_QuestID);

                    UiMain.HideEdit();
                    UiMain.Show_Quest(data.m_QuestID, C_ui_quest.Quest_Ui_State.Quest_UI_End);

                    // The entry is flagged complete instead of removed. The list keeps its
                    // duplicate-rejecting history for AddEndList, and later calls skip this entry.
                    data.m_IsComplete = true;
                    // At most one entry is handled per call. With several pending, each later call
                    // shows the next one in insertion order.
                    return;
                }
            }
        }

        // With the main button screen showing, entries are handled the same way but without hiding
        // the edit screen. This branch is also reached when the edit-mode branch found no
        // unfinished entry.
        if (UiMain.Get_IsShowing(eUI.MainBt0) && m_EndList.Count != 0)
        {
            foreach (var data in m_EndList)
            {
                if (!data.m_IsComplete)
                {

                    if (Util.IsLoging)
                        Util.Log("++++++++++Call CheckEndQuest()(B) // QuestID" + data.m_QuestID);

                    UiMain.Show_Quest(data.m_QuestID, C_ui_quest.Quest_Ui_State.Quest_UI_End);

                    data.m_IsComplete = true;
                    return;
                }
            }
        }
    }
	/// <summary>
	/// 받아들인 퀘스트에 대해 지속적으로 완료체크한다.
	/// 완료 이벤트는 서버에서 발생시켜준다.
	/// </summary>
	public static void CheckIngQuest(){}

    /// <summary>
    /// 퀘스트 상태 변경
    /// </summary>
    public static void ChangeQuestState( int QuestType, QuestData.HaveQuestState _QuestState )
    {
        // QuestType is a plain digit here, not Static_Npc_Type: 2 Sage, 3 Thyme, 0 Chamo, 1 Darje,
        // 4 Mate. This matches the ten-thousands digits of the starting IDs in CheckStartQuest.
        // Other values are ignored.
        switch (QuestType)
        {
            case 2:
                m_Sage.SetHaveQuestState( _QuestState );
            break;

            case 3:
                m_Thyme.SetHaveQuestState( _QuestState );
            break;

            case 0:
                m_Chamo.SetHaveQuestState( _QuestState );
            break;

            case 1:
                m_Darje.SetHaveQuestState( _QuestState );
            break;

            case 4:
                m_Mate.SetHaveQuestState( _QuestState );
            break;
        }
    }

    /// <summary>
    /// 취미생활 상시 체킹 함수
    /// </summary>
    /// <param name="QuestType"></param>
    public static void End(int QuestType)
    {
        // Uses the same digit mapping as ChangeQuestState. It shows the end UI for the character's
        // current quest without changing QuestData. If that ID is 0, Show_Quest still receives 0.
        switch (QuestType)
        {
            case 2:
                UiMain.Show_Quest(m_Sage.GetHaveQuestID(), C_ui_quest.Quest_Ui_State.Quest_UI_End);
            break;

            case 3:
                UiMain.Show_Quest(m_Thyme.GetHaveQuestID(), C_ui_quest.Quest_Ui_State.Quest_UI_End);
            break;

            case 0:
                UiMain.Show_Quest(m_Chamo.GetHaveQuestID(), C_ui_quest.Quest_Ui_State.Quest_UI_End);
            break;

            case 1: 
                UiMain.Show_Quest(m_Darje.GetHaveQuestID(), C_ui_quest.Quest_Ui_State.Quest_UI_End);
            break;

            case 4:
                UiMain.Show_Quest(m_Mate.GetHaveQuestID(), C_ui_quest.Quest_Ui_State.Quest_UI_End);
            break;
        }
    }

}
