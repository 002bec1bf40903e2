/*
 * Runs the login scene of a Unity client as a state machine. A two-second logo leads to a
 * center-server request for game-server info, then optional patching, then a touch-to-start screen
 * with account buttons. The first touch connects to the game server and sends a login check with
 * the device UUID. Later touches pick an account (guest, ralratia, Facebook or Google), collect
 * its keys through PhonePlugin callbacks and send the login packet. Update drives the timed
 * states, counts down a ten-second wait for the login reply and polls Escape, while one shared
 * popup object shows the exit, patch-failed and connect-failed messages.
 */
using UnityEngine;
using System.Collections.Generic;

//-------------------------d

public class C_ui_login : MonoBehaviour
{
    /// <summary>
    /// Chooses which image the shared popup shows. None means no popup is open, and
    /// Process_Exit_Popup relies on that to decide whether Escape opens the exit popup or closes
    /// it.
    /// </summary>
    private enum ePopupInfo
    {
        Exit,
        Patch_Failed,
        Connect_Failed,
        None,
    };
    /// <summary>
    /// Login steps in the order SetState and Update move through them. The loading states run _1,
    /// then _2 or _3, then _4.
    /// </summary>
    public enum eState
    {
        Logo_Mibera,
        Connect_CenterServer,
        Patching,
        LoginProcess,
        LoadingBeforeGameMain_1,
        LoadingBeforeGameMain_2,
        LoadingBeforeGameMain_3,
        LoadingBeforeGameMain_4,
        Loading_For_Adding_Friends_by_FB,
    };
    //---
    private byte m_testIndex = 100;
    //
    //-
    private Transform m_pParent;
    /// <summary>
    /// Seconds left before a missing login reply counts as failed. Send_CM_LOGIN sets it to
    /// m_WaitingTime_MC_LOGIN_Max, and Update counts it down only while m_IsWaiting_MC_LOGIN is
    /// true.
    /// </summary>
    private float m_WaitingTime_MC_LOGIN = 0f;
    private bool m_IsWaiting_MC_LOGIN = false;
    /// <summary>
    /// Created in Initialize. Besides patch checks it owns the loading view and progress bar that
    /// Show_Loading and the account paths drive.
    /// </summary>
    private C_ui_login_patch mPatch;
    private ePopupInfo m_CurPopup = ePopupInfo.None;
    /// <summary>
    /// Reset to 0 when loading branches to LoadingBeforeGameMain_3, and increased by one by either
    /// intro scroll handler.
    /// </summary>
    private int OpeningIndex = 0;
    /// <summary>
    /// Set by LoadingProgress_GoTo_GameMain. Once the one-second loading timer ends, Update reads
    /// it to choose between LoadingBeforeGameMain_3 and _2.
    /// </summary>
    private bool IsMakeChar = false;

    /// <summary>
    /// Suffix for localized sprite names. It stays "en" unless Global.m_Language is ja, ko, zh-hant
    /// or zh-hans, so "de" still yields "ui_logo_img_logo_en".
    /// </summary>
    private string m_language_Only_using_Login = "en";
    /// <summary>
    /// Send_CM_CHECK_LOGIN sets it, and Initialize and the reconnect callback clear it.
    /// Push_TouchToScreen reads it to choose between the game-server check and account selection.
    /// </summary>
    public bool m_IsSentCheckUUID = false;   //CM_LOGIN ReSetting Timing등에 CM_LOGIN_CHECK 가 전송되었는지 uuid 체크용
    //---------------
    private LoginInfo m_LoginInfo;

    private GameObject m_GO_Account;
    private GameObject m_GO_TouchToScreen;
    private GameObject m_GO_PrivatePolicy;
    private GameObject m_GO_Popup;
    private GameObject m_pSignInWindow;
    private GameObject m_InputWin_OnEditor;
    private GameObject m_GO_BGM;


    private UILabel m_LoginID;
    /// <summary>
    /// Holds the text typed into the editor input window. ui_login_bt_login stores it, and in the
    /// editor Connect_To_Game_Server and Send_CM_LOGIN use it in place of the device UUID.
    /// </summary>
    private string m_InputUUID;
    private UISprite m_Logo_BG;
    private UISprite m_Logo_Icon;
    private UISprite m_SP_PopupInfo;

