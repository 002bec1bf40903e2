/*
 * Keeps client-wide state in static fields and exposes helpers that read and change it: cached
 * scene lookups for cameras and UI parents, the local and visited user, friend, supporter and fan
 * lists, cooperative-play states, a server clock, localized duration strings and outgoing
 * requests. Initialize and Load_SavedFile set up sound, info objects and saved options. Most
 * getters find a scene object by name on first use and reuse it until Initialize clears the cache.
 * Set_VisitedUserKey, Refresh_MepaCount_ByFriend and Check_FriendCoopState derive the visited
 * user's state from the friend lists, and GetCoopAbleState and IsMepaAble then read that state.
 * Refresh_ViewAttribute must run before Refresh_DistanceType does anything, because the latter
 * returns early while no view attribute row is loaded.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;


public static class Global
{
	// 언어 파일에 정의된 디폴트 제품
	public static Texture2D  DefaultPicture;
	
	// Audio
	static SoundMgr m_SoundMgr = null;
	
    /// <summary>
    /// Filled by Get_GO_BG_Buildings on first use and cleared by Initialize.
    /// </summary>
    static GameObject m_GO_BG_Buildings = null;
	
	// 타임
	static long m_ServerTime = 0;
	/// <summary>
	/// Value of realtimeSinceStartup taken when m_ServerTime was last set; GetElpasedTick measures
	/// from this point.
	/// </summary>
	static float m_PrevRealTimeSinceStartUp = 0;
	
	// Cam
	static Camera m_pUICam;
	/// <summary>
	/// This and the other camera references here are filled lazily by their getters from named
	/// scene objects and reset to null in Initialize.
	/// </summary>
	static CameraControl m_pCamControl;
	static Camera m_pMainCam;
	static Camera m_pCollisionCam;
	static RpCam m_pRpCam;
	
	// 친구 리스트 새로고침
	public static System.DateTime m_PrevTime_Refresh_FriendList;
	
	// Game server IP, Port..
    public static bool m_AlreadyReceived_Patch = false;
	public static bool m_AlreadyReceived_GameServerIP = false;
	public static string GameServerIp;
	public static int GameServerPort = 0;
	public static byte m_CountOfCashTable = 0;
	public static byte m_Last_Get_Chef = 0; // 마지막 뽑기의 클라 시퀀스
	
	// 추천인 닉네임
	public static string m_Recommender_Nick = string.Empty;
	
	// 가젯 친구
	public static List<FB_User> m_FB_Friends = new List<FB_User>();
	/// <summary>
	/// Index into m_FB_Friends where the next batch of Send_Facebook_Friend_To_Server begins; that
	/// method reads it but does not advance it.
	/// </summary>
	public static int m_Sent_Count_FB_Friends = 0;

    // 이벤트
    public static bool m_Sent_Daily_Event = false;
    public static bool m_Is_NoMore_Today = false; // PK_EVENT_NOMORE_TODAY_REQ  를 보낸 적이 있으면 true 오늘 더이상 메세지는 보여주지 않는다.
    // 오픈 이벤트
    public static int m_OpenEvent_Date = 0; // 오픈 이벤트 시작 날짜( 현재 20121116 : 11월 17일 시작 )
    
    // 현금 파인애플 테이블 체크
    public static int m_OpenDate_Cash_Table = 0;
    // 현금 파인 할아버지 체크
	public static int m_OpenDate_Cash_Interior = 0;
	
	
	// 2차 오픈이벤트
	public static int m_OpenEventDay = -1; // n일차
	public static int m_OpenEventState = -1; // 첫선물은 -1


    /// <summary>
    /// Both balloon parents and their z positions are cached together by Get_BalloonUI_Parent, and
    /// the z values stay 0 until that method has run once.
    /// </summary>
    static Transform m_BalloonUI_Parent = null;
    static Transform m_BalloonUI_HavePhoto_Parent = null;
    static float m_BalloonUI_Parent_Z = 0f;
    static float m_BalloonUI_HavePhoto_Parent_Z = 0f;


    // 게임버전 스트링
    static string m_GameVersion = "PC Ver.";

    public static bool m_IsTestCashLog = true;
    public static int m_OpenPopupFlag = 0;
    public static GameInfo m_GameInfo = null;
    /// <summary>
    /// Selects which download pattern Get_PhotoUrl uses and which endpoint Get_PhotoUrl_Upload
    /// returns.
    /// </summary>
    public static eLoginServerType m_LoginServerType = eLoginServerType.MibeRa_InSide;

    public static void Set_GameVersion(string _str)
    {
        m_GameVersion = _str;
    }

    // 프리패스에서 참조
    public static string Get_GameVersion()
    {
        return m_GameVersion;
    }
	
	/// <summary>
	/// Fallback returned by Get_Known_Language for any code not in its list.
	/// </summary>
	public const string m_DefaultLanguage = "en";
	public static CFriendPictureURL m_FriendPictureURLMgr = null;
	public static MarketInfo m_MarketInfo = new MarketInfo();
	public static OptionInfo m_Option = new OptionInfo();
	public static string m_Language = "ko";

	/// <summary>
	/// Returns m_Language only when it is one of the listed codes and m_DefaultLanguage otherwise,
	/// so "fr" gives "en". The list matches the cases in Get_Known_LC_for_Server, so a code added
	/// to one needs adding to the other.
	/// </summary>
	public static string Get_Known_Language()
	{
		switch (m_Language)
		{
			case "ja": // Japanese
			case "ko": //Korea
			case "zh-hant": // Traditional Chinese
			case "zh-hans": // Simplified Chinese
			case "es": // Spanish (Mexico)
			case "de": // German
			case "pt": // Portuguese (Brazil)
			case "ms": // Malaysia
			case "id": // Indonesia
			case "vi": // Vietnam
			case "th": // Thailand
				return m_Language;
			default:
				return m_DefaultLanguage;
		}
	}
	
	/// <summary>
	/// Maps the same codes to eLanguage for the server; anything unlisted, including "en" itself,
	/// becomes eLanguage.English.
	/// </summary>
	public static eLanguage Get_Known_LC_for_Server()
	{
		switch (m_Language)
		{
		case "ja":
			return eLanguage.Japanese; // Japanese
			
		case "ko": 
			return eLanguage.Korea; //Korea
			
		case "zh-hant": 
			return eLanguage.Traditional_Chinese; // Traditional Chinese
			
		case "zh-hans": 
			return eLanguage.Simplified_Chinese; // Simplified Chinese
			
		case "es": 
			return eLanguage.Spain; // Spanish (Mexico)
			
		case "de": 
			return eLanguage.German; // German
			
		case "pt": 
			return eLanguage.Portugal; // Portuguese (Brazil)
			
		case "ms": 
			return eLanguage.Malaysia; // Malaysia
			
		case "id": 
			return eLanguage.Indonesia; // Indonesia
			
		case "vi": 
			return eLanguage.Vietnam; // Vietnam
			
		case "th": 
			return eLanguage.Thailand; // Thailand
			
		default:
			return eLanguage.English; // English
		}	
	}
	
    /// <summary>
    /// True only while m_HouseType is eHouseType.My.
    /// </summary>
    public static bool Get_IsMyHouse()
    {
        if (m_HouseType == eHouseType.My)
        {
            return true;
        }

        return false;
    }

	static bool Is_BalloonUI_Dp_by_User = true;
	
	/// <summary>
	/// Stores the choice, then reapplies balloon visibility by zoom through BuildingMgr. Turning it
	/// off hides all EGMgr and HGMgr items and every chef icon. Turning it on restores guests by
	/// zoom and shows chef icons only when GotchaMgr.m_Opportunity_Free is above zero.
	/// </summary>
	public static void Set_BalloonUI_Dp_by_User(bool _Is){
		Is_BalloonUI_Dp_by_User = _Is;
		
		BuildingMgr.Show_BalloonUI_All_By_Zoom();
		if (!Is_BalloonUI_Dp_by_User)
		{
			EGMgr.ShowAll(false);
			HGMgr.ShowAll(false);
			// 현재 바뀌어있는 타일 상태에따라 로봇 아이콘을 수정한다.
			GuestMgr.Show_All_Chef_Icon(false);
		}
		else
		{
			GuestMgr.Show_All_By_Zoom();
			if ( GotchaMgr.m_Opportunity_Free > 0 )
			{
				GuestMgr.Show_All_Chef_Icon(true);
			}
		}
	}
	
	public static bool Get_BalloonUI_Dp_by_User(){
		return Is_BalloonUI_Dp_by_User;
	}
	

	/// <summary>
	/// The literal assigned first is always replaced by the result of GetIp.ByDomain, so the
	/// returned address is whatever that lookup gives.
	/// </summary>
	public static string GetRalraTiaServerIP()
	{
		if (Util.IsLoging)
			Util.Log("++++++++++GetDrateRelServerIP");
		
		string ip = "203.0.113.18";
				
        ip = GetIp.ByDomain("pubs3.server.example");
		
		if (Util.IsLoging)
			Util.Log("++++++++++Not Unity Connect : IP : " + ip);

		return ip;
	}
	
	public static int GetRalraTiaServerPort()
	{
		if (Util.IsLoging)
			Util.Log("++++++++++GetDrateRelServerPort");
		
		int port;
		// The company code from m_MarketInfo picks the port. Codes 0 and 5 and any unlisted code
		// share one port, and codes 1 to 4 each have their own.
		switch((int)m_MarketInfo.Get_CompanyCode())
		{
		case 0:
		    port = 10111;
		    break;

		case 1:
		    port = 10114;
		    break;
		
		case 2:
		    port = 10112;
		    break;
		    
		case 3:
		    port = 10113;
		    break;

		case 4:
		    port = 10110;
		    break;

		case 5:
		    port = 10111;
		    break;

		default:
		    port = 10111;
		    break;
		}	
		
		return port;
	}
		

    /// <summary>
    /// Loads the default picture, then finds SoundMgr and GameInfo by name. If either object is
    /// missing, its field keeps the value it held before.
    /// </summary>
    public static void Initialize()
    {
		DefaultPicture = (Texture2D)ObjLoader.LoadResource("LoginScene/facebookNoPhoto");			
		GameObject tmpObj = null;
		
		tmpObj = GameObject.Find("SoundMgr");
		if (tmpObj != null)
			m_SoundMgr = tmpObj.GetComponent<SoundMgr>();
		
		tmpObj = GameObject.Find("GameInfo");
		if (tmpObj != null)
			m_GameInfo = tmpObj.GetComponent<GameInfo>();
		
		
        // Clearing these references makes the lazy getters search the scene again on their next
        // call.
        m_GO_BG_Buildings = null;
		m_pUICam = null;
		m_pCamControl = null;
		m_pMainCam = null;
		m_pCollisionCam = null;
		m_pRpCam = null;
		
		
		// The picture URL manager is created only once; later calls keep the existing instance and
		// its contents.
		if(m_FriendPictureURLMgr==null)
		{
			m_FriendPictureURLMgr = new CFriendPictureURL();			
			m_FriendPictureURLMgr.Clear();
		}	
    }

	/// <summary>
	/// Builds a user's picture address by putting _UKey in place of {0} in the pattern chosen by
	/// m_LoginServerType. Server types not listed use the same pattern as MibeRa_InSide.
	/// string.Format writes the key with its ToString, so any key type can be passed.
	/// </summary>
	public static string Get_PhotoUrl(System.Object _UKey)
	{
		string strURL = string.Empty;
		
        switch (m_LoginServerType)
        {
            case eLoginServerType.Live:
			// 실서버로 모두 간다
			strURL = "http://images.example/user_images/{0}.jpg";
				break;

            case eLoginServerType.QA:
				strURL = "http://dev.example/user_images/out/{0}.jpg";
                break;
                
			case eLoginServerType.MibeRa_InSide:
				strURL = "http://dev.example/user_images/in/{0}.jpg";		    
                break;
                
            default:
				strURL = "http://dev.example/user_images/in/{0}.jpg";
                break;
        }
		
		string ret = string.Format(strURL, _UKey);
		return ret;
	}
	
	/// <summary>
	/// Chooses the upload endpoint from m_LoginServerType the same way Get_PhotoUrl does, with the
	/// same default.
	/// </summary>
	public static string Get_PhotoUrl_Upload()
	{
		string strURL = string.Empty;
		
         switch (m_LoginServerType)
        {
            case eLoginServerType.Live:
                strURL = "http://upload.example/upload.php";
                break;

            case eLoginServerType.QA:
                strURL = "http://dev.example/upload_out.php";
                break;
                
            case eLoginServerType.MibeRa_InSide:
                strURL = "http://dev.example/upload_in.php";
                break;
                
            default:
                strURL = "http://dev.example/upload_in.php";
                break;
        }
		
		return strURL;
	}
	
	
	// 파일 로드

	public static bool m_ViewFlowerPowder = true;
	
	
	/// <summary>
	/// Changed only through Set_EnableCamScroll and Set_EnableCamZoom, which can refuse to enable
	/// them.
	/// </summary>
	static bool m_EnableCamScroll = true;
    static bool m_EnableCamZoom = true;
	
	/// <summary>
	/// SaveMgr must load first, because the sound settings that follow read m_Option after the
	/// load.
	/// </summary>
	public static void Load_SavedFile ()
	{
		SaveMgr.Initialize();
		SaveMgr.Load();
		
        // 음악, 효과음 셋팅
		Turn_OnOff_BGM(m_Option.BgmOn);
		Turn_OnOff_EffectSound(m_Option.EffectSoundOn);
		// In the editor the push flag is forced off instead of being read from PhonePlugin.
		bool isOn = false;
		if(!Application.isEditor)
		{
			isOn = PhonePlugin.isUserAcceptC2dm();
		}
		
		Turn_OnOff_DrateRelEvent(isOn);
	}
	

	public static bool __IsOnlineMode = true; // 서버 접속 온라인 모드 유무.
	static bool m_IsCoopThisFriend = false;
	public static bool m_IsInitIOSFlag = false;

	/// <summary>
	/// Depends on Initialize having found the SoundMgr object; otherwise m_SoundMgr is still null
	/// here.
	/// </summary>
	public static void PlayEffectSound(eSoundEffType _Type)
	{
		m_SoundMgr.PlayEff(_Type);
	}
	
	public static void PlayEffectSound_Loop(eSoundEffType _Type)
	{
		m_SoundMgr.PlayEff_Loop(_Type);
	}
	
	/// <summary>
	/// Passing true sets NGUI's sound volume to 1 and passing false mutes it to 0. The local holds
	/// the inverse of _On, so its true branch is the mute case.
	/// </summary>
	public static void Turn_OnOff_EffectSound(bool _On)
	{
		bool On = !_On;
		// 음 소거
		if (On)
			NGUITools.soundVolume = 0f;
		else
			NGUITools.soundVolume = 1f;
	}
	
	public static void Turn_OnOff_BGM(bool _On)
	{
		BG_EtcMgr.Play_BGM(_On);
	}
	
	public static void Turn_OnOff_DrateRelEvent(bool _On)
	{
		PhonePlugin.setUserAcceptC2dm(_On);
	}

    /// <summary>
    /// Defaults to 8 until Set_Limit_Floor_ByBoughtGlobe changes it.
    /// </summary>
    static int m_Limit_Floor_ByBoughtGlobe = 8;
    public static void Set_Limit_Floor_ByBoughtGlobe(int _value)
    {
        // An odd value is logged as an error but still stored, so callers have to pass even
        // numbers themselves.
        if (_value % 2 == 1)
        {
            Util.LogError(" maxgrade.Floor_BuildingArea_WidthCount Error!!!! it's only Even Number !! 2* but ::: " + _value);
        }
        m_Limit_Floor_ByBoughtGlobe = _value;


    }
    public static int Get_Limit_Floor_ByBoughtGlobe()
    {
        return m_Limit_Floor_ByBoughtGlobe;
    }
    public static int Get_Limit_Tile_Count()
    {
        // Seven tiles per unit of the floor limit, so the default of 8 gives 56.
        return m_Limit_Floor_ByBoughtGlobe * 7;
    }

	/// <param name="_serverTime">서버 첫 접속시 받은 시간</param>
	public static void Refresh_PrevRealTime(long _serverTime)
	{
		// The server time and the local real-time clock are stored at the same moment, so
		// GetCurrentTime can advance the server time by the local seconds elapsed since then.
		m_ServerTime = _serverTime;
		m_PrevRealTimeSinceStartUp = Time.realtimeSinceStartup;
		if (Util.IsLoging)
			Util.Log("serverTime : " +m_ServerTime +
						"\n m_PrevRealTimeSinceStartUp : " + m_PrevRealTimeSinceStartUp
						+ "\n Time.realtimeSinceStartup : " + Time.realtimeSinceStartup );
	}
	public static long GetServerTime()
	{
		return m_ServerTime;
	}
	
	/// <summary>
	/// Seconds since the last Refresh_PrevRealTime, measured with realtimeSinceStartup, which keeps
	/// running regardless of Time.timeScale.
	/// </summary>
	public static float GetElpasedTick()
	{
		float tick = Time.realtimeSinceStartup - m_PrevRealTimeSinceStartUp;
		return tick;
	}
	
	public static long GetCurrentTime()
	{
		// The elapsed seconds are truncated to whole seconds and added to the stored value, which
		// is therefore treated as a count of seconds. For example, a server time of 1000 with 2.9
		// seconds elapsed gives 1002.
		return GetServerTime() + (long)GetElpasedTick();
	}
	
	
	
	public static GameObject Get_GO_BG_Buildings()
    {
        // While BG_Buildings is missing the cache stays null, so every call searches the scene
        // again.
        if (null == m_GO_BG_Buildings)
        {
			m_GO_BG_Buildings = GameObject.Find("BG_Buildings");
        }
        return m_GO_BG_Buildings;
    }
	
	/// <summary>
	/// Returns the z saved by Get_BalloonUI_Parent; before that method has run, both values are 0.
	/// </summary>
	public static float Get_BalloonUI_Parent_Z(bool _IsHavePhoto)
	{
		if (_IsHavePhoto)
			return m_BalloonUI_HavePhoto_Parent_Z;
		else 
			return m_BalloonUI_Parent_Z;
	}
	
	public static Transform Get_BalloonUI_Parent(bool _IsHavePhoto)
    {
        // Both parents are looked up the first time either one is requested. If a named object is
        // missing, the .transform access on the null result throws.
        if (null == m_BalloonUI_Parent)
        {
			m_BalloonUI_Parent = GameObject.Find("ui_balloon").transform;
			m_BalloonUI_Parent_Z = m_BalloonUI_Parent.position.z; 
        }
		
		if (null == m_BalloonUI_HavePhoto_Parent)
        {
			m_BalloonUI_HavePhoto_Parent = GameObject.Find("ui_balloonPhoto").transform;
			m_BalloonUI_HavePhoto_Parent_Z = m_BalloonUI_HavePhoto_Parent.position.z; 
        }
		
		if (_IsHavePhoto)
			return m_BalloonUI_HavePhoto_Parent;
		else 
			return m_BalloonUI_Parent;
		
    }
	
	public static Camera GetUICamera()
	{
		if (null == m_pUICam)
			m_pUICam = GameObject.Find("uiCamera").GetComponent<Camera>();
		
		return m_pUICam;
	}
	
    static DGColor m_UIColor = null;
	/// <summary>
	/// Reads the DGColor component on the UI camera once and caches it; each id is then resolved by
	/// that component.
	/// </summary>
	public static Color Get_UIColor(string _id)
	{
		if (null == m_UIColor)
		{
			m_UIColor = GetUICamera().GetComponent<DGColor>();
		}
		return m_UIColor.GetColor(_id);
	}
	
	public static void SetUICam_To_Ui_and_Popup()
	{
		// Both culling-mask setters overwrite the whole mask with a fixed value instead of adding
		// or removing single layers.
		GetUICamera().cullingMask = 131328;
	}
	
	public static void SetUICam_To_Only_Popup()
	{
		GetUICamera().cullingMask = 131072;
	}
	
	public static CameraControl GetCameraControl()
	{
		// The CameraControl here and the Camera in GetMainCamera both come from the object named
		// Main Camera.
		if (null == m_pCamControl)		
			m_pCamControl = GameObject.Find("Main Camera").GetComponent<CameraControl>();
		
		return m_pCamControl;
	}
	
	public static Camera GetMainCamera()
	{
		if (null == m_pMainCam)		
			m_pMainCam = GameObject.Find("Main Camera").GetComponent<Camera>();
		
		return m_pMainCam;
	}

	public static void Show_MainCamera(bool _Is)
	{
		if (_Is)
		{
			// The main and collision cameras are always switched together.
			GetMainCamera().enabled = GetCollisionCamera().enabled = true;
		}
		else
		{
			GetMainCamera().enabled = GetCollisionCamera().enabled = false;
		}
	}
	
	public static Camera GetCollisionCamera()
	{
		// A missing CollisionCamera object leaves the cache null, so this returns null and
		// searches again on each later call.
		if (null == m_pCollisionCam)
		{
			GameObject tmpObj = GameObject.Find("CollisionCamera");
			if (null != tmpObj)
				m_pCollisionCam = tmpObj.GetComponent<Camera>();
		}
		return m_pCollisionCam;
	}
	
	public static RpCam Get_RpCam()
	{
		// Same lazy pattern for the RpCam component on Main Camera, also returning null when that
		// object is absent.
		if (null == m_pRpCam)
		{
			GameObject tmpObj = GameObject.Find("Main Camera");
			if (null != tmpObj)
				m_pRpCam = tmpObj.GetComponent<RpCam>();
		}
		return m_pRpCam;
	}	
	
    public static void Move_Cam_To_Center()
    {
        RpCam rp = Global.Get_RpCam();

        // With the fixed size 16, the centre works out to (8, 0, -8).
        rp.SetCenterPos(new Vector3(16 / 2, 0, -(16 - (16 / 2))));
    }
	
	public static void Set_EnableCamScroll(bool _enable)
	{
		// Enabling is ignored while UiMain.IsCamControllerAble returns false. Disabling always
		// applies and also clears any drag in progress on the RpCam.
		if (_enable)
		{
			if(!UiMain.IsCamControllerAble())
				return;
		}
		
		m_EnableCamScroll = _enable;
		if (!_enable)
		{
            if( null != Global.Get_RpCam() )
			    Global.Get_RpCam().Clear_Drag();
		}
	}
	
	public static bool IsEnableCamScroll()
	{
		return m_EnableCamScroll;
	}
	
	public static void Set_EnableCamZoom(bool _enable)
	{
		// Uses the same gate as scrolling, but there is no drag to clear when zoom is disabled.
		if (_enable)
		{
			if(!UiMain.IsCamControllerAble())
				return;
		}
		
		m_EnableCamZoom = _enable;
	}
	
	public static bool IsEnableCamZoom()
	{
		return m_EnableCamZoom;
	}

    #region _친구 협력 플레이
    /// <summary>
    /// Entries are matched to friends through m_Friend_UserKey by the check methods below.
    /// </summary>
    public static List<CFriendCoopState> m_FriendCoopStateList = new List<CFriendCoopState>();
    public static List<CFriendCoopFinishState> m_Finish_CoopStateList = new List<CFriendCoopFinishState>(); // 완성상태 확인하기.

    public static eCoopAbleState GetCoopAbleState()
    {
        // No_AlreadyCooped is checked before friendship, so a flag set by Check_FriendCoopState
        // wins. Visitors whose state is Unknown or Fan get No_OnlyForBuddy, and anyone else gets
        // Ok.
        eCoopAbleState ret = eCoopAbleState.Ok;
        if (Global.Get_IsCoopThisFriend())
        {
            ret = eCoopAbleState.No_AlreadyCooped;
        }
        else if (m_VisitUser.FriendState == eFriendState.Unknown ||
				 m_VisitUser.FriendState == eFriendState.Fan)
        {
            ret = eCoopAbleState.No_OnlyForBuddy;
        }
        return ret;
    }

	
    public static void Check_FriendCoopState()
    {
        // 현협상태로 정보를 받았을때 
        // 이 친구의 상태를 체크해서 오브젝트의 표시를 달리 해주어야 한다.
        Global.Set_IsCoopThisFriend(false);

        foreach (CFriendCoopState p in m_FriendCoopStateList)
        {
            if (p.m_Friend_UserKey == Global.m_VisitUser.UKey)
            {
                if (p.m_byCoopState == 1)
                {
                    if (Util.IsLoging)
                        Util.Log("p.m_byCoopState == 1");
                    Global.Set_IsCoopThisFriend(true);
                    break;
                }
                else if (p.m_byCoopState == 3)
                {
                    if (Util.IsLoging)
                        Util.Log("p.m_byCoopState == 3");
                    Global.Set_IsCoopThisFriend(true);
                    break;
                }
            }
        }
    }

    public static void Check_n_Send_FriendCoopState()
    {
        // Computes the current time the same way GetCurrentTime does. State 1 uses
        // m_FirstCoopFailTime as its deadline and state 3 uses m_SecondCoopFailTime. A request
        // goes out once the interval is at most 0; for example, a deadline of 500 checked at 520
        // gives -20 and sends.
        long currentTime = Global.GetServerTime() + (long)Global.GetElpasedTick();
        long interval = 0;
        // Entries are left unchanged here, so every call made after a deadline sends the request
        // again until the list itself changes.
        foreach (CFriendCoopState p in m_FriendCoopStateList)
        {
            if (p.m_byCoopState == 1)
            {
                interval = p.m_FirstCoopFailTime - currentTime;
                Util.Log(interval + " <- 1111 AutoReject remain time \n" + p.m_FirstCoopFailTime + "<- m_FirstCoopFailTime \n" + currentTime + "<- CurrentTime");
                if (interval <= 0)
                {
                    {
                        PK_CM_FIRST_AUTO_REJECT req = new PK_CM_FIRST_AUTO_REJECT();
                        req.iCoopObjectKey = p.m_CoopObjectKey;
                        req.iItemID = p.m_iCoopObject_ID;
                        req.Friend_UserKey = p.m_Friend_UserKey;
                        req.Send(); req = null;
                    }
                    
                }
            }
            else if (p.m_byCoopState == 3)
            {
                interval = p.m_SecondCoopFailTime - currentTime;
                Util.Log(interval + " <- 22222 AutoHarvest remain time \n" + p.m_SecondCoopFailTime + "<- m_FirstCoopFailTime \n" + currentTime + "<- CurrentTime");
                if (interval <= 0)
                {
                    {
                        PK_CM_SECOND_AUTO_HARVEST req = new PK_CM_SECOND_AUTO_HARVEST();
                        req.Friend_UserKey = p.m_Friend_UserKey;
                        req.CoopObjectKey = p.m_CoopObjectKey;
                        req.iItemID = p.m_iCoopObject_ID;
                        req.Send();
                        req = null;
                    }
                }
            }
        }

    }

    


    public static void Check_n_Send_Friend_Finish_CoopState()
    {
        // Sends one request per entry with no timing check. State 4 gets a harvest request, state
        // 2 gets a reject request, and any other state is skipped.
        foreach (CFriendCoopFinishState p in m_Finish_CoopStateList)
        {
            if (p.m_byCoopState == 4) // 파이널 오브젝트 수확
            {
                {
                    PK_CM_FINISH_COOP_HARVEST req = new PK_CM_FINISH_COOP_HARVEST();
                    req.Friend_UserKey = p.m_Friend_UserKey;
                    req.iCoopObjectKey = p.m_CoopObjectKey;
                    req.iItemID = p.m_iCoopObject_ID;
                    req.Send();
                    req = null;
                }
            }
            else if (p.m_byCoopState == 2) // 상대방이 approve 안한 경우 상대방 정원에 있는 코옵 물건 삭제
            {
                {
                    PK_CM_FINISH_REJECT_COOP req = new PK_CM_FINISH_REJECT_COOP();
                    req.Friend_UserKey = p.m_Friend_UserKey;
                    req.iCoopObjectKey = p.m_CoopObjectKey;
                    req.iItemID = p.m_iCoopObject_ID;
                    req.Send();
                    req = null;
                }
            }
        }

    }
    #endregion



    /// <summary>
    /// Count of extra-reward uses with the friend being visited; IsMepaAble compares it with
    /// m_MepaCount_Max.
    /// </summary>
    static byte m_MepaCount = 0;
    /// <summary>
    /// 하루에 친구집 한명당 추가 젤리 20개를 얻을 수 있는 횟수.    
    /// </summary>
    static byte m_MepaCount_Max = 2;
    /// <summary>
    /// 다른 사람이 방문했을 때 숫자를 다시 세어야한다.
    /// </summary>
    /// <param name="_Move_User_Key"></param>
    public static void Refresh_MepaCount_ByFriend(long _Move_User_Key)
    {
        bool Is_Move_User = false;

        // Restores the count stored on the friend's entry. For anyone not in m_FriendList_Ex the
        // count is set to the maximum, so IsMepaAble returns false for them.
        foreach (CFriendList p in m_FriendList_Ex)
        {
            if (p.m_UKey == _Move_User_Key)
            {
                m_MepaCount = p.m_byMepaCount;
                Is_Move_User = true;
                break;
            }
        }

        if (!Is_Move_User)
        {
            m_MepaCount = m_MepaCount_Max;
        }
    }

	public static void Set_MepaCount(byte _value)
    {
		if (Util.IsLoging)
			Util.Log("Set_MepaCount :" + _value);
        // The value is also written back to the visited friend's list entry, so a later
        // Refresh_MepaCount_ByFriend for that friend restores it.
        m_MepaCount = _value;

        //유져 리스트에 목록에 저장하기.
        foreach (CFriendList p in m_FriendList_Ex)
        {
            if (p.m_UKey == m_VisitUser.UKey)
            {
                p.m_byMepaCount = m_MepaCount;
                break;
            }
        }
    }

	public static byte Get_MepaCount()
    {
        return m_MepaCount;
    }
	
	public static byte Get_MepaCount_Max_per_1User()
    {
        return m_MepaCount_Max;
    }
	
	public static bool IsMepaAble()
	{
		// With the maximum of 2, counts 0 and 1 allow it and 2 or more do not.
		if (m_MepaCount >= m_MepaCount_Max)
			return false;
		
		return true;
	}
    #region _VistedUserKey

    public static MyInfo m_MyInfo = new MyInfo();
    /// <summary>
    /// Decides Get_IsMyHouse, and through it which key Get_VisitedUserKey returns.
    /// </summary>
    public static eHouseType m_HouseType = eHouseType.My;
    public static CUserIndex m_MyUserIndex = new CUserIndex();
    public static string m_MyNickName = " ";
    public static string m_My_UUID = string.Empty;
    public static MyShopInfo m_MyShopInfo = new MyShopInfo();
    public static MyManagerInfo m_MyManagerInfo = new MyManagerInfo();
    public static VisitUserInfo m_VisitUser = new VisitUserInfo();

    /// <summary>
    /// . UI_Erase를 하는 기준이 되는 카메라거리가 바뀐다. DEFAULT_VIEW_PERCENT 정해진 지점보다 가까우면 Short , 멀리 보면 Far , 가운데에있으면 Middle
    /// </summary>
    public static float Percent_DefaultView = 0.5f;

	
	
	public static void Set_VisitedUserKey(int _UserKey)
    {
		// For a friend, the state, heart count and name are copied from the friend entry. For
		// anyone else, the state is Fan when the key is in m_FanFriendList_Ex and Unknown
		// otherwise, the heart count is set to 3, and NickName keeps the value it held before.
		m_VisitUser.UKey = _UserKey;
        CFriendList_Ex p = (CFriendList_Ex)GetFriend_byUkey(_UserKey);
        if (null == p)
        {
            // 친구가 아님
			CSupportFanFriendList_Ex pFan = GetFanFriend(_UserKey);
			if (null == pFan)
			{
				m_VisitUser.FriendState = eFriendState.Unknown;
			}
			else
			{
				// 팬이 맞다. 
				m_VisitUser.FriendState = eFriendState.Fan;
			}			
			
			m_VisitUser.HeartCount = 3;
        }
        else {

            m_VisitUser.FriendState = (eFriendState)p.m_byFriendState;
            m_VisitUser.HeartCount = p.m_byHeartCount;
            m_VisitUser.NickName = p.m_Name;
        }
		if (Util.IsLoging)
			Util.Log("@------@------@------@ Set_VisitedUserKey \n UKEY :" + m_VisitUser.UKey + "\n NickName = " + m_VisitUser.NickName +
					"\n FriendState = " + m_VisitUser.FriendState  );
    }
	
	public static int Get_VisitedUserKey()
    {
        // In the player's own house this returns the player's key, not the key last given to
        // Set_VisitedUserKey.
        if (Get_IsMyHouse())
        {
            return m_MyUserIndex.m_UKey;
        }

		return m_VisitUser.UKey;
    }


	#endregion
	
	#region _FriendList_Ex

    public static List<CFriendList_Ex> m_FriendList_Ex = new List<CFriendList_Ex>();
	public static List<CSupportFanFriendList_Ex> m_SupportFriendList_Ex = new List<CSupportFanFriendList_Ex>();
    public static List<CSupportFanFriendList_Ex> m_FanFriendList_Ex = new List<CSupportFanFriendList_Ex>();
	
    public static bool m_Sent_FriendList_AtFirstTime = true;   // 첫 로그인 통신
    public static float m_Second_Refresh_FriendList = 20f;
    public static int m_FriendList_Page_Current = 0;	
    public static int m_FriendList_Page_Max = 0;

    public static byte m_SleepPage = 0;
    public static bool m_SleepIsLoad = false;
    public static int m_SleepLoadCount = 0;
    public static List<CKakaoRestUser> m_KakaoRestUser = new List<CKakaoRestUser>();
    public static List<long> m_KakaoRestUser_Basic = new List<long>();
    public static int m_SleepSendCount = 0;
	

    #region 친구 리스트

    public static void __LogFriendList(string _desc)
    {
		// Does nothing unless logging is on. Otherwise it writes one line per friend with its
		// index, key, name, new flag, state and support point.
		if (Util.IsLoging == false) return;
		
        int i = 0;
        string msg = _desc + ", total count =" + Global.m_FriendList_Ex.Count + "\n";
        foreach (CFriendList_Ex p in Global.m_FriendList_Ex)
        {
            msg = msg + (i++) + "] Key = " + p.m_UKey + ",ID=" +
                        p.m_Name + ",N=" + p.m_byNewFlag + ",State= " + (eFriendState)p.m_byFriendState + ",SP= " + p.m_SupportPoint + "\n";
        }
        Util.Log(msg + "-----------------------\n");
    }

	
    /// <summary>
    /// newflag- 신규친구 탑, 기존친구는 서포트포인트로만 정렬.
    /// </summary>	
    public static void Sorting_FriendList()
    {
        // 셋팅된 리스트가 없으면 리턴
        if (Global.m_FriendList_Ex.Count == 0)
            return;

        // Every friend whose new flag is not 1 is copied out, then removed from the main list,
        // leaving only new friends there in their original order.
        List<CFriendList_Ex> list = new List<CFriendList_Ex>();
        foreach (CFriendList_Ex p in Global.m_FriendList_Ex)
        {
            if (p.m_byNewFlag != 1)
                list.Add(p);
        }

        for (int i = 0; i < Global.m_FriendList_Ex.Count; i++)
        {
            if (Global.m_FriendList_Ex[i].m_byNewFlag != 1)
            {
                Global.m_FriendList_Ex.RemoveAt(i);
                // Stepping the index back after RemoveAt keeps the element that shifted into slot
                // i from being skipped.
                i--;
            }
        }

        // The others are appended after the new friends in descending support-point order. For
        // example, new friend A plus others with 5 and 9 points end up as A, then 9, then 5.
        list.Sort(new ComparerOfFriendBySupportPoint());
        foreach (CFriendList_Ex p in list)
            Global.m_FriendList_Ex.Add(p);
        list.Clear();
    }



	// NewFlag 와 상관없이 서포트포인트로만 정렬 
    public static void Sorting_SupportFriendList()
	{
		// 셋팅된 리스트가 없으면 리턴
        if (Global.m_SupportFriendList_Ex.Count == 0)
			return;
		
		// Sorts in place by descending support point using the comparer below.
		m_SupportFriendList_Ex.Sort(new ComparerOfSupportFriendBySupportPoint());
	}

    public static void Sorting_FanFriendList()
    {
        // 셋팅된 리스트가 없으면 리턴
        if (Global.m_FanFriendList_Ex.Count == 0)
            return;

        m_FanFriendList_Ex.Sort(new ComparerOfFanFriendBySupportPoint());
    }
	
	
    /// <summary>
    /// Puts a higher m_byNewFlag before a lower one.
    /// </summary>
    public class ComparerOfFriendByNewFlag : IComparer<CFriendList_Ex>
    {
        public int Compare(CFriendList_Ex _data1, CFriendList_Ex _data2)
        {
            if (_data1.m_byNewFlag > _data2.m_byNewFlag)
            {
                return -1;
            }

            return 1;
        }
    }

    public class ComparerOfFriendBySupportPoint : IComparer<CFriendList_Ex>
    {
        public int Compare(CFriendList_Ex _data1, CFriendList_Ex _data2)
        {
            // Ties return 0, so friends with equal support points can come out in any
            // order.
            if (_data1.m_SupportPoint > _data2.m_SupportPoint)
            {
                return -1;
            }

            return _data1.m_SupportPoint < _data2.m_SupportPoint ? 1 : 0;
        }
    }

    public class ComparerOfSupportFriendBySupportPoint : IComparer<CSupportFanFriendList_Ex>
    {
        /// <summary>
        /// Same descending support-point order as the friend comparer, applied to supporter
        /// entries.
        /// </summary>
        public int Compare(CSupportFanFriendList_Ex _data1, CSupportFanFriendList_Ex _data2)
        {
            if (_data1.m_SupportPoint > _data2.m_SupportPoint)
            {
                return -1;
            }

            return _data1.m_SupportPoint < _data2.m_SupportPoint ? 1 : 0;
        }
    }

    public class ComparerOfFanFriendBySupportPoint : IComparer<CSupportFanFriendList_Ex>
    {
        /// <summary>
        /// Same descending support-point order, applied to fan entries.
        /// </summary>
        public int Compare(CSupportFanFriendList_Ex _data1, CSupportFanFriendList_Ex _data2)
        {
            if (_data1.m_SupportPoint > _data2.m_SupportPoint)
            {
                return -1;
            }

            return _data1.m_SupportPoint < _data2.m_SupportPoint ? 1 : 0;
        }
    }


    public static void Del_FriendList(Int64 i64Friend_UserKey)
    {
		if (Util.IsLoging)
			Util.Log("+++++Del_FriendList : " + i64Friend_UserKey);
		
        if (Global.m_FriendList_Ex.Count == 0)
        {
			if (Util.IsLoging)
				Util.Log("+++++m_FriendList_Ex.Count == 0" );
            return;
        }

		__LogFriendList("++++++++++++++++++++++++++Before Del+++++++++++++++++++++++++++++++");
        // 찾아서 지운다.
        for (int i = 0; i < Global.m_FriendList_Ex.Count; i++)
        {
            // Only the first entry with the key is removed. The page count and the friend list UI
            // are then refreshed even when no entry matched.
            if (Global.m_FriendList_Ex[i].m_UKey == i64Friend_UserKey) {
                Global.m_FriendList_Ex.RemoveAt(i);
				break;
			}
        }

		__LogFriendList("++++++++++++++++++++++++++Meddle Del+++++++++++++++++++++++++++++++");
		Global.Refresh_FriendCount();
		// 친구 리스트 UI, Wing 갱신
        UiMain.Refresh(eUI.FriendList);
		
		__LogFriendList("++++++++++++++++++++++++++After Del+++++++++++++++++++++++++++++++");
    }
	
	
    public static void Add_FriendList(int iFriend_UserKey, byte FriendState, string NickName)
    {
		if (Util.IsLoging)
			Util.Log("********** Add_FriendList( Key : " + iFriend_UserKey + " / FriendState : " 
					+ FriendState + " / NickName : " + NickName);
		// 기존 친구인지 판단한다.
        foreach (CFriendList_Ex p in Global.m_FriendList_Ex)
        {
            // A key that is already listed leaves the list untouched, so repeated adds are
            // ignored.
            if (p.m_UKey == iFriend_UserKey)
            {
				if (Util.IsLoging)
					Util.Log("********** Add_FriendList 중복");
				return;
            }
        }
		
		
		CFriendList_Ex data = new CFriendList_Ex();
		data.m_UKey = iFriend_UserKey;
		data.m_byFriendState = FriendState;
		data.m_Name = NickName;
		Global.m_FriendList_Ex.Add(data);
		
		
		// 업적 시스템 가드 청 : 친구 수 5,10,20,30,40,50
		// Achievement_Guard_Lv1 - Achievement_Guard_6
		if (Application.platform != RuntimePlatform.Android)
			return;

		// Achievement calls need all three conditions: an Android device, eLCA.google as the last
		// connected account, and the player's own house. Any check that fails returns after the
		// friend has already been added.
		if ( m_Last_Connected_Account != eLCA.google )
			return;

		if ( !Get_IsMyHouse() )
			return;
		
		// Every threshold reached is reported on each add, not only the one just crossed, so at 20
		// friends the 5, 10 and 20 calls are all made.
		if ( Global.m_FriendList_Ex.Count >= 5 )
			PhonePlugin.achievement_Novice_Networker();
		if ( Global.m_FriendList_Ex.Count >= 10 )
			PhonePlugin.achievement_Apprentice_Networker();
		if ( Global.m_FriendList_Ex.Count >= 20 )
			PhonePlugin.achievement_Regular_Networker();
		if ( Global.m_FriendList_Ex.Count >= 30 )
			PhonePlugin.achievement_Capable_Networker();
		if ( Global.m_FriendList_Ex.Count >= 40 )
			PhonePlugin.achievement_Skilled_Networker();
		if ( Global.m_FriendList_Ex.Count >= 50 )
			PhonePlugin.achievement_Master_Networker();
    }
		


    public static void Refresh_FriendCount()
    {
        // Gives the last zero-based page index at five friends per page: 12 friends give 2 (pages
        // 0 to 2), 10 give 1, and 0 give 0.
        m_FriendList_Page_Max = Global.m_FriendList_Ex.Count / 5;
        if (m_FriendList_Page_Max > 0 && Global.m_FriendList_Ex.Count % 5 == 0)
            m_FriendList_Page_Max--;
    }

    public static int Get_FriendCount()
    {
        return Global.m_FriendList_Ex.Count;
    }

    public static CFriendList_Ex GetFriend_byIndex(int _Index)
    {
        // An index at or above the count returns null; a negative index reaches the list indexer,
        // which throws.
        if (_Index >= Global.m_FriendList_Ex.Count)
            return null;

        return Global.m_FriendList_Ex[_Index];
    }

    public static CFriendList GetFriend_byUkey(int _Ukey)
    {
        foreach (CFriendList p in Global.m_FriendList_Ex)
        {
            // _Ukey is widened to Int64 for the comparison, and the first match is returned, or
            // null when there is none.
            if (p.m_UKey == (Int64)_Ukey)
            {
                return p;
            }
        }
        return null;
    }

    public static bool IsNoNickName(int _Ukey)
    {
        // Returns false both for non-friends and for friends that have a name; it is true only
        // when the friend's name is exactly empty.
        CFriendList_Ex p = (CFriendList_Ex)GetFriend_byUkey(_Ukey);
        if (null == p)
            return false;
		
		// 닉네임이 빈스트링이다
		if (p.m_Name == string.Empty)
			return true;
		
		return false;
    }

    #endregion
	
	#region 협력 / 멥하 / 팬
	
	public static CSupportFanFriendList_Ex GetSupportFriend(Int64 _Ukey)
    {
		// Linear search of the supporter list by key, returning the first match or null.
		foreach (CSupportFanFriendList_Ex p in Global.m_SupportFriendList_Ex)
        {
            if (p.m_UKey == (Int64)_Ukey)
            {
                return p;
            }
        }
        return null;
    }
	
	public static CSupportFanFriendList_Ex GetFanFriend(Int64 _Ukey)
    {	
        foreach (CSupportFanFriendList_Ex p in Global.m_FanFriendList_Ex)
        {
            if (p.m_UKey == (Int64)_Ukey)
            {
                return p;
            }
        }
        return null;
    }
	
	/// <summary>
    /// 해당 유저의 csv저장 데이터도 같이 변경한다.
    /// </summary>
    /// <param name="_Ukey"></param>
    /// <param name="_value"></param>
    public static void SetSupportPoint_Friend(int _Ukey, int _value)
    {

        // Updates the support point on the friend entry in memory; a key that is not a friend does
        // nothing.
        CFriendList p = GetFriend_byUkey(_Ukey);
        if (null != p)
        {
            p.m_SupportPoint = _value;
            if (Util.IsLoging)
                Util.Log("SetSupportPoint_Friend UKey: " + _Ukey + ", _value : " + _value);
        }
    }
	
	public static void SetCoopState_Friend(int _Ukey, byte _value)
    {
        CFriendList p = GetFriend_byUkey(_Ukey);
        if (null != p)
        {
            p.m_byCoopState = _value;
            if (Util.IsLoging)
                Util.Log("SetCoopState_Friend UKey: " + _Ukey + ", _value : " + _value);
        }
    }
	
	public static void SetCoopAble_Friend(int _Ukey, bool _value)
    {
        // These setters cast the found entry to CFriendList_Ex to reach its extra fields, and do
        // nothing when the key is not a friend.
        CFriendList_Ex p = (CFriendList_Ex)GetFriend_byUkey(_Ukey);
        if (null != p)
        {
            p.m_CoopAble = _value;
        }
    }
	
	public static void SetMepaAble_Friend(int _Ukey, bool _value)
    {
        CFriendList_Ex p = (CFriendList_Ex)GetFriend_byUkey(_Ukey);
        if (null != p)
        {
            p.m_MepaAble = _value;
        }
    }
	
	
	public static void SetNewFlag_Friend(int _Ukey, byte _value)
    {
        CFriendList_Ex p = (CFriendList_Ex)GetFriend_byUkey(_Ukey);
        if (null != p)
        {
            p.m_byNewFlag = _value;
        }
    }
	
	public static void RefleshSocialFriendList(Int64 _Ukey, string _value) 
	{
		// Renames the entry in both the supporter and the fan list, since a user can appear in
		// either or both.
		CSupportFanFriendList_Ex p = GetSupportFriend(_Ukey);
		if (null != p)
		{
			p.m_Name = _value;
		}
		
		CSupportFanFriendList_Ex p1 = GetFanFriend(_Ukey);
		if (null != p1)
		{
			p1.m_Name = _value;
		}
	}

    public static void SetNickName_Friend(int _Ukey, string _value)
    {
        CFriendList_Ex p = (CFriendList_Ex)GetFriend_byUkey(_Ukey);
        if (null != p)
        {
            p.m_Name = _value;
            if (Util.IsLoging)
                Util.Log("SetNickName_Friend UKey: " + _Ukey + ", _value : " + _value);
        }
    }
	#endregion
	
	
	public static void Set_IsCoopThisFriend(bool _IsCoop)
	{
		m_IsCoopThisFriend = _IsCoop;
	}

	public static bool Get_IsCoopThisFriend()
	{
		return m_IsCoopThisFriend;
	}

    #endregion

	public static void Send_Friend_BaseInfo(int _FriendUKey, int _ObjectKey, eFBI_Flag _Flag) 
	{
		PK_CM_LOAD_FRIEND_BASEINFO req = new PK_CM_LOAD_FRIEND_BASEINFO();
		req.iFriend_UserKey = _FriendUKey;
		// The flag is sent as a byte together with the friend key and object key.
		req.m_Flag = (byte)_Flag;
		req.m_Object_UKey = _ObjectKey;
		req.Send(); req = null;
	}
	
	
	#region 카메라 거리에 따른 효과
	
	static eDistanceType m_DistanceType = eDistanceType.Long;
	
	public static eDistanceType Get_DistanceType(){ return m_DistanceType; }
	
	public static D_view_attribute._Data m_pViewAttr = null;
	public static void Refresh_ViewAttribute(int _CurrentFloorCount)
	{
		byte byCount = 8;
		m_pViewAttr = null;
		// Loads the view row for the floor count and falls back to the row for 8 when none exists.
		m_pViewAttr = csvLoader.m_view_attribute.GetData(_CurrentFloorCount);
		if (null == m_pViewAttr)
		{
			if (Util.IsLoging)
				Util.Log("@@@Refresh_ViewAttribute " + _CurrentFloorCount);
			m_pViewAttr = csvLoader.m_view_attribute.GetData(byCount);
		}
		

		GetCameraControl().SetBondaryCircleSize(m_pViewAttr.Boundary_Circle_Size);
		// Integer division sets the sensitivity: 16 floors give 16/8*2 = 4, while 7 floors give 0.
		GetCameraControl().SetZoomSensitive(_CurrentFloorCount/byCount * 2);
		// Must come after m_pViewAttr is set, because Refresh_DistanceType returns early without
		// it.
		Refresh_DistanceType();
	}
	
	public static void Refresh_DistanceType()
	{
		if (null == m_pViewAttr)
			return;
		
		// Percent_DefaultView is overwritten from the view row on each refresh.
		Percent_DefaultView = m_pViewAttr.Value_defaultRange;
		float rate = Get_RpCam().Get_Zoom_Rate();
        

		// The zoom rate picks the band. For example, with a short range of 0.3 and a normal range
		// of 0.6, a rate of 0.45 is Normal and 0.7 is Long.
		if (rate <= m_pViewAttr.Value_ShortRange)
			m_DistanceType = eDistanceType.Short;
		else if (rate <= m_pViewAttr.Value_NormalRange)
            m_DistanceType = eDistanceType.Normal;
        else
            m_DistanceType = eDistanceType.Long;

		// 줌인아웃 스피드 설정
		GetCameraControl().m_ZoomIn_Speed = m_pViewAttr.Auto_Zoom_Speed;
		GetCameraControl().m_ZoomOut_Speed = m_pViewAttr.Auto_Zoom_Speed;
		
        // Copies the band's guest, balloon, gauge and erase flags into the static fields below.
        switch (m_DistanceType)
        {
            case eDistanceType.Short:
				Is_Show_Guest = m_pViewAttr.Is_Guest_ShortRange;
				Is_Show_BalloonUI = m_pViewAttr.Is_UI_ShortRange;
				Is_Show_GaugeUI = m_pViewAttr.Is_Harvest_Gage_ShortRange;
				Is_UI_Erase = m_pViewAttr.Is_UI_Erase_ShortRange;
                break;
                
			case eDistanceType.Normal:
				Is_Show_Guest = m_pViewAttr.Is_Guest_NormalRange;
				Is_Show_BalloonUI = m_pViewAttr.Is_UI_NormalRange;
				Is_Show_GaugeUI = m_pViewAttr.Is_Harvest_Gage_NormalRange;
				Is_UI_Erase = m_pViewAttr.Is_UI_Erase_NormalRange;
                break;
				
			case eDistanceType.Long:
				Is_Show_Guest = m_pViewAttr.Is_Guest_LongRange;
				Is_Show_BalloonUI = m_pViewAttr.Is_UI_LongRange;
				Is_Show_GaugeUI = m_pViewAttr.Is_Harvest_Gage_LongRange;
				Is_UI_Erase = m_pViewAttr.Is_UI_Erase_LongRange;
                break;
        }
	}
	
	/// <summary>
	/// Written by Refresh_DistanceType from the view row; until it runs, guests, balloons and
	/// gauges are 0 and erase is 1.
	/// </summary>
	public static byte Is_Show_BalloonUI = 0;
	public static byte Is_Show_GaugeUI = 0;
	public static byte Is_Show_Guest = 0;
	public static byte Is_UI_Erase = 1;
	



    #endregion
	
	
	#region <유틸리티>
	
	public static string Get_RemainTimeString_ByHour_min(int _Time)
    {
		int Time = _Time;
		if (Time == 0)
		{
			return "0";
		}
	
        string msg = string.Empty;

        // 93784 seconds splits into 1 day, 26 % 24 = 2 hours, 1563 % 60 = 3 minutes and 4 seconds.
        // Only the two largest units starting from the first nonzero one are shown, giving 1 day 2
        // hours with the localized suffixes. A negative input leaves every unit at or below 0 and
        // returns an empty string.
        int day = Time / 86400;
        int hour = Time / (3600) % 24;
        int min = Time / 60 % 60;
        int sec = Time % 60;
		
		string str_Day = csvLoader.m_string_common.GetName(70000376);
		string str_Hour = csvLoader.m_string_common.GetName(70000377);
		string str_Min = csvLoader.m_string_common.GetName(70000378);
		string str_Sec = csvLoader.m_string_common.GetName(70000379);		
		
        if (day > 0)
        {
			// 2일 3시간
			msg = msg + day + str_Day;
            msg = msg + hour + str_Hour;
		
        }
        else if( hour > 0)
        {
			// 3시간 4분
			msg = msg + hour + str_Hour;
            msg = msg + min + str_Min;
        }
        else if( min > 0 )
        {
			// 4분
			msg = msg + min + str_Min;
        }
        else if( sec > 0)
        {
            // Any remainder under one minute is shown as 1 minute, so 45 seconds reads as 1 plus
            // the minute suffix.
            min = 1;
			msg = msg + min + str_Min;
        }        
        return msg;
		
    }
	
	
	// 18:24
	public static string Get_RemainTimeString_ByPercent(float _Time, bool _IsSingleString)
    {
		// The float is truncated toward zero, so 0.9 seconds counts as 0 and returns "0", as does
		// any negative time.
		int Time = (int)_Time;
		
		if (Time <= 0)
		{
			return "0";
		}
	
        string msg = string.Empty;

        int day = Time / 86400;
        int hour = Time / (3600) % 24;
        int min = Time / 60 % 60;
        int sec = Time % 60;
		
		string str_Day = csvLoader.m_string_common.GetName(70000376);
		string str_Hour = csvLoader.m_string_common.GetName(70000377);
		string str_Min = csvLoader.m_string_common.GetName(70000378);
		string str_Sec = csvLoader.m_string_common.GetName(70000379);		
		
		// Single-string mode lists every nonzero unit, so 3725 seconds gives 1 hour, 2 minutes and
		// 5 seconds; units that are zero are left out.
		if (_IsSingleString)
		{
			if (day > 0)
	        {
				msg = msg + day + str_Day;
	        }
			if (hour > 0)
	        {
				msg = msg + hour + str_Hour;
	        }
			if (min > 0)
	        {
				msg = msg + min + str_Min;
	        }
			if (sec > 0)
	        {
				msg = msg + sec + str_Sec;
	        }
		}
		else
		{
	        // Otherwise the two largest units starting from the first nonzero one are kept, as
	        // each branch's example shows, so seconds appear only under an hour.
	        if (day > 0)
	        {
				// 2일 3시간
				msg = msg + day + str_Day;
	            msg = msg + hour + str_Hour;
			
	        }
	        else if( hour > 0)
	        {
				// 3시간 4분
				msg = msg + hour + str_Hour;
	            msg = msg + min + str_Min;
	        }
	        else if( min > 0 )
	        {
				// 4분 35초
				msg = msg + min + str_Min;
	            msg = msg + sec + str_Sec;
	        }
	        else if( sec > 0 )
	        {
				// 35초
				msg = msg + sec + str_Sec;
	        }
		}
        return msg;
    }
	#endregion
	
	
	public static void CleanResource()
	{
		// Collects garbage before asking Unity to unload assets that are no longer referenced.
		System.GC.Collect();
		Resources.UnloadUnusedAssets();
	}

    #region 푸시 및 로컬 노티
    static void OnServerPush(bool bSuccess, string strRet)
    {
    }

    public static void ServerPush(ePushType _PushType, string strGcmId)
	{
        // The push type's integer value is the notice row index, and a missing row sends nothing.
        // The player's nickname fills the message's first format slot, and OnServerPush ignores
        // the result.
        int index = (int)_PushType;
        D_string_notice._Data _data = csvLoader.m_string_notice.GetData(index);

        if (null == _data)
            return;

        string title = _data.Title;
        string sendName = _data.Sender;
		string message = string.Format(_data.Off_Message, m_MyNickName);
		
        PhonePlugin.ServerPush(strGcmId, sendName, title, message, OnServerPush);
	}

    // 2일~2주(14일) 뛰어놀고 싶지 않으세요?
    private static void Push_Inactivity_User()
    {
        if (null == csvLoader.m_string_notice)
            return;

        int iStart_index = 23;
        int oneDaySec = 86400;
        // Schedules one local notification per delay of 2, 3, 5, 10 and 15 days. Notice rows 23 to
        // 27 supply both the text and the notification id, and missing rows are skipped.
        int[] haveseconds = new int[5] { (oneDaySec * 2), (oneDaySec * 3), (oneDaySec * 5), (oneDaySec * 10), (oneDaySec * 15) };

        for (int i = 0; i < haveseconds.Length; i++)
        {
            int notice_Index = iStart_index + i;
            D_string_notice._Data _data = csvLoader.m_string_notice.GetData(notice_Index);

            if (null == _data)
                continue;

            string title = _data.Title;
            string sendName = _data.Sender;
            string message = _data.Off_Message;


            PhonePlugin.setLocalPushNotification(
            notice_Index
            , title
            , sendName
            , message
            , string.Empty
            , haveseconds[i]
            );
        }
       

    }

    private static void Cancel_Push_Inactivity_User()
    {
        // Cancels ids 20 through 49, which covers the five ids scheduled by Push_Inactivity_User.
        for (int i = 20; i < 50; i++)
        {
            PhonePlugin.cancelLocalPushNotification(i);
        }
    }

    public static void Set_Push_Notification()
    {
        // Schedules the building notifications first, then the inactivity reminders;
        // Cancel_Push_Notification undoes both.
        BuildingMgr.Push_Notification();
        Push_Inactivity_User();
    }
    public static void Cancel_Push_Notification()
    {
        BuildingMgr.Cancel_Notification();
        Cancel_Push_Inactivity_User();
    }
    #endregion

    public static void OnRequestGiftFunc(List<GvGift> pGifts, List<string> pGiftjsonDatas)
    {
        if (pGiftjsonDatas.Count == 0)
            return;

        PK_CM_REQUEST_RALRATIA_CPI req = new PK_CM_REQUEST_RALRATIA_CPI();
        int addCoin = 0;
        int addCandy = 0;
        byte sequenceCount = 0;
        foreach (GvGift gift in pGifts)
        {
            // Gifts named "VC1" add to candy and every other gift adds to coin.
            if (gift.mName == "VC1")
                addCandy += gift.mValue;
            else
                addCoin += gift.mValue;

            if (Util.IsLoging)
                Util.Log("OnRequestGiftFunc\n Name :" + gift.mName + "\nValue :" + gift.mValue + "\n mSequence :" + gift.mSequence);

            // Only the first three sequence numbers are stored, but sequenceCount still counts
            // every gift.
            if (sequenceCount == 0)
                req.iSeqnumID_A = gift.mSequence;
            else if (sequenceCount == 1)
                req.iSeqnumID_B = gift.mSequence;
            else if (sequenceCount == 2)
                req.iSeqnumID_C = gift.mSequence;

            sequenceCount++;
        }

        req.iAddCoin = addCoin;
        req.iAddCandy = addCandy;

        // Exactly one JSON entry is required; with more, the totals are computed but nothing is
        // sent.
        if (pGiftjsonDatas.Count != 1)
            return;

        string cpiCode = pGiftjsonDatas[0];
        string account = string.Format(",\"game_account\":\"{0}\"", m_MyUserIndex.m_UKey);
        // Inserts the account field before the last character, which assumes the code ends with a
        // closing brace: {"a":1} becomes {"a":1,"game_account":"<key>"}. An empty code string
        // would make Insert throw.
        req.szCpiCode = cpiCode.Insert(cpiCode.Length - 1, account);
        req.bySequenceCount = sequenceCount;
        req.Send(); req = null;
    }

    #region Shop_Preview
    static int m_Selected_ShopCode_for_Preview = 0;
    public static void Show_Shop_Preview(bool _Is_Globe, int _ShopCode)
    {
        // The shop code is kept so Return_to_Shop can reopen the same entry, and the item is
        // loaded as a globe or a background depending on _Is_Globe.
        m_Selected_ShopCode_for_Preview = _ShopCode;

        int itemId = csvLoader.m_shop_renewal_attribute.GetData(_ShopCode).ItemID;

        if (_Is_Globe)
        {
            BG_EtcMgr.Load_Globe(itemId);
        }
        else
        {
            BG_EtcMgr.Load_BGI(itemId);
        }

        UiMain.Show(eUI.Shop_Renewal, false);

        // 카메라 컨트롤
        m_Prev_ZoomRate = Get_RpCam().Get_Zoom_Rate();
        Get_RpCam().Zoom_byRate(1f);
        Move_Cam_To_Center();
        Set_EnableCamScroll(false);
        Set_EnableCamZoom(false);

        // 인터페이스 제어.
        UiMain.Show(eUI.Shop_Preview, true);
    }


    public static void Return_to_Shop()
    {
        // Reopens the shop on the stored code first, then tells the shop UI it is returning from
        // preview.
        UiMain.ShowShopRenewal(m_Selected_ShopCode_for_Preview);

        // 상점 화면으로 돌아감.
        C_ui_shop_new _ui = (C_ui_shop_new)UiMain.Get(eUI.Shop_Renewal);
        _ui.Return_From_Preview();
    }
    #endregion

    /// <summary>
    /// Holds 0.5 until Show_Shop_Preview stores the zoom that was in use.
    /// </summary>
    public static float m_Prev_ZoomRate = 0.5f;
    public static eLCA m_Last_Connected_Account = eLCA.guest; 	
	public static eLCA m_Direct_Link = eLCA.none;

	public class _AuthInfo
	{
		public string GV_ID;
		public Int64 FB_UKey;
		public string GP_UKey;
	}

	public static _AuthInfo m_MyAuthInfo = new _AuthInfo();
	public static void Refresh_Autorize_Info()
	{
		// Refreshes all three ids from PhonePlugin at once.
		m_MyAuthInfo.GV_ID = PhonePlugin.Gv_getLiveID();
		m_MyAuthInfo.FB_UKey = PhonePlugin.FB_GetMyUkey();
		m_MyAuthInfo.GP_UKey = PhonePlugin.GP_GetMyUkey();
	}

    /// <summary>
    /// 웹에서 로그인 성공할 경우 일어나는 이벤트
    /// </summary>
	public static bool m_IsLoginFromWeb_FB = false;
    public static void OnLoginFromWeb_FB()
    {
		Util.Log("OnLoginFromWeb--------");
        // Only sets the flag; nothing in this method acts on it.
        m_IsLoginFromWeb_FB = true;
    }


	public static void Send_Facebook_Friend_To_Server()
	{
		Util.Log("Send_Facebook_Friend_To_Server -- Cur / Total=" + m_Sent_Count_FB_Friends + "/" + Global.m_FB_Friends.Count);
		PK_CM_REQ_FACEBOOK_FRIEND_STATE req = new PK_CM_REQ_FACEBOOK_FRIEND_STATE();
		// Sends at most 10 keys starting from m_Sent_Count_FB_Friends and stops at the end of the
		// list, so 23 friends with a count of 20 send 3. Each mId goes through Int64.Parse, which
		// throws on a non-numeric id.
		for (int i=0; i<10; i++)
		{
			int cur = m_Sent_Count_FB_Friends + i;
			if (cur >= Global.m_FB_Friends.Count) break;
			req.i64Kakao_Key[i] = System.Int64.Parse( Global.m_FB_Friends[ cur ].mId );
			req.byCount++;
		}
		
		req.Send(); req = null;
	}
}
