/*
 * Tracks the mystery letter icon with static state. Start and CheckingIconState map the server's
 * letter state to the icon and timer flags, and request the state again when it is 0. Update,
 * called once per frame by its caller, checks every 21 calls whether the time since the last
 * letter has reached 43200; if so, it sends the request and locks until UnLock. GetGapTime gives
 * the remaining time for display.
 */
using UnityEngine;

/// <summary>
/// 일정시간마다 이벤트로 24시에 리셋 12시간마다 리셋을 서버에 계속 요청
/// </summary>
public static class UnkownLetterEventMgr
{
    public static long m_GapTime = 0;
    public static long CurrentTime = 0;
    /// <summary>
    /// Set by Start and never cleared here, so Update does nothing until Start has run once.
    /// </summary>
    public static bool m_IsInit = false;

    public static void Start()
    {
        if (!m_IsInit)
        {
            m_IsInit = true;
        }

        m_GapTime = 0;
        CurrentTime = 0;
        deltatime = 0;
        IsLock = false;

		// Icon Alpah Flag
		m_IsShowIcon = false;
		m_IsShowTime = false;

        // State 0 locks the polling and asks the server; states 1 and 3 show only the timer; state
        // 2 shows both icon and timer.
        switch (Global.m_MyInfo.m_Recommand_Friend_Info.m_byMysteryLetterState)
        {
            case 0:
                IsLock = true;
                m_IsShowIcon = false;
                m_IsShowTime = false;        
				PacketSendMgr.Send_PK_CM_SHOW_MYSTERY_LETTER();
                break;
            case 3:   // 받고도 광고가 없을 때
				
				m_IsShowIcon = false;
				m_IsShowTime = true;
                break;                
            case 1:   // 받기전
				
				m_IsShowIcon = false;
				m_IsShowTime = true;
                break;
            case 2:   // 도착함
                
				m_IsShowIcon = true;
				m_IsShowTime = true;
                break;
        }

		Util.Log("m_IsShowIcon : " + m_IsShowIcon + " // m_IsShowTime : " + m_IsShowTime);
    }

    private static int deltatime;
    /// <summary>
    /// deltatime counts Update calls; IsLock stops polling while a request is out, and only UnLock
    /// or a new Start releases it.
    /// </summary>
    private static bool IsLock;

    public static void UnLock()
    {
        IsLock = false;
    }

    /// <summary>
    /// 상태를 체킹해서 아이콘상태를 체크한다.
    /// </summary>
    public static void CheckingIconState()
    {
        switch (Global.m_MyInfo.m_Recommand_Friend_Info.m_byMysteryLetterState)
        {
            case 0:
                IsLock = true;
                m_IsShowIcon = false;
                m_IsShowTime = false;
                PacketSendMgr.Send_PK_CM_SHOW_MYSTERY_LETTER();
                break;
            case 3:   // 받고도 광고가 없을 때

                m_IsShowIcon = false;
                m_IsShowTime = true;
                break;
            case 1:   // 받기전

                m_IsShowIcon = false;
                m_IsShowTime = true;
                break;
            case 2:   // 도착함

                m_IsShowIcon = true;
                m_IsShowTime = true;
                break;
        }
    }

    /// <summary>
    /// 다른 Update 한번 돌때 같이 돌린다.
    /// </summary>
    public static void Update()
    {
        if (m_IsInit)
        {
            deltatime++;
            // The counter keeps growing while locked, so the first Update after UnLock checks at
            // once.
            if (deltatime > 20 && !IsLock)
            {
                deltatime = 0;
                if (CheckGap())
                {
                    Util.Log("************Update() Send_PK_CM_SHOW_MYSTERY_LETTER ");
                    IsLock = true;
                    PacketSendMgr.Send_PK_CM_SHOW_MYSTERY_LETTER();

                    m_IsShowIcon = false;
                    m_IsShowTime = false;
                }
            }
        }
        
    }

    /// <summary>
    /// Same mapping as CheckingIconState, but state 0 only locks and hides, without sending a
    /// request.
    /// </summary>
    public static void EndEffenct()
    {
        switch (Global.m_MyInfo.m_Recommand_Friend_Info.m_byMysteryLetterState)
        {
            case 0:
                IsLock = true;
                m_IsShowIcon = false;
                m_IsShowTime = false;
                break;
            case 3:
                m_IsShowIcon = false;
                m_IsShowTime = true;
                // 받고도 광고가 없을 때
                break;
            case 1:    // 받기전
                m_IsShowIcon = false;
                m_IsShowTime = true;
                break;
            case 2:    // 도착함
                m_IsShowIcon = true;
                m_IsShowTime = true;
                break;
        }
    }

    public static bool m_IsShowTime = false;
    public static bool m_IsShowIcon = false;

    /// <summary>
    /// Remaining time until the threshold, never negative: a gap of 40000 returns 3200, and a gap
    /// of 50000 returns 0. It refreshes CurrentTime and m_GapTime as a side effect.
    /// </summary>
    public static long GetGapTime()
    {
        CheckGap();

        if (43200 < m_GapTime)
        {
            return 0;
        }

        return 43200 - m_GapTime; 
    }

    public static bool CheckGap()
    {
        // The current time is the server time plus Global.GetElpasedTick(); the gap from the last
        // letter time counts as due once it reaches 43200.
        CurrentTime = Global.GetServerTime() + (long)Global.GetElpasedTick(); 

        m_GapTime = CurrentTime - Global.m_MyInfo.m_Recommand_Friend_Info.m_i64LastMysteryLetterTime;

        if (m_GapTime >= 43200)
        {
            Util.Log("CheckGap() Return True ");
            return true;
        }
        else
        {
            return false;
        }
    }
}