    /// <summary>
    /// The pending yes/no handler of the shared popup. The ok and cancel handlers clear it before
    /// calling it.
    /// </summary>
    private _CallBack_YesNo m_CallBackFunc;
    private eState m_State;
    /// <summary>
    /// Seconds since the last SetState. Update adds frame time only in Logo_Mibera and
    /// LoadingBeforeGameMain_1.
    /// </summary>
    private float m_WaitingTime;
    /// <summary>
    /// In the editor, the first call to Connect_To_Game_Server or Send_CM_LOGIN opens the input
    /// window and returns. Every later call skips this step and uses m_InputUUID. Nothing in this
    /// class sets the flag back to false.
    /// </summary>
    private bool _IsPopInputUUID_OnEditor = false;

    
    /// <summary>
    /// Finds the scene objects by name and builds the popup, touch, logo and policy UI. SetState
    /// and Update later read these fields, for example m_LoginInfo when the logo timer moves to
    /// Connect_CenterServer.
    /// </summary>
    public void Initialize()
    {
        m_IsSentCheckUUID = false;
        // Created UI is parented under this transform, and Debug_Update searches under it for the
        // logo sprites.
        m_pParent = GameObject.Find("uiCamera").transform;
        //-------
        m_GO_BGM = GameObject.Find("BGM_login");
        // Music stays off until the Patching state switches it on according to
        // Global.m_Option.BgmOn.
        m_GO_BGM.SetActive(false);
        //---------------
        m_LoginID = GameObject.Find("ui_login_txt_id").GetComponent<UILabel>();
        m_LoginInfo = GameObject.Find("LoginInfo").GetComponent<LoginInfo>();
        //--- 전역 LoginType 설정
        Global.m_LoginServerType = m_LoginInfo.m_Type;
        //---
        Global.m_MarketInfo.Set(m_LoginInfo.m_MarketType);
        //-----------------------------
        ObjLoader.Initialize();
        //------- 
        if (Util.IsLoging)
        {
            ObjLoader.Create(string.Empty, "_GO_InGameLog");
        }
        //------------------
        //  POPUP
        //------------------
        m_GO_Popup = ObjLoader.Create("LoginScene/", "ui_popup", m_pParent);
        // The popup's image child is cached so Show_Popup can swap sprites without searching
        // again.
        m_SP_PopupInfo = Util.FindChild(m_GO_Popup, "ui_popup_img_error").GetComponent<UISprite>();
        ObjLoader.SetInvoke(m_GO_Popup.transform, this.transform);
        //---
        //------------------
        // "ui_touchTo" Logo
        //------------------
        if ((Global.m_Language == "ja") || (Global.m_Language == "ko") || (Global.m_Language == "zh-hant") || (Global.m_Language == "zh-hans"))
            m_language_Only_using_Login = Global.m_Language;
        //------        
        m_GO_TouchToScreen = ObjLoader.Create("LoginScene/", "ui_touchTo", m_pParent);
        //--- 애니메이션된 LOGO UI 에 toTo Logo 을 Set() 한다.
        UISprite _pSP = Util.FindChild(m_GO_TouchToScreen, "ui_touchTo_img_touchTo").GetComponent<UISprite>();
        // Builds the sprite name from a prefix and the login language, for example
        // "ui_touchTo_img_touch_ja".
        _pSP.Set("ui_touchTo_img_touch_" + m_language_Only_using_Login);
        //---
        ObjLoader.SetInvoke(m_GO_TouchToScreen.transform, this.transform);
        // The touch button stays hidden until the LoginProcess state, or until a failed account
        // login brings it back.
        Show_Button_TouchToScreen(false);
        //------
        //         "Logo"
        //------
        GameObject _go = ObjLoader.Create("LoginScene/", "ui_logo", m_pParent);
        _pSP = Util.FindChild(_go, "ui_logo_img_logo").GetComponent<UISprite>();
        _pSP.Set("ui_logo_img_logo_" + m_language_Only_using_Login);
        //-------
        m_GO_PrivatePolicy = ObjLoader.Create("LoginScene/", "ui_priv", m_pParent);
        ObjLoader.SetInvoke(m_GO_PrivatePolicy.transform, this.transform);
        // The policy UI starts hidden. The Patching state shows it only when Global.m_Language is
        // "en".
        ObjLoader.Show_UI(m_GO_PrivatePolicy, false);
        //--------------------
        Hide_Popup();  
        m_Logo_BG = GameObject.Find("ui_login_img_bg").GetComponent<UISprite>();
        m_Logo_Icon = GameObject.Find("ui_login_img_icon").GetComponent<UISprite>();
        //-------
        m_InputWin_OnEditor = GameObject.Find("ui_login_ui");
        // The editor UUID window starts hidden and opens on the first connect attempt in the
        // editor.
        Show_UUID_InputWindow(false);
        // Null means the sign-in window has not been created yet. Show_SignIn builds it lazily,
        // and Push_CancelKey treats null as no window.
        m_pSignInWindow = null;
        mPatch = new C_ui_login_patch(this);
        ObjLoader.SetInvoke(m_pParent.transform, this.transform);
        //-------
        PhonePlugin.FB_Init(Global.OnLoginFromWeb_FB);
    }

