/*
 * Shows a loading overlay while waiting on the server and turns a long wait into a reconnect or
 * quit prompt. Show and Refresh restart the timer in m_Time. Process, gated by IsShowing, checks
 * elapsed time only about every hundredth frame. When the wait reaches m_WaitingTime, it hides all
 * UI and offers a reconnect through Try_ReConnect, or, after two retries, only a popup that exits
 * the game. m_State stops further checks once a prompt appears or Set_UnlimitWaiting is called,
 * until the next Show.
 */
using UnityEngine;
using Protocol;
using System;

public class C_ui_loading_server : UiBase
{
    enum eState : int
    {
        Waiting = 0,
        Done,
    }

    DateTime m_Time;
    eState m_State = eState.Waiting;

    int m_CheckFrame = 0;

    GameObject m_GO_CenterMark;

    public bool m_IsNotConnect = false;

    public float m_WaitingTime = 15F;

    /// <summary>
    /// Counts timeouts that led to a retry prompt. Show does not reset it; only Initialize and the
    /// login-server path of Try_ReConnect do, so the count carries across repeated shows.
    /// </summary>
    public byte m_CountOf_Try_Loading = 0;

    GameObject m_GO_Event;
    UILabel m_LB_EventData;
    UILabel m_LB_EventTitle;
    UILabel m_LB_EventSub;
    UISprite m_SP_Event_BG;

    GameObject m_GO_Guide;
    UILabel m_LB_Guide;
    UISprite m_SP_Guide;

    public void Set_WaitingTime(float _sec) { m_WaitingTime = _sec; }

    public override void Initialize(eUI _ui)
    {
        base.Initialize(_ui);

        m_GO_CenterMark = Util.FindChild(m_pGO, "ui_loading_server_round");
        m_CountOf_Try_Loading = 0;

        m_GO_Event = Util.FindChild(m_pGO, "ui_loading_event");

        m_GO_Guide = Util.FindChild(m_pGO, "ui_loading_guide");

        m_LB_EventData = Util.FindChild(m_pGO, "ui_loadingEvent_txt_eventData").GetComponent<UILabel>();
        m_LB_EventSub = Util.FindChild(m_pGO, "ui_loadingEvent_txt_eventSub").GetComponent<UILabel>();
        m_LB_EventTitle = Util.FindChild(m_pGO, "ui_loadingEvent_txt_eventTitle").GetComponent<UILabel>();
        m_SP_Event_BG = Util.FindChild(m_pGO, "ui_loadingEvent_img_event").GetComponent<UISprite>();

        m_LB_Guide = Util.FindChild(m_pGO, "ui_loadingGuide_txt_guide").GetComponent<UILabel>();
        m_SP_Guide = Util.FindChild(m_pGO, "ui_loadingGuide_img_guide").GetComponent<UISprite>(); 

        ObjLoader.Show_UI(m_GO_Event, false);
        ObjLoader.Show_UI(m_GO_Guide, false);
    }

    /// <summary>
    /// Only logs elapsed versus allowed wait time, and only when logging is enabled.
    /// </summary>
    public void ui_loading_server()
    {
	    if( Util.IsLoging )
	    {
            TimeSpan _TimeSpane = (DateTime.Now - m_Time);
            Util.Log(" LOADING------------------- ( " + _TimeSpane.TotalSeconds + " / " + m_WaitingTime + " ) -----------");
        }
    }

    public override void Show()
    {
        base.Show();

        this.m_Time = DateTime.Now;
        m_State = eState.Waiting;

        m_CheckFrame = 0;
        m_IsNotConnect = false;

        // Each Show resets the limit to 15 seconds, so Set_WaitingTime must be called after Show
        // for a different limit to apply.
        Set_WaitingTime(15F);

        ObjLoader.Show_UI(m_GO_Event, false);
        ObjLoader.Show_UI(m_GO_Guide, false);
    }

