/*
 * On login, checks whether the current local hour falls in one of up to three event windows and,
 * if so, asks the server for that window's reward. The windows come from the table row for today's
 * day of month. Global.m_OpenEventDay and m_OpenEventState are saved between runs, and a new day
 * resets the state to -1 so that every window can be claimed again.
 */
using UnityEngine;

public static class LoginEventMgr
{
    //접속 이벤트 체크
    public static void CheckingLoginEvent()
    {
        if (Util.IsLoging)
        {    Util.Log("++++++++++++++++++++++++++++++++++++++++++++++");
            Util.Log("CheckingLoginEvent()");
            Util.Log("++++++++++++++++++++++++++++++++++++++++++++++");
        }
        
        int CurrentHour = System.DateTime.Now.Hour;
        if (Util.IsLoging)
            Util.Log("CurrentHour : " + CurrentHour);
        int StartTime = 0;
        int EndTime = 0;

        int NowDay = System.DateTime.Now.Day;

        if (Util.IsLoging)
        {
            Util.Log("NowDay : " + NowDay);
            Util.Log("Global.m_OpenEventDay : " + Global.m_OpenEventDay);
            Util.Log("Global.m_OpenEventState : " + Global.m_OpenEventState);
        }

        // Only the day of month is compared; a change resets the claim state to -1 and saves it at
        // once.
        if (Global.m_OpenEventDay != NowDay)
        {
            Global.m_OpenEventDay = NowDay;
            Global.m_OpenEventState = -1;
            SaveMgr.Save();
        }

        if (Util.IsLoging)
            Util.Log("Start_Time_01 : " + csvLoader.m_login_event_popup_attribute.GetData(NowDay).Start_Time_01);
        // A start time of 99 marks an unused window.
        if (csvLoader.m_login_event_popup_attribute.GetData(NowDay).Start_Time_01 != 99)
        {
            StartTime = csvLoader.m_login_event_popup_attribute.GetData(NowDay).Start_Time_01;
            EndTime = csvLoader.m_login_event_popup_attribute.GetData(NowDay).End_Time_01;
            // End_Time acts as a length in hours. A start of 12 and an end of 3 match hours 12, 13
            // and 14, and an end of 0 or less matches nothing. Sums above 23 never match, because
            // DateTime.Hour runs from 0 to 23.
            for (int i = 0; i < EndTime; ++i)
            {
                if (CurrentHour == (StartTime + i))
                {
                    if (Util.IsLoging)
                        Util.Log("동일한 시간입니다 ");
                    // Window 1 sends only while nothing is recorded for today (state -1).
                    if (Global.m_OpenEventState == -1)
                        PacketSendMgr.Send_PK_CM_CONNECT_EVENT_UP(1, csvLoader.m_login_event_popup_attribute.GetData(NowDay).Type_01, csvLoader.m_login_event_popup_attribute.GetData(NowDay).Value_01);
                    else
                    {
                        if (Util.IsLoging)
                            Util.Log("이전에 받았네요");
                    }
                    // Returns on the first window that matches the hour, even when nothing was
                    // sent, so later windows are not checked.
                    return;
                }
            }
        }
        if (Util.IsLoging)
            Util.Log("Start_Time_02 : " + csvLoader.m_login_event_popup_attribute.GetData(NowDay).Start_Time_02);
        if (csvLoader.m_login_event_popup_attribute.GetData(NowDay).Start_Time_02 != 99)
        {
            StartTime = csvLoader.m_login_event_popup_attribute.GetData(NowDay).Start_Time_02;
            EndTime = csvLoader.m_login_event_popup_attribute.GetData(NowDay).End_Time_02;
            for (int i = 0; i < EndTime; ++i)
            {
                if (CurrentHour == (StartTime + i))
                {
                    if (Util.IsLoging)
                        Util.Log("동일한 시간입니다 ");
                    // Window 2 also sends when the state is 1.
                    if (Global.m_OpenEventState == -1 || Global.m_OpenEventState == 1)
                        PacketSendMgr.Send_PK_CM_CONNECT_EVENT_UP(2, csvLoader.m_login_event_popup_attribute.GetData(NowDay).Type_02, csvLoader.m_login_event_popup_attribute.GetData(NowDay).Value_02);
                    else
                    {
                        if (Util.IsLoging)
                            Util.Log("이전에 받았네요");
                    }
                    return;
                }
            }
        }
        if (Util.IsLoging)
            Util.Log("Start_Time_03 : " + csvLoader.m_login_event_popup_attribute.GetData(NowDay).Start_Time_03);
        if (csvLoader.m_login_event_popup_attribute.GetData(NowDay).Start_Time_03 != 99)
        {
            StartTime = csvLoader.m_login_event_popup_attribute.GetData(NowDay).Start_Time_03;
            EndTime = csvLoader.m_login_event_popup_attribute.GetData(NowDay).End_Time_03;
            for (int i = 0; i < EndTime; ++i)
            {
                if (CurrentHour == (StartTime + i))
                {
                    if (Util.IsLoging)
                        Util.Log("동일한 시간입니다 ");
                    // Window 3 sends when the state is -1, 1 or 2; any other value is treated as
                    // already claimed.
                    if (Global.m_OpenEventState == -1 || Global.m_OpenEventState == 1 || Global.m_OpenEventState == 2)
                        PacketSendMgr.Send_PK_CM_CONNECT_EVENT_UP(3, csvLoader.m_login_event_popup_attribute.GetData(NowDay).Type_03, csvLoader.m_login_event_popup_attribute.GetData(NowDay).Value_03);
                    else
                    {
                        if (Util.IsLoging)
                            Util.Log("이전에 받았네요");
                    }
                    return;
                }
            }
        }
    }
}