    /// <summary>
    /// Stores the state, resets the timer and runs the entry action. Some entries call SetState
    /// again, so one call can cross several states. For example, if
    /// Global.m_AlreadyReceived_GameServerIP is true and IsPatchFromServer is false, entering
    /// Connect_CenterServer passes through Patching and ends in LoginProcess.
    /// </summary>
    public void SetState(C_ui_login.eState _State)
    {
        m_State = _State;
        m_WaitingTime = 0;
        switch (m_State)
        {
            case C_ui_login.eState.Logo_Mibera:
                m_Logo_BG.Set("ui_login_img_red");
                m_Logo_Icon.Set("ui_login_icon_red");
                break;
            case C_ui_login.eState.Connect_CenterServer:
                // Update has no action for this state. After the request is sent, the scene stays
                // here until a SetState call made outside Update moves it on.
                if (Global.m_AlreadyReceived_GameServerIP == false) {
                    Connect_To_CenterServer();
                }
                else {
                    SetState(eState.Patching);
                }
                break;
            case C_ui_login.eState.Patching:
                //--------                
                Hide_Logo();
                // The privacy policy panel appears only for the "en" language value.
                if (Global.m_Language == "en") {
                    ObjLoader.Show_UI(m_GO_PrivatePolicy, true);
                }
                //--------------
                m_GO_BGM.SetActive(Global.m_Option.BgmOn);
                //---------------
                if (m_LoginInfo.IsPatchFromServer) {
                    // The state stays Patching afterwards, because Update does nothing for it.
                    mPatch.CheckPatch();
                }
                else {
                    SetState(eState.LoginProcess);
                }
                break;
            case C_ui_login.eState.LoginProcess:
                //--------
                m_GO_Account = ObjLoader.Create("UI_data/0_prefab/1_common/", "ui_account", m_pParent);
                ObjLoader.SetInvoke(m_GO_Account.transform, this.transform);
                UILabel _pLabel = Util.FindChild(m_GO_Account, "ui_account_txt_facebook").GetComponent<UILabel>();
                //---
                csvLoader.Initialize();
				// Puts the facebook label at z = -10. The same label is looked up again below to
				// set its text.
				Vector3 _lo = _pLabel.transform.localPosition;
				_lo.z = -10;
				_pLabel.transform.localPosition = _lo;
                //---
                _pLabel = Util.FindChild(m_GO_Account, "ui_account_txt_facebook").GetComponent<UILabel>();
                // Fills the four account buttons with texts from the common string table, looked
                // up by ID.
                _pLabel.text = csvLoader.m_string_common.GetName(70000774);
                _pLabel = Util.FindChild(m_GO_Account, "ui_account_txt_ralratia").GetComponent<UILabel>();
                _pLabel.text = csvLoader.m_string_common.GetName(70000773);
                _pLabel = Util.FindChild(m_GO_Account, "ui_account_txt_google").GetComponent<UILabel>();
                _pLabel.text = csvLoader.m_string_common.GetName(70000775);
                _pLabel = Util.FindChild(m_GO_Account, "ui_account_txt_guest").GetComponent<UILabel>();
                _pLabel.text = csvLoader.m_string_common.GetName(70000776);
                Show_Dialog_Account(false);

                //--------------
                Hide_Logo();
                //--------------------
                Util.Log("SetState (LoginProcess )m_Direct_Link  ->" + Global.m_Direct_Link);
                // With no direct link, the scene waits for the user to touch the screen. Otherwise
                // it continues without showing the touch button.
                if (Global.m_Direct_Link == eLCA.none) {

                    Show_Button_TouchToScreen(true);
                    if (Util.isEditor == false) {
                        // Shows the first logo banner and falls back to the second if the first is
                        // not visible. This happens only outside the editor.
                        PhonePlugin.showNewsBanner(true, CDefine.Get_BannerNum(eGV_Banner.OnLoginLogo_1));
                        if (PhonePlugin.IsBannerVisible(CDefine.Get_BannerNum(eGV_Banner.OnLoginLogo_1)) == false)
                            PhonePlugin.showNewsBanner(true, CDefine.Get_BannerNum(eGV_Banner.OnLoginLogo_2));

                        if (Application.platform == RuntimePlatform.Android) {
                        }
                        else if (Application.platform == RuntimePlatform.IPhonePlayer) {
                            RalratiaBinding.sendProfileData(RalratiaBinding.GVCHostType.LOBBY);
                            RalratiaBinding.initPurchases();
                        }
                    }
                }
                else {
                    // Push_TouchToScreen runs at once, so the touch button is not shown in this
                    // case.
                    Global.m_Direct_Link = eLCA.guest;  //강제로 동기화
                    Push_TouchToScreen();
                }
                break;
            // LoadingBeforeGameMain_1 and _2 have no entry action. Update runs the one-second
            // timer and starts the scene load.
            case C_ui_login.eState.LoadingBeforeGameMain_1:             
                break;
            case C_ui_login.eState.LoadingBeforeGameMain_2:                
                break;
            case C_ui_login.eState.Loading_For_Adding_Friends_by_FB:
                // Update has no case for this state. The scene leaves it only through
                // SetState_LoadingBeforeGameMain_1, which nothing in this class calls.
                Global.Send_Facebook_Friend_To_Server();
                break;
        }
    }
    public void Connect_By_Last_Linked() {
        // In the editor, the plugin checks are skipped and the account dialog opens directly.
        Util.Log("Connect_By_Last_Linked ------------\n gamvil : " + PhonePlugin.GV_IsLogin() + "\n FB : " + PhonePlugin.FB_IsLogin() + "\n GP : " + PhonePlugin.GP_IsLogin());
        if (Util.isEditor) {
            Show_Dialog_Account(true);
            return;
        }
        // When a previous session exists, the account is chosen in a fixed order: ralratia, then
        // facebook, then google. If none is logged in, the account dialog is shown.
        bool _Is = PhonePlugin.GV_IsLogin();
        if (_Is) {
            Connect_By_Account(eLCA.ralratia);
            return;
        }
        //------
        _Is = PhonePlugin.FB_IsLogin();
        if (_Is) {
            Connect_By_Account(eLCA.facebook);
            return;
        }
        //-------
        _Is = PhonePlugin.GP_IsLogin();
        if (_Is) {
            Connect_By_Account(eLCA.google);
            return;
        }
        Show_Dialog_Account(true);
    }
    /// <summary>
    /// Records the chosen account before anything else, so Send_CM_LOGIN and Push_TouchToScreen see
    /// it. An account already logged in gathers its keys and then sends the login. One that is not
    /// starts the plugin login and brings back the touch button after two seconds, so the user
    /// touches again to continue. Guest and any other value send the login at once.
    /// </summary>
    public void Connect_By_Account(eLCA _Account) {
        Util.Log("Connect_By_Account = " + _Account);
        Global.m_Last_Connected_Account = _Account;        
        //------------------
        bool _Is = false;
        switch (_Account) {
            case eLCA.ralratia:
                _Is = PhonePlugin.GV_IsLogin();
                if (_Is) {
                    Send_CM_LOGIN();
                }
                else {
                    PhonePlugin.Gv_Login();
                    // Invoke calls a method by name with no arguments. That reaches the
                    // parameterless Show_Button_TouchToScreen overload, which shows the button.
                    Invoke("Show_Button_TouchToScreen", 2f);
                }
                break;
            case eLCA.facebook:
                _Is = PhonePlugin.FB_IsLogin();
                if (_Is) {
                    if (Util.isEditor) {
                        Invoke("Send_CM_LOGIN", 0.5f);
                    }
                    else {
                        // On Facebook, the login takes three steps: the user-info callback, then
                        // the friend-list callback, then Send_CM_LOGIN half a second later. The
                        // progress bar goes 0.3, 0.5, 1.
                        PhonePlugin.FB_ReqMyInfo(__CallBack_MyInfo_by_FB);
                        mPatch.___SetLoadingProgressBar(0.3f);
                        mPatch.Show_Loading(true);
                    }
                }
                else {
                    PhonePlugin.FB_Login();
                    Invoke("Show_Button_TouchToScreen", 2f);
                }
                break;
            case eLCA.google:
                _Is = PhonePlugin.GP_IsLogin();
                if (_Is) {
                    if (Util.isEditor) {
                        Invoke("Send_CM_LOGIN", 0.5f);
                    }
                    else {
                        // On Google, the user-info callback fills the bar and sends the login half
                        // a second later.
                        PhonePlugin.GP_ReqMyInfo(__CallBack_MyInfo_by_GP);
                        mPatch.___SetLoadingProgressBar(0.3f);
                        mPatch.Show_Loading(true);
                    }

                }
                else {
                    PhonePlugin.GP_Login();
                    Invoke("Show_Button_TouchToScreen", 2f);
                }
                break;
            default:
                Send_CM_LOGIN();
                break;
        }
    }
    /// <summary>
    /// Works in two phases. While no login check has been sent, a touch connects to the game server
    /// and sends the check. After that, a touch selects an account. The reconnect popup clears the
    /// flag, which restarts the first phase.
    /// </summary>
    public void Push_TouchToScreen() {
        eLCA _LastConnectedAccount = Global.m_Last_Connected_Account;
        Util.Log("@@ Push_TouchToScreen!!  LastConnectedAccount = " + _LastConnectedAccount + "/ IsSent = " + m_IsSentCheckUUID);
        Show_Button_TouchToScreen(false);
        if (m_IsSentCheckUUID) {
            Connect_By_Last_Linked();
        }
        else {
            Connect_To_Game_Server();
        }
    }
    public void ui_touchTo_bt_touchTo()
    {
        // The handlers below take their names from the UI buttons that call them. Each account
        // button starts the login for its account and closes the dialog.
        Push_TouchToScreen();
    }
    public void ui_account_guest()
    {
        Connect_By_Account(eLCA.guest);
        Show_Dialog_Account(false);
    }
    public void ui_account_google()
    {
        Connect_By_Account(eLCA.google);
        Show_Dialog_Account(false);
    }
    public void ui_account_facebook()
    {
        Connect_By_Account(eLCA.facebook);
        Show_Dialog_Account(false);
    }
    public void ui_account_ralratia()
    {
        Connect_By_Account(eLCA.ralratia);
        Show_Dialog_Account(false);
    }
    public void Show_Popup_Overlap_ID()
    {
        csvLoader.Initialize();
        string _Msg = csvLoader.m_string_common.GetName(70000193);
        // Yes sends the overlap packet, and no opens the sign-in window.
        MsgBox.Popup(_Msg, ePopupStyle.YesNo, __CallBack_Overlap_ID);
    }
    public void __CallBack_Overlap_ID(bool _Is)
    {
        if (_Is) {
            PK_CM_OVERLAP_RALRATIA_ID _pk = new PK_CM_OVERLAP_RALRATIA_ID();
            _pk.Send();
            _pk = null;
        }
        else {
            Show_SignIn(true);
        }
    }
    public void Hide_Logo()
    {
        // Hides both logo sprites. Entering Patching and LoginProcess each calls this.
        ObjLoader.Show_UI(m_Logo_BG.gameObject, false);
        ObjLoader.Show_UI(m_Logo_Icon.gameObject, false);
    }