    public override void Refresh()
    {
        this.m_Time = DateTime.Now;
    }
    public void Show_Guide(bool _Is)
    {
        if (_Is)
        {
            int _Max_Num = csvLoader.m_loading_popup.GetCount();
            // The integer overload of Random.Range excludes its upper bound, giving 0 to count-1;
            // with a count of 0 it returns 0.
            int _RanDum = UnityEngine.Random.Range(0, _Max_Num);

            if (_RanDum >= _Max_Num)
                _RanDum = 0;

            Util.Log("Loading Num = " + _RanDum + "/ Max =" + _Max_Num);

            D_loading_popup._Data _Temp = csvLoader.m_loading_popup.GetData(_RanDum);

            if (_Temp != null)
            {
                // Type 1 fills the guide panel; any other type fills the event panel with three
                // strings. Neither panel is hidden first here, while Show hides both.
                if (_Temp.Type == 1)
                {
                    ObjLoader.Show_UI(m_GO_Guide, true);
                    m_SP_Guide.Set(_Temp.Img);
                    m_LB_Guide.text = csvLoader.m_string_common.GetName(_Temp.String_01);
                }
                else
                {
                    ObjLoader.Show_UI(m_GO_Event, true);
                    m_SP_Event_BG.Set(_Temp.Img);
                    m_LB_EventSub.text = csvLoader.m_string_common.GetName(_Temp.String_01);
                    m_LB_EventTitle.text = csvLoader.m_string_common.GetName(_Temp.String_02);
                    m_LB_EventData.text = csvLoader.m_string_common.GetName(_Temp.String_03);
                }
            }
        }
        else
        {
            ObjLoader.Show_UI(m_GO_Event, false);
            ObjLoader.Show_UI(m_GO_Guide, false);
        }
    }

    public void Hide_Center_Mark()
    {
        ObjLoader.SetLayer_Not_Render(m_GO_CenterMark);
    }

    /// <summary>
    /// Visibility is switched by moving the object to the popup layer or to a non-rendered layer
    /// rather than deactivating it. IsShowing is the flag Process checks.
    /// </summary>
    public override void Just_Show(bool _IsShow)
    {
        IsShowing = _IsShow;

        if (_IsShow)
        {
            ObjLoader.SetLayer_UI_PopUp(this.gameObject);
        }
        else
        {
            ObjLoader.SetLayer_Not_Render(this.gameObject);
        }
    }

    /// <summary>
    /// Marks the wait as finished, so Process never times out until the next Show sets the state
    /// back to Waiting.
    /// </summary>
    public void Set_UnlimitWaiting()
    {
        m_State = eState.Done;
        m_CheckFrame = 0;
    }

    public override void Process(float _deltaTime)
    {
        if (!this.IsShowing)
            return;

        if (m_State == eState.Done)
            return;

        m_CheckFrame++;

        // After a reset the counter first exceeds 100 on the 101st call, so at 60 frames per
        // second time is checked about every 1.7 seconds.
        if (m_CheckFrame <= 100)
            return;
        m_CheckFrame = 0;

        TimeSpan _TimeSpane = (DateTime.Now - m_Time);
        Util.Log(" LOADING------------------- ( " + _TimeSpane.TotalSeconds + " / " + this.m_WaitingTime + " ) -----------");

        if (_TimeSpane.TotalSeconds >= this.m_WaitingTime)
        {
            if (m_IsNotConnect) //일단 인터넷이 끊어진 경우 강제 종료는 하지 않는다.
            {
                Hide();           
                return;
            }

            Util.Log(" LOADING Time Over !! ---- " + this.m_WaitingTime);

            UiMain.HideAll();


            // With the counter at 0 or 1, the player gets a retry prompt and the counter rises;
            // the third timeout, at 2, only offers quitting.
            if (m_CountOf_Try_Loading >= 2)
            {
                string str = string.Format(csvLoader.m_string_common.GetName(70000487), 901);
                MsgBox.Popup(str, ePopupStyle.Close, _CallBack_Always_Quit);
            }
            else
            {
                m_CountOf_Try_Loading++;               

                NetMgr.DisConnect(111);

                string str = string.Format(csvLoader.m_string_common.GetName(70000003), 1);
                MsgBox.Popup(str, ePopupStyle.YesNo, Try_ReConnect);
            }

            // Setting Done stops Process from raising another popup while this one is open.
            m_State = eState.Done;
        }
    }

    void _CallBack_Always_Quit(bool _IsOk)
    {
        PhonePlugin.GameExit();
    }

    public void Try_ReConnect(bool _IsOk)
    {
        if (_IsOk)
        {
            this.Hide();

            // Without m_GameMain, the reconnect goes back through the ui_login object's
            // LoginProcess state and the retry count starts over. Otherwise, quest state is reset
            // around a fresh TryLogin.
            if (m_GameMain == null)
            {
                Util.Log("ReConnect To login Server===");
                C_ui_login _ui_login = GameObject.Find("ui_login").GetComponent<C_ui_login>();
                _ui_login.SetState(C_ui_login.eState.LoginProcess);

                m_CountOf_Try_Loading = 0;
            }
            else
            {
                QuestMgr.ReSet();                                
                m_GameMain.Release_before_Reconnect();
                m_GameMain.TryLogin(true);
                TimeLimit_Constant_QuestMgr.Clear();                
            }
        }
        else
        {
            // Declining releases game state when present, disconnects, then exits.
            if (m_GameMain != null)
            {
                m_GameMain.Release_before_Reconnect();
            }

            NetMgr.DisConnect(6);
            
            PhonePlugin.GameExit();
        }
    }
}