    /// <summary>
    /// Ten seconds. Send_CM_LOGIN copies it into the countdown.
    /// </summary>
    private float m_WaitingTime_MC_LOGIN_Max = 10f;
    //--------------
    void Update()
    {
        switch (m_State) {
            case eState.Logo_Mibera:
                float _deltatime = Time.deltaTime;
                m_WaitingTime += _deltatime;
                // The logo stays for two seconds, about 120 frames at 60 fps, before the
                // center-server step begins.
                if (m_WaitingTime >= 2f) {
                    SetState(eState.Connect_CenterServer);
                }
                break;
            case eState.Connect_CenterServer:
                break;
            case eState.Patching:
                break;
            case eState.LoadingBeforeGameMain_1:
                {
                    float _deltatime2 = Time.deltaTime;
                    m_WaitingTime += _deltatime2;
                    // Passes the elapsed seconds straight to the bar, so it climbs from 0 to 1
                    // over this one-second wait. The same scale puts full at 1f elsewhere in this
                    // class.
                    mPatch.___SetLoadingProgressBar(m_WaitingTime);
                    if (m_WaitingTime >= 1f) {
                        // Both branches load GameMain. With a new character, the load waits one
                        // extra frame in _3 and OpeningIndex is reset. The state changes in the
                        // same branch, so LoadLevelAsync runs only once.
                        if (IsMakeChar) {
                            OpeningIndex = 0;
                            SetState(eState.LoadingBeforeGameMain_3);
                        }
                        else {
                            SetState(eState.LoadingBeforeGameMain_2);
                            Application.LoadLevelAsync("GameMain");
                        }
                    }
                }
                break;
            case eState.LoadingBeforeGameMain_2:
                break;
            case C_ui_login.eState.LoadingBeforeGameMain_3:
                // Also reached from ui_intro_bt_start. This case moves on to _4 and starts the
                // load on the next Update.
                SetState(eState.LoadingBeforeGameMain_4);
                Application.LoadLevelAsync("GameMain");
                break;
            case C_ui_login.eState.LoadingBeforeGameMain_4:
                break;
        }

        //---------------------------
        if (m_IsWaiting_MC_LOGIN) {
            float _detalTime = Time.deltaTime;
            m_WaitingTime_MC_LOGIN -= _detalTime;
            if (m_WaitingTime_MC_LOGIN <= 0f) {
                csvLoader.Initialize();
                int _MsgCode = 321;
                string _Msg = string.Format(csvLoader.m_string_common.GetName(70000003), _MsgCode);
                MsgBox.Popup(_Msg, ePopupStyle.YesNo, __CallBack_Reconnect);
                m_IsWaiting_MC_LOGIN = false;
                m_WaitingTime_MC_LOGIN = 0f;
                //-------------------
                Show_Loading(false);
            }
        }
        //-----------------------------
        update_CancelKeyProcess();
        //--------------------------------
        Debug_Update();
    }
    void Debug_Update()
    {
        // The debug keys below work only while logging is on.
        if (Util.IsLoging == false)
            return;
        //---------------
        if (Util.__DebugKeyUp(KeyCode.F1)) {
            csvLoader.Initialize();
            string _Msg = csvLoader.m_string_common.GetName(70000192);
            MsgBox.Popup(_Msg);
        }
        if (Util.__DebugKeyUp(KeyCode.F2)) {
        }
        if (Util.__DebugKeyUp(KeyCode.F3)) {
            Show_Popup_GoToAppStore();
        }
        if (Util.__DebugKeyUp(KeyCode.F4)) {
            Show_SignIn(true);
        }
        //--------------------------
        if (Util.__DebugKeyUp(KeyCode.Minus)) {
            // Fills the ID label and runs the login button handler, as if the ID had been typed.
            m_LoginID.text = "123";
            ui_login_bt_login();
        }
        //---------------------------------------------
        if (Util.__DebugKeyUp(KeyCode.A)) {
            string[] _array = new string[] { "ko", "en", "ja", "es", "de", "pt", "zh-hant", "zh-hans" };

            // m_testIndex starts at 100, so the first press makes it 101. That is at least 8, so
            // it wraps to 0, which is "ko". Later presses step through the list. Keys A and D
            // share this index.
            m_testIndex++;
            if (m_testIndex >= _array.Length) {
                m_testIndex = 0;
            }

            string _lan = _array[m_testIndex];
            Global.m_Language = _lan;
            Util.Log(m_testIndex + "] LANGUAGE = " + _lan);
            //--- 애니메이션된 LOGO UI 에 toTo Logo 을 Set() 한다.
            UISprite _pSP = Util.FindChild(m_pParent, "ui_touchTo_img_touchTo").GetComponent<UISprite>();
            _pSP.Set("ui_touchTo_img_touch_" + _lan);
            //---
            _pSP = Util.FindChild(m_pParent, "ui_logo_img_logo").GetComponent<UISprite>();
            _pSP.Set("ui_logo_img_logo_" + _lan);
            //---
            Show_Popup(ePopupInfo.Connect_Failed);

        }
        //--------------------------------
        if (Util.__DebugKeyUp(KeyCode.S)) {
            m_StringGUI = "ssss";
        }
        //--------------------------------
        if (Util.__DebugKeyUp(KeyCode.D)) {
            string[] _array = new string[] { "ko", "en", "ja", "es", "de", "pt", "zh-hant", "zh-hans" };

            m_testIndex++;
            if (m_testIndex >= _array.Length) {
                m_testIndex = 0;
            }

            string _lan = _array[m_testIndex];
            Global.m_Language = _lan;
            Show_Popup(ePopupInfo.Patch_Failed);
        }
        //----------------------------
        if (Input.GetMouseButtonUp(1)) {
        }
    }

    void Push_CancelKey()
    {
        Util.Log("Push Cancel Key");
        // Escape is handled by priority. First it closes the first logo banner if visible.
        // Otherwise, once a sign-in window exists, it opens the exit popup only while that window
        // is active. With no sign-in window, it always goes to the exit popup.
        bool _IsBanner = PhonePlugin.IsBannerVisible(CDefine.Get_BannerNum(eGV_Banner.OnLoginLogo_1));
        if (_IsBanner == true) {
            Util.Log("Cancel ]  - Close Banner");
            PhonePlugin.showNewsBanner(false, CDefine.Get_BannerNum(eGV_Banner.OnLoginLogo_1));
            return;
        }
        //------------
        if( m_pSignInWindow != null ){
            Util.Log("Cancel ]  - Sign Window");
            if( m_pSignInWindow.activeSelf == true ){                
                Util.Log("Cancel ]  - Sign Window - active");
                Process_Exit_Popup();
                return;
            }
        }
        else
        {
            Util.Log("Cancel ]  - Normal ");
            Process_Exit_Popup();
        }
    }
    //-------------------------
    void Process_Exit_Popup()
    {
        Util.Log("Cancel ]  - Process_Exit_Popup curPopup = " + m_CurPopup);
        // Toggles only the exit popup: None opens it and Exit hides it. A patch-failed or
        // connect-failed popup stays open, so Escape cannot dismiss it.
        if (m_CurPopup == ePopupInfo.None)
            Show_Popup(ePopupInfo.Exit, __CallBack_Exit);
        else if (m_CurPopup == ePopupInfo.Exit)
            Hide_Popup();
    }
    //-----------------------
    void update_CancelKeyProcess() {
        // GetKeyUp is true only in the frame the key is released, so each press is handled once.
        // Unity also reports the Android back button as Escape.
        if (Input.GetKeyUp(KeyCode.Escape) == false)
            return;
        Push_CancelKey();
    }
    /// <summary>
    /// Exists so Invoke, which can only call methods by name with no arguments, can show the
    /// button.
    /// </summary>
    public void Show_Button_TouchToScreen()
    {
        Show_Button_TouchToScreen(true);
    }
    public void Show_Dialog_Account(bool _Is)
    {
        ObjLoader.Show_UI(m_GO_Account, _Is);
    }
    public void Show_Button_TouchToScreen( bool _Is )
    {
        if( _Is ) 
            ObjLoader.Show_UI( m_GO_TouchToScreen, true );
        else  
            ObjLoader.Show_UI(m_GO_TouchToScreen, false );
    }
    public void Show_Loading(bool _Is)
    {
        mPatch.Show_Loading(_Is);
    }
    public void Show_UUID_InputWindow(bool _Is)
    {
        m_InputWin_OnEditor.SetActive(_Is);
    }
    /// <summary>
    /// The window is built on first use from the "ui_nickname_ios" prefab. Its component receives
    /// the field by ref, so it may assign the field itself. Later calls only toggle it.
    /// </summary>
    public void Show_SignIn(bool _Is)
    {
        if (Util.isEditor) {
            Show_UUID_InputWindow(false);
        }
        //---
        if (m_pSignInWindow == null) {
            string _file = "ui_nickname";
            _file = "ui_nickname_ios";
            m_pSignInWindow = ObjLoader.Create("UI_data/0_prefab/0_panel/", _file, m_pParent);
            C_ui_login_signin _pSignIn = m_pSignInWindow.GetComponent<C_ui_login_signin>();
            _pSignIn.Initiaize(ref m_pSignInWindow);
        }
        m_pSignInWindow.SetActive( _Is );
    }
    //-------------
    void Send_CM_CHECK_LOGIN(string _Gv_UUID)
    {
        // Sends at most one check until Initialize or __CallBack_Reconnect clears the flag, so
        // repeated touches cannot send duplicates.
        if (m_IsSentCheckUUID == true)
            return;
        m_IsSentCheckUUID = true;
        PK_CM_CHECK_LOGIN _pk = new PK_CM_CHECK_LOGIN();
        _pk.m_tstrRalraTia_UDID = _Gv_UUID;
        _pk.Send();
        _pk = null;
    }
    public void Connect_To_CenterServer()
    {
        // Uses the center-server address that LoginInfo picks for its server type. Connect_ReTry
        // and the 100 ms sleep block the calling thread.
        string _ip = m_LoginInfo.CenterServerIp_byType();
		int _port = m_LoginInfo.CenterServerPort_byType();
		Util.Log("Connect_To_CenterServer() \n  IP =" + _ip+" \n Port : "+_port);
		bool _Is = NetMgr.Connect_ReTry(_ip, _port, eSortOfServer.LoadBalancing);
		System.Threading.Thread.Sleep(100);
		if (_Is) {
            Util.Log("Connect_To_CenterServer() [ O ] CheckVer = "+ m_LoginInfo.CenterServer_Check_Version);
			// On success, sends the check version. SetState(Connect_CenterServer) skips this
			// method once Global.m_AlreadyReceived_GameServerIP is true.
			PK_CLb_SEND_NEW_GAMESERVER_INFO _pk = new PK_CLb_SEND_NEW_GAMESERVER_INFO();
			_pk.m_iCheckVersion = m_LoginInfo.CenterServer_Check_Version;
			_pk.Send();
			_pk = null;
		}
		else  {
            Util.Log("Connect_To_CenterServer() [ x ] CheckVer = " + m_LoginInfo.CenterServer_Check_Version);            
            // Each failure path passes its own code to DisConnect: 98 here, 97 and 99 in
            // Connect_To_Game_Server. The popup's yes enters Connect_CenterServer again.
            NetMgr.DisConnect(98);
            Show_Popup_ConnectFail();
		}
	}
    public void Send_CM_LOGIN() {
        // The last chosen account, cast to byte, is the first field of the login packet.
        eLCA _imageSwitch = Global.m_Last_Connected_Account;
        string _UUID = "0";
        string _Ralratia_ID = "0";
        string _GP_UKey = "0";
        long _FB_UKey = 0L;

        if (Util.isEditor) {
            // On the first editor call, this only opens the UUID window and returns. The window's
            // login button then runs Connect_To_Game_Server, not this method.
            if (_IsPopInputUUID_OnEditor == false) {
                _IsPopInputUUID_OnEditor = true;
                Show_UUID_InputWindow(true);
                return;
            }
            _UUID = m_InputUUID;
            _Ralratia_ID = PhonePlugin.Gv_getLiveID();
            _FB_UKey = PhonePlugin.FB_GetMyUkey();
            _GP_UKey = PhonePlugin.GP_GetMyUkey();
        }
        else {
            _UUID = PhonePlugin.getUUID();
            // On a device, the auth info is refreshed before the ralratia ID and the Google and
            // Facebook keys are read.
            Global.Refresh_Autorize_Info();
            _Ralratia_ID = Global.m_MyAuthInfo.GV_ID;
            _GP_UKey = Global.m_MyAuthInfo.GP_UKey;
            _FB_UKey = Global.m_MyAuthInfo.FB_UKey;            
        }
        // Reconnects if the game-server link is down. The result is not checked, so the packet
        // below is sent either way.
        if (NetMgr.IsConnectGameServer() == false) {
            Util.Log("\n\n !!!  Send_CM_LOGIN but NotConnected so Connect_To_Game_Server() \n\n");
            NetMgr.Connect_ReTry(Global.GameServerIp, Global.GameServerPort, eSortOfServer.Game);
            System.Threading.Thread.Sleep(100);
        }
        Global.m_My_UUID = _UUID;
        // Google signs out after its key has been read and before the packet goes out.
        if (Global.m_Last_Connected_Account == eLCA.google) {
            PhonePlugin.GP_Logout();
        }   
        PK_CM_LOGIN _pk = new PK_CM_LOGIN();
        _pk.Send((byte)_imageSwitch, _UUID, _Ralratia_ID, _GP_UKey, _FB_UKey);
        _pk = null;

        // Starts the timeout and shows the full loading bar. Only Received_MC_LOGIN or the timeout
        // in Update ends the wait.
        m_WaitingTime_MC_LOGIN = m_WaitingTime_MC_LOGIN_Max;      // MC_LOGIN을 받기 위한 딜레이 설정
        m_IsWaiting_MC_LOGIN = true;  //대기명령 On
        Show_Loading(true);
        mPatch.___SetLoadingProgressBar(1f);
    }
    /// <summary>
    /// Stops the timeout in Update. Nothing in this class calls it.
    /// </summary>
    public void Received_MC_LOGIN()
    {
        m_WaitingTime_MC_LOGIN = 0f;
        m_IsWaiting_MC_LOGIN = false;
    }
    void Connect_To_Game_Server()
    {
        //-------
        string _UUID = string.Empty;
        if (Util.isEditor) {
            if (_IsPopInputUUID_OnEditor == false) {
                _IsPopInputUUID_OnEditor = true;
                Show_UUID_InputWindow(true);
                return;
            }
            _UUID = m_InputUUID;
        }
        else
            _UUID = PhonePlugin.getUUID();

        // Disconnects before every connect attempt, so a retry starts from a fresh game-server
        // connection.
        NetMgr.DisConnect(97);
        //-------
        bool _Is = NetMgr.Connect_ReTry(Global.GameServerIp, Global.GameServerPort, eSortOfServer.Game);
        Util.Log("Connect_To_Game_Server() IsConnect = " + _Is+"\n IP = "+Global.GameServerIp+ "\n Port = "+Global.GameServerPort+"\n UUID = "+ _UUID);
        System.Threading.Thread.Sleep(100);
        if (_Is == true) {
            // A UUID is sent only when the connection succeeded. Otherwise the connect-failed
            // popup offers a retry through Push_TouchToScreen.
            Send_CM_CHECK_LOGIN(_UUID);
        }
        else {
            NetMgr.DisConnect(99);
            Show_Popup_ConnectFail();
        }
    }
    public void ui_login_bt_login()
    {
        m_InputUUID = m_LoginID.text;
        Util.Log("push LOGIN  :::"+m_InputUUID);
        // An empty ID is ignored and the window stays open.
        if (m_InputUUID.Length < 1) {
            Util.Log("ID is EMPTY !!!!!!!");
            return;
        }
        Show_UUID_InputWindow(false);
        Connect_To_Game_Server();
    }
    public void LoadingProgress_GoTo_GameMain(bool _IsMakeChar)
    {
        // Hides the touch button and banners and shows loading before changing state. SaveMgr.Save
        // runs after the new state's entry action.
        Show_Button_TouchToScreen(false);
        Show_Loading(true);

        PhonePlugin.hideAllNewsBanner();
        IsMakeChar = _IsMakeChar;
        Util.Log("LoadingProgress_GoTo_GameMain \n " +
            "m_Last_Connected_Account =" + Global.m_Last_Connected_Account+"\n "+
            "m_IsLoginFromWeb_FB =" + Global.m_IsLoginFromWeb_FB);
        // A Facebook web login first sends the friend list. The flag is cleared first, so later
        // calls go straight to the loading timer.
        if( (Global.m_Last_Connected_Account == eLCA.facebook )
            &&(Global.m_IsLoginFromWeb_FB == true)) {
            Global.m_IsLoginFromWeb_FB = false;
            SetState(eState.Loading_For_Adding_Friends_by_FB);
        }
        else {
            SetState(eState.LoadingBeforeGameMain_1);
        }
        SaveMgr.Save();
    }

    public void SetState_LoadingBeforeGameMain_1()
    {
        SetState(eState.LoadingBeforeGameMain_1);
    }
    
    void __CallBack_Exit(bool _Is)
    {
        if (_Is)
            PhonePlugin.GameExit();
    }
    void __CallBack_Reconnect(bool _Is)
    {
        if (_Is)
        {
            // Clearing the flag makes Push_TouchToScreen reconnect to the game server and send a
            // fresh login check.
            m_IsSentCheckUUID = false;
            Push_TouchToScreen();
        }
        else
        {
            PhonePlugin.GameExit();
        }
    }
    //-------------
    public void Enable_Button_RC_ok(bool _Is)
    {
        // These three forwarders need the sign-in window to exist already, that is, Show_SignIn
        // must have run at least once.
        var _pSignIn = m_pSignInWindow.GetComponent<C_ui_login_signin>();
        _pSignIn.Enable_Button_RC_ok(_Is);
    }
    public void Show_Popup_recommand(bool _Is)
    {
        var _pSignIn = m_pSignInWindow.GetComponent<C_ui_login_signin>();
        _pSignIn.Show_Popup_recommand(_Is);
    }
    public void Set_Recommender_Name(string _str)
    {
        var _pSignIn = m_pSignInWindow.GetComponent<C_ui_login_signin>();
        _pSignIn.Set_Recommender_Name(_str);
    }
    void ui_intro_bt_start()
    {
        // Skips the loading timer. The next Update moves to _4 and loads GameMain.
        SetState(C_ui_login.eState.LoadingBeforeGameMain_3);
    }
    void ui_intro_scroll_left()
    {
        // Calls the right-scroll handler, so both directions add one to OpeningIndex.
        ui_intro_scroll_right();
    }
    void ui_intro_scroll_right()
    {
        Util.Log("++++++++++ ui_intro_scroll_right : " + OpeningIndex);
        if (OpeningIndex == 3)
        {
            OpeningIndex++;
        }
        else
        {
            OpeningIndex++;
        }
    }
    //-------------
    public void Set_VersionInfo()
    {
        // Returns quietly when the scene has no version label.
        GameObject _goVer = GameObject.Find("SR_version");
        if (_goVer == null) {
            return;
        }
        UILabel _pLabel = _goVer.GetComponent<UILabel>();
        //---
        switch (m_LoginInfo.m_Type) {
            case eLoginServerType.QA:
                _pLabel.text = "Q_";
                break;
            case eLoginServerType.Live:
                _pLabel.text = "L_";
                break;
            case eLoginServerType.MibeRa_InSide:
                _pLabel.text = "Inside_";
                break;
        }
        _pLabel.text += Global.Get_GameVersion();
        if (Util.IsLoging) {
            _pLabel.text += "_D";
        }
    }
	public void Show_Popup_GoToAppStore()
	{
        csvLoader.Initialize();
        string _Msg = csvLoader.m_string_common.GetName(70000704);
		// Yes opens the download page and waits one second. Either answer then exits the game.
		MsgBox.Popup(_Msg, ePopupStyle.YesNo, __CallBack_GoToAppStore);
	}
    private void __CallBack_GoToAppStore(bool _Is)
    {
        if (_Is) {
            Application.OpenURL(CDefine.Get_URL_DownLoad());
            System.Threading.Thread.Sleep(1000);
        }
        PhonePlugin.GameExit();
    }
    //-----------
    public void Show_Popup_ConnectFail()
    {
        // The popup's yes has two paths. Once the game-server IP is known it retries the touch
        // path, and before that it repeats the center-server step.
        Show_Popup(ePopupInfo.Connect_Failed, __CallBack_Connect_Failed);
    }
    void __CallBack_Connect_Failed(bool _Is)
    {
        if (_Is)
        {
            if (Global.m_AlreadyReceived_GameServerIP)
            {
                Push_TouchToScreen();
            }
            else
            {
                SetState(eState.Connect_CenterServer);
            }
        }
        else
        {
            PhonePlugin.GameExit();
        }
    }
    //-----------
    public void Show_Popup_PatchFailed()
    {
        // Yes runs the patch check again, and no exits the game.
        Show_Popup(ePopupInfo.Patch_Failed, __CallBack_Patch_Failed);
    }
    void __CallBack_Patch_Failed(bool _Is)
    {
        if( _Is )
        {
            mPatch.CheckPatch();
        }
        else
        {
            PhonePlugin.GameExit();
        }
    }
    public void Hide_Popup()
    {
        Util.Log("Show_Popup m_CurPopup = " + m_CurPopup);
        // Hides the popup and resets m_CurPopup to None, so the next Escape opens the exit popup
        // again.
        ObjLoader.Show_UI(m_GO_Popup, false);
        m_CurPopup = ePopupInfo.None;
    }
    void Show_Popup(ePopupInfo _type, _CallBack_YesNo _func = null)
    {
        // Builds the image name from a per-type prefix and the login language, for example
        // Connect_Failed with "ko" gives "ui_popup_img_fail2_ko". A new callback replaces any
        // pending one.
        m_CurPopup = _type;
        Util.Log("Show_Popup m_CurPopup = " + m_CurPopup);
        string _filename = string.Empty;
        switch (_type)
        {
            case ePopupInfo.Exit:                
                _filename = "ui_popup_img_fail0_";
                break;
            case ePopupInfo.Patch_Failed:
                _filename = "ui_popup_img_fail1_";
                break;
            case ePopupInfo.Connect_Failed:
                _filename = "ui_popup_img_fail2_";
                break;
        }
        _filename += m_language_Only_using_Login;
        m_SP_PopupInfo.Set(_filename);
        ObjLoader.Show_UI(m_GO_Popup, true);
        m_CallBackFunc = _func;
    }
    void ui_popup_bt_ok()
    {
        // Does nothing while no callback is pending. The popup is hidden and the field cleared
        // before the call, so a callback that opens a new popup keeps its own handler.
        if (m_CallBackFunc == null)
            return;
        Util.Log("push [ o ]");
        Hide_Popup();
        _CallBack_YesNo _func = m_CallBackFunc;
        m_CallBackFunc = null;
        _func(true);
    }
    void ui_popup_bt_cancel()
    {
        // Mirrors the ok handler but passes false, which the connect, patch and reconnect
        // callbacks treat as exit.
        if (m_CallBackFunc == null)
            return;
        Util.Log("push [ x ]");
        Hide_Popup();
        _CallBack_YesNo _func = m_CallBackFunc;
        m_CallBackFunc = null;
        _func(false);
    }

    //push ui_touchTo_
    public void ui_touchTo_bt_priv()    {
        Util.Log("Push --  ui_touchTo_bt_priv");
        // Opens the privacy policy page in the external browser.
        Application.OpenURL("http://us.publisher.example/news.php?m=policy");
    }
    public void ui_touchTo_bt_ralratia()
    {
        // Hands off to the ralratia plugin's live view.
        PhonePlugin.Gv_Go_Live();
    }
    // GOOGLE
    public void __CallBack_MyInfo_by_GP(string _Ukey)    {
        // Last step of the Google path. The bar is filled, the login is sent half a second later,
        // and the Google service sign-in starts.
        Util.Log("__CallBack_MyInfo_by_GP Ukey = " + _Ukey);
        mPatch.___SetLoadingProgressBar(1f);
        Invoke("Send_CM_LOGIN", 0.5f);        
        PhonePlugin.GoogleService_SignIn();
    }
    // FB
    public void __CallBack_MyInfo_by_FB(long _Ukey) {
        // Second step of the Facebook path, which requests the friend list next.
        Util.Log("__CallBack_OnRequest_by_FB  Ukey = " + _Ukey);
        mPatch.___SetLoadingProgressBar(0.5f);
       PhonePlugin.FB_GetFriend(__CallBack_FriendInfo_by_FB);
    }
    void __CallBack_FriendInfo_by_FB(List<FB_User> _List)    {
        // Replaces the global friend list and resets the sent count. Each friend is listed in the
        // log only while logging is on. An empty list still leads to the login half a second
        // later.
        Global.m_FB_Friends.Clear();
        Global.m_Sent_Count_FB_Friends = 0;
        string _str = "__CallBack_FriendInfo_by_FB Count =" + _List.Count;
        for (int i = 0; i < _List.Count; i++) {
            FB_User _pUser = _List[i];
            {
                if (Util.IsLoging)  {
                    _str += "\n " + i + " ] Friend Ukey =" + _pUser.mId + ", Nick=" + _pUser.mName;
                }
            }
            Global.m_FB_Friends.Add(_pUser);
        }
        Util.Log(_str);
        mPatch.___SetLoadingProgressBar(1f);
        Invoke("Send_CM_LOGIN", 0.5f);

    }

    string m_StringGUI = "test";
    void OnGUI() {
        // Draws the debug buttons only while logging is on. Several of them call the same account
        // and plugin paths as the real UI.
        if (Util.IsLoging == false)
            return;
        //------------
        if (Util.AutoButton_First(m_StringGUI)) {
            Util.Log(m_StringGUI);
        }
        if (Util.AutoButton("GUEST")) {
            Connect_By_Account(eLCA.guest);
        }
        if (Util.AutoButton("GV_Login")) {
            Connect_By_Account(eLCA.ralratia);
        }
        if (Util.AutoButton("GV_IsLogin")) {
            bool _Is = PhonePlugin.GV_IsLogin();
            m_StringGUI = "=" + _Is;
            Util.Log("GV_IsLogin = " + m_StringGUI);
            Util.Log("LOGIN ID = " + PhonePlugin.Gv_getLiveID());
        }
        if (Util.AutoButton("Go_GvLive")) {
            PhonePlugin.Gv_Go_Live();
        }
        if (Util.AutoButton("FB_Login")) {
            Connect_By_Account(eLCA.facebook);
        }
        if (Util.AutoButton("FB_IsLogin")) {
            bool _Is = PhonePlugin.FB_IsLogin();
            Util.Log("FB_IsLogin= " + _Is);
        }
        if (Util.AutoButton("FB_reqMyInfo")) {
            PhonePlugin.FB_ReqMyInfo(__CallBack_MyInfo_by_FB);
        }
        if (Util.AutoButton("FB_getFriend")) {
            PhonePlugin.FB_GetFriend(__CallBack_FriendInfo_by_FB);
        }
        //--------
        if (Util.AutoButton("FB_Post")) {
            string _Msg = csvLoader.m_string_common.GetName(70000774); 
            PhonePlugin.FB_Post_Image(_Msg, On_UploadScreenShot_Result, true);            
        }
        //--------
        if (Util.AutoButton("FB_request")) {
            string _Msg = csvLoader.m_string_common.GetName(70000774);
            PhonePlugin.FB_RequestGame(_Msg);
        }
        if (Util.AutoButton("FB_Logout")) {
            PhonePlugin.FB_Logout();
        }
        //------
        if (Util.AutoButton("GP_Login")) {
            Connect_By_Account(eLCA.google);
        }
        if (Util.AutoButton("GP_IsLogin")) {
            bool _Is = PhonePlugin.GP_IsLogin();
            Util.Log("PhonePlugin Google IsLogin = " + _Is);
            m_StringGUI = "=" + _Is;
        }
        if (Util.AutoButton("GP_Logout")) {
            PhonePlugin.GP_Logout();
            Util.Log("PhonePlugin Google IsLogin = " + PhonePlugin.GP_IsLogin());
        }
        //------
        if (Util.AutoButton("fb_Scene")) {
            Application.LoadLevelAsync("FacebookTestScene");
        }
        if (Util.AutoButton("GP_MyInfo")) {
            PhonePlugin.GP_ReqMyInfo(__CallBack_MyInfo_by_GP);
        }
        if (Util.AutoButton("Banner")) {
            PhonePlugin.showNewsBanner(true, CDefine.Get_BannerNum(eGV_Banner.OnLoginLogo_1));
        }
        //-------
        if (Util.AutoButton("Clipboard")) {
            PhonePlugin.copy_to_clipboard("SecretRecipe");
        }
        //-------
        if (Util.AutoButton("Cancel_Key")) {
            Push_CancelKey();
        }
        //--------
        if (Util.AutoButton("FB_ShowFeed")) {
        }
        //-----------
        if (Util.AutoButton("DeviceInfo")) {
            Util.Log("Info =======" + "\n deviceModel = " + SystemInfo.deviceModel + "\n deviceName = " + SystemInfo.deviceName + "\n deviceType = " + SystemInfo.deviceType);
        }
    }
    void On_UploadScreenShot_Result(bool _Is)    {
        // Only logs the upload result from the FB_Post debug button.
        Util.Log("On_UploadScreenShot_Result = " + _Is);
    }
    public void OnSelectPhoto(string _str)
    {
        // Only logs the received value. Nothing in this class calls it.
        Util.Log("OnSelectPhoto = " + _str);
    }
}
