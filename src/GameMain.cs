/*
 * Runs the main game scene as a Unity component. Start builds the screen scaling, camera rig,
 * logging, global data, CSV tables, saved file and each manager in a fixed order, picks an input
 * handler for the current house type and enters the Loading state. Every frame, Update first
 * processes the network, then UpdateState sends the frame to a handler for the current
 * GameStateMgr state, which passes mouse input to m_InputControl; UI and manager updates follow.
 * The Loading handler runs once after a short delay: it pre-opens several UI windows, then either
 * joins the game server or builds an offline sample layout and switches to Opening. Pause, quit
 * and logout hooks release managers and disconnect, and timers started by method-name Invoke send
 * keepalive pings, coop-state loads and paged friend lists.
 */
using UnityEngine;

public partial class GameMain : MonoBehaviour
{
	/// <summary>
	/// Taken from the scene object named "GameInfo" in Start. It supplies the editor test switches,
	/// the language, the server address by type and the MakeTable switch used by the offline
	/// layout.
	/// </summary>
	private GameInfo m_GameInfo;
	/// <summary>
	/// Set from Global.GetCameraControl in Start; only the offline setup in UpdateState_Loading
	/// uses it, to set the zoom-in speed.
	/// </summary>
	private CameraControl m_CamControl;
	/// <summary>
	/// Input handler chosen by ChangeControl. The Playing, Editing and ViewMode handlers call into
	/// it without a null check, so it must hold a handler before the state leaves Loading.
	/// </summary>
	private InputProcess m_InputControl;
	//--------------------------------------------------
	private float m_Tick_For_Try_Login;
	/// <summary>
	/// m_Tick_For_Try_Login adds up delta time while Loading until it reaches this 1 second. Start
	/// sets the tick to 0 when online, so the first attempt waits about 1 second. When offline it
	/// sets the tick to this maximum, so setup runs on the first Loading frame.
	/// </summary>
	private float m_Tick_For_Try_Login_Max	= 1.0f;
	/// <summary>
	/// The realtimeSinceStartup value stored at the last pause; a resume subtracts it to get the
	/// pause length. It starts at 0, so a resume with no earlier pause measures from application
	/// start.
	/// </summary>
	private float m_PrevTick;
	//--------------------------------------------------


	private bool m_Is_First_Initialize		= true;
	//--------------------------------------------------
	private void Start()
	{
		Util.Log( "--------------------- --------------------- --------------------- ---------------------" );
		Util.Log( "## --- ## --- ## --- ## --- GameMain 1 ## --- ## --- ## --- ## --- ## ---" );
		Util.Log( "--------------------- --------------------- --------------------- ---------------------" );
		// This applies outside iPhone only. A screen of 1024x768 gives 1.333, which is 1.34 or
		// less, so the UI root's maximum height is capped at 718. A screen of 1920x1080 gives 1.78
		// and keeps the default.
		if( Application.platform != RuntimePlatform.IPhonePlayer )
		{
			// The width is cast before dividing; integer division would turn 1024/768 into 1 and
			// 1920/1080 into 1 as well.
			float fRate = (float)Screen.width / Screen.height;
			if( fRate <= 1.34f )
			{
				UIRoot ui = GameObject.Find( "UI Root (2D)" ).GetComponent<UIRoot>();
				ui.maximumHeight = 718;
			}
		}


		// The prefab's first child carries the CameraControl, and Set_Cam_Ani receives the parent
		// object.
		GameObject ParentCamera = ObjLoader.Create( "3D_data/Prefab/", "ParentCamera" );
    	CameraControl camControl = ParentCamera.transform.GetChild(0).GetComponent<CameraControl>();
		camControl.Set_Cam_Ani(ParentCamera);
		m_GameInfo = GameObject.Find("GameInfo").GetComponent<GameInfo>();

		// Without the Mibera login, logging switches and the login server type come from GameInfo.
		// With it, the values already in Global are kept.
		if( MiberaLoginInfo.m_IsMiberaLogin == false )
		{
			Util.initialize( m_GameInfo.______Log______, m_GameInfo._Log_Packet );
			Global.m_LoginServerType = m_GameInfo.m_Type;
		}


		// Placeholder only: it is overwritten from the globe-scale table before
		// Set_Limit_Floor_ByBoughtGlobe reads it.
		int iExpandFloor = 8;
		// In the editor, online mode and language come from GameInfo (unless the Mibera login is
		// used), and offline editor runs raise MaxFloorCount to 20. Outside the editor, online
		// mode is always forced on.
		if( Util.isEditor  )
		{
			if( MiberaLoginInfo.m_IsMiberaLogin == false){
				Global.__IsOnlineMode = m_GameInfo.TryOnline;
				Global.m_Language = m_GameInfo.Get_Language_String_OnEditor();
			}

			if( !Global.__IsOnlineMode )
			{
				CDefine.MaxFloorCount = 20;
			}


			if( m_GameInfo.__Test_Midavik == true)
			{
				__TestClass_midavik.Init();
			}

			if( m_GameInfo.__Test_Miremex == true )
			{
				__TestClass_miremex.Init();
			}
		}
		else
		{
			Global.__IsOnlineMode = true;
		}



		//--------------------------------------------------
		Global.Initialize();


		//-- csv
		csvLoader.Initialize();

		
		// These defaults must be set after csvLoader.Initialize and before the block below,
		// because GetExpandSize looks up the scale ID just stored here in the loaded table.
		Global.m_MyInfo.SetBackImage( 32000001 );
		Global.m_MyInfo.SetGlobe( 32000000 );
		Global.m_MyInfo.SetGlobeScaleID( 32000008 );
		{
			iExpandFloor = csvLoader.m_item_sg_attribute.GetExpandSize( Global.m_MyInfo.GetGlobeScaleID() );
			Global.Set_Limit_Floor_ByBoughtGlobe( iExpandFloor );
		}



		// View attributes are rebuilt from the floor limit that was just derived from the globe
		// scale.
		Global.Refresh_ViewAttribute(Global.Get_Limit_Floor_ByBoughtGlobe());

		//-- FPS pos
		if( true == Util.IsLoging )
		{ 
			// The FPS display is created only when no object of that name exists yet. It is
			// parented to the UI camera and scaled by 20 to be readable in UI space.
			GameObject _GO_FPS = GameObject.Find( "__showFPS" );
			if( null == _GO_FPS )
			{
				_GO_FPS = ObjLoader.Create( "LoginScene/forDebuging/", "__showFPS", Global.GetUICamera().transform );
				_GO_FPS.transform.localScale = Vector3.one * 20f;
			}
		}



		//-- 저장파일
		Global.Load_SavedFile();
		// Managers start only after the saved file is loaded. TileMgr is initialized before
		// BuildingMgr, and ChangeControl reads Global.m_HouseType, which must already be set here.
		ObjLoader.Initialize();
		MsgBox.initialize();
		CollisionTileMgr.Initialize();
		SelectMgr.Initialize();
		BG_EtcMgr.Initialize();
		TileMgr.Initialize();


		BuildingMgr.Initialize( Global.m_GameInfo );

		m_CamControl = Global.GetCameraControl();

		ChangeControl( Global.m_HouseType );
		UiMain.Initialize();
		// Re-arms the one-time setup in UpdateState_Loading; that setup clears the flag once it
		// has run.
		m_Is_First_Initialize = true;
		GuestMgr.Initialize();
		GameStateMgr.Initialize();
		// From the next frame on, UpdateState routes to UpdateState_Loading.
		GameStateMgr.SetState( eGameState.Loading );


		//--------------------------------------------------
		//*  #1 처음에 로그인 시도하고,             #2 로딩중에는 콘트롤 막는다.
		if( Global.__IsOnlineMode == true )
		{


			// Editor-only test login. The user key from GameInfo becomes the user's own and
			// visited key, and the nickname is built from it: key 123 gives "Nick_123".
			if( MiberaLoginInfo.m_IsMiberaLogin == false && m_GameInfo.__TestLogin == true && Application.isEditor == true )
			{
				Global.m_MyUserIndex.m_UKey = (int)m_GameInfo.__TestLogin_UKey;
				Global.m_MyNickName = "Nick_" + Global.m_MyUserIndex.m_UKey.ToString();
				Global.Set_VisitedUserKey( Global.m_MyUserIndex.m_UKey );

			}



			UiMain.Show_Loading( true, false, true );


			// Cancelling first keeps a single repeating ping, which starts at once and then
			// repeats every 30 seconds.
			base.CancelInvoke( "__Test_KeepAlive" );
			base.InvokeRepeating( "__Test_KeepAlive", 0f, 30f );

			// Online, the login attempt waits a full m_Tick_For_Try_Login_Max of Loading time.
			m_Tick_For_Try_Login = 0f;
		}
		else
		{
			// Offline, the first Loading frame already reaches the threshold, so offline setup
			// starts at once.
			m_Tick_For_Try_Login = m_Tick_For_Try_Login_Max;
		}
		//--------------------------------------------------


	


		// iOS 구매후 Error 체크를 위한 Item리스팅.  
		Util.Log("Global.m_IsInitIOSFlag : " + Global.m_IsInitIOSFlag);
		// m_IsInitIOSFlag is a global flag, so purchase items are registered at most once per
		// process. The flag is set only on iPhone, so on other platforms the listener is set again
		// each time this runs.
		if( !Global.m_IsInitIOSFlag )
		{
			PhonePlugin.setUnityListerner( this.gameObject );

      if( Application.platform == RuntimePlatform.IPhonePlayer ) 
			{
        Debug.Log("m_IsInitIOSFlag");
        
				// Each cash item's index and payment value from the CSV table is passed to the
				// native purchase binding.
				for( int i = 0; i < csvLoader.m_item_cash_attribute.m_mapStr.Count; ++i )
				{ 
					Util.Log("addPurchasesItem : index : " + csvLoader.m_item_cash_attribute.GetDataIndex(i).m_Index + " / m_Payment : " + csvLoader.m_item_cash_attribute.GetDataIndex(i).m_Payment );
					RalratiaBinding.addPurchasesItem( csvLoader.m_item_cash_attribute.GetDataIndex(i).m_Index, csvLoader.m_item_cash_attribute.GetDataIndex(i).m_Payment );
				}

				Global.m_IsInitIOSFlag = true;
			}
		}







		Util.Log( "GameMain 3 " );
	}
	//--------------------------------------------------
	public void ChangeControl( eHouseType _HouseType )
	{
		// Clearing first means an unlisted house type leaves no handler, rather than keeping the
		// previous one.
		m_InputControl = null;

		switch( _HouseType )
		{
		case eHouseType.My:					m_InputControl = new InputProcess();				break;
		case eHouseType.Other:				m_InputControl = new InputProcess_Friend();			break;
		// Model houses and the social tutorial model share the same input handler.
		case eHouseType.Model:				
		case eHouseType.Social_Tutorial_Model:
			m_InputControl = new InputProcess_ModelHouse();
			break;
		}
	}
	//--------------------------------------------------
	//--------------------------------------------------
	void TryLogin_true()
	{
		// Parameterless wrapper used by the Loading setup to start a login.
		TryLogin( true );
	}
	//--------------------------------------------------
	//*  게임 서버 연결 시도.
	public void TryLogin( bool _IsOk )
	{
		// Passing false does nothing, so the method can also serve as a yes/no callback where only
		// "yes" retries.
		if( _IsOk == false )
		{
			return;
		}



		// The state returns to Loading and the overlay is shown before the blocking connect call.
		GameStateMgr.SetState( eGameState.Loading );
		UiMain.Show_Loading( true, false, true );


		bool IsSuccessConnect = false;
		// The server address comes from GameInfo by server type without the Mibera login, and from
		// Global with it.
		if( MiberaLoginInfo.m_IsMiberaLogin == false )
		{ 
			IsSuccessConnect = NetMgr.Connect_ReTry( m_GameInfo.Ip_byType(), m_GameInfo.Port_byType(), eSortOfServer.Game );
		}
		else
		{
			IsSuccessConnect = NetMgr.Connect_ReTry( Global.GameServerIp, Global.GameServerPort, eSortOfServer.Game );
		}
		

		// On success, keepalive is enabled, the friend-list flag is set, and after a 100 ms pause
		// the join packet with the nickname is sent. On failure only a log line is written. The
		// Loading setup flag is already cleared at that point, so the Loading handler does not
		// call this again by itself.
		if( IsSuccessConnect )
		{
			KeepAliveEventor.IsOn = true;
			Global.m_Sent_FriendList_AtFirstTime = true;

			System.Threading.Thread.Sleep(100);
			PK_CM_NATIVE_SERVER_USER_JOIN p = new PK_CM_NATIVE_SERVER_USER_JOIN();
			p.UserID = Global.m_MyNickName;
			p.Send();
			p = null;
		}
		else
		{
			Util.Log( " NetMgr.Connect ----------- Fail....  " );
		}
	}
	//--------------------------------------------------
	void OnApplicationQuit()
	{
		// Also called directly by OnLogOut.
		Util.Log( "-------------------------- OnApplicationQuit-------------------" );

		//--------------------------------------------------
		OnApplicationPause( true );
		
		// Scene content is released before the remaining managers and the object loader. Keepalive
		// is stopped and the network disconnected last.
		Release_before_Reconnect();


		//--------------------------------------------------
		GotchaMgr.Release();
		RecipeMgr.Release();
		CircleGrid.Release();
		BG_EtcMgr.Release();
		ObjLoader.Release();


		//--------------------------------------------------
		KeepAliver.Quit( "Application Quit" );
		NetMgr.DisConnect( 5 );
	}
	//--------------------------------------------------
	void OnApplicationPause( bool _pause )
	{
		// The pause length is computed before m_PrevTick is overwritten; only the resume branch
		// uses it.
		float fRealTime = Time.realtimeSinceStartup;
		float curTick_Pause = fRealTime - m_PrevTick;

		if( Util.IsLoging == true )
		{
			if( _pause == true ) { Util.Log( "- - - - - Pause - - - - - " ); }
			else				 { Util.Log( "- - - - - Resume - - - - - " ); }
		}



		if( _pause == true )
		{
			m_PrevTick = Time.realtimeSinceStartup;
			Global.Set_Push_Notification();
		}
		else
		{
			Global.Cancel_Push_Notification();


			// A pause of 1800 seconds or more forces an exit. For example, pausing at 100 s and
			// resuming at 2000 s gives 1900. The popup's callback quits whatever the answer, and
			// the early return skips the time refresh.
			if( curTick_Pause >= 1800f )
			{
				MsgBox.Popup( 70000458, ePopupStyle.Close, _CallBack_Always_Quit );// 어플을 종료합니다.
				return;
			}


			// Shorter pauses pass the elapsed seconds to CoMgr and refresh every building timer so
			// that production times catch up.
			CoMgr.refresh_Time( curTick_Pause );
			BuildingMgr.Refresh_Time_All();
			NetworkCheckingMgr.Reset();

			// On devices only, a 5-second loading overlay is shown and a ping of type 1 is sent.
			// The repeating keepalive uses type 0.
			if( Application.isEditor == false )
			{
				UiMain.Show_Loading_bySec( true, 5f );
				PK_CM_TEST_PING p = new PK_CM_TEST_PING();
				p.byPingType = 1;
				p.Send();
				p = null;
			}
		}
	}
	//--------------------------------------------------
	public void Release_before_Reconnect()
	{
		// Tears down the scene content so that a fresh login can rebuild it. Tiles are
		// re-initialized rather than released, and the camera is put back to its initial position
		// and rotation.
		WayPtMgr.Release();
		BonusBoxMgr.Release();
		EGMgr.Release();
		HGMgr.Release();

		Global.Set_IsCoopThisFriend( false );

		CollisionTileMgr.Show( false );
		SelectMgr.Show( false );

		BuildingMgr.RemoveAll();
		GuestMgr.RemoveAll();
		GetEffectMgr.Release();
		UiMain.ReleaseAll();
		TileMgr.Initialize();


		RpCam rpCam = Global.Get_RpCam();
		rpCam.Initialize_Position();
		rpCam.Initialize_Rotation();
	}
	//------------------------------------------------
	public void ResetTimeForViewMode()
	{
		// Throws if ChangeControl left no handler.
		m_InputControl.ResetTime_ForViewMode();
	}
	//------------------------------------------------
	void Update()
	{
		// Network packets are processed first in the frame, so state changes they cause are seen
		// by UpdateState in the same frame. The returned packet itself is not used here.
		PACKET p = NetMgr.Process();	//싱글도 여기서 실행됨
		if( p != null )	{}

		DrateRelNetMgr.Process();
		
		// One delta time value is shared by every time-based update this frame.
		float fTime = Time.deltaTime;



		//--------------------------------------------------
		//#. 상속--Update:
		//--------------------------------------------------
		UpdateState( fTime );



		//--------------------------------------------------
		//#. 하위호환--Update:
		//--------------------------------------------------
		UiMain.Update( fTime );
		GetEffectMgr.Update( fTime );
		BG_EtcMgr.Update();
		QuestMgr.Update();
		TimeLimit_Constant_QuestMgr.Update();

		NetworkCheckingMgr.Update();
		CoMgr.process( fTime );
		update_CancelKeyProcess();
		__DebugTest();
		MsgMgr.Update( _IsGameMain: true );


	}
	//------------------------------------------------
	private void update_CancelKeyProcess()
	{
		// Each Escape release closes only one thing, checked in priority order: tutorial popups,
		// banner, message box, write box, UI windows. If nothing is open, a quit confirmation is
		// shown.
		if( Input.GetKeyUp( KeyCode.Escape ) == false ) return;



		//--------------------------------------------------
		//튜토리얼 중일 때는 UI가 열렸다닫혔다하는 문제가 있어~ UI만 닫고 말리라~
		//--------------------------------------------------
		if( Global.m_MyInfo.IsTutorial() == true || SocialTutorialMgr.m_IsIng == true )
		{
			eUI[] _ary = { eUI.Popup_Reward, eUI.DailyEvent_UI };
			// The loop bound 2 equals the length of the array above.
			for( int i = 0; i < 2; ++i )
			{
				if( UiMain.Get_IsShowing( _ary[i] ) == true )
				{
					UiMain.Show( _ary[i], false );
				}
			}
			// During a tutorial, the handler returns here even when neither popup was open, so
			// Escape never reaches the quit prompt.
			return;
		}


		//--------------------------------------------------
		if( PhonePlugin.IsBannerVisible( CDefine.Get_BannerNum( eGV_Banner.OnCameraOpeningEnd ) ) )
		{
			PhonePlugin.showNewsBanner( false, CDefine.Get_BannerNum( eGV_Banner.OnCameraOpeningEnd ) );
			return;
		}
		//--------------------------------------------------
		if( MsgBox.GetCount() > 0 )
		{
			MsgBox.Close( false );
			return;
		}
		
		if( WriteBox.IsShowing() == true )
		{
			WriteBox.Hide();
			return;
		}
		

		//--------------------------------------------------
		if( UiMain.Close_By_Cancel() == true )
		{
			return;
		}


		// The game exits only if the player answers yes.
		MsgBox.Popup( 70000157, ePopupStyle.YesNo, _CallBack_Quit );
	}
	//------------------------------------------------
	private void _CallBack_Always_Quit( bool _IsOk )
	{
		Util.Log("_CallBack_Always_Quit  _IsOk =" +  _IsOk);

		// Ignores the popup answer and always exits.
		_CallBack_Quit( true );
	}
	//------------------------------------------------
	private void _CallBack_Quit( bool _IsOk )
	{
		if( _IsOk == true )
		{
			PhonePlugin.GameExit();
		}
	}
	//------------------------------------------------
	private void UpdateState( float _deltaTime )
	{
		// The timer and building updates run in every state, before the per-state dispatch. The
		// three manager updates after the switch also run in every state, including states with no
		// case here.
		Util.UpdateMomment( _deltaTime );
		BuildingMgr.Update( _deltaTime );

		switch( GameStateMgr.State )
		{
		case eGameState.Loading:
			UpdateState_Loading( _deltaTime );
			break;
		
		case eGameState.Playing:
			// Only Playing also updates the input handler's view-mode step, the two managers and
			// the social tutorial.
			UpdateState_Playing( _deltaTime );
			//------------------------------------------------
			m_InputControl.Update_GotoViewMode( _deltaTime );

			//--------------------------------------------------
			EGMgr.Update( _deltaTime );
			HGMgr.Update( _deltaTime );

			//--------------------------------------------------
			SocialTutorialMgr.Update( _deltaTime );
			break;

		case eGameState.Editing:
			UpdateState_Editing();
			break;
		
		case eGameState.ViewMode:
			UpdateState_ViewMode( _deltaTime );
			break;
		}

		ManagerEventMgr.Update( _deltaTime );
		UnkownLetterEventMgr.Update();
		CheckkingDrateRelMgr.Update();
	}
	//------------------------------------------------
	private void UpdateState_Loading( float _deltaTime )
	{
		// Setup runs only while the flag is set by Start, so it happens once per Start.
		if( !m_Is_First_Initialize)
			return;
		
		m_Tick_For_Try_Login += _deltaTime;

		// Online, ticks start at 0, so at 60 frames per second about 60 frames pass before 1.0 is
		// reached. Offline, the tick starts at 1.0 and this fires at once.
		if( m_Tick_For_Try_Login >= m_Tick_For_Try_Login_Max )
		{
			// The flag is cleared before the setup runs, so a failed login is not retried from
			// here.
			m_Is_First_Initialize = false;
			m_Tick_For_Try_Login = 0f;


			//--------------------------------------------------
			//중요~ 로딩~
			UiMain.Show( eUI.UnderBt, true );
			UiMain.Show( eUI.UnderBt, false );

			UiMain.Show( eUI.Shop_Renewal, true );
			UiMain.Show( eUI.Shop_Renewal, false );


			UiMain.Show( eUI.RecipeBook_New, true );
			UiMain.Show( eUI.RecipeBook_New, false );

			//중요~ 행운의 찬스 팝업 로딩~
			UiMain.Show( eUI.Popup_BigChance, true );	
			UiMain.Show( eUI.Popup_BigChance, false );


			//--------------------------------------------------
			GotchaMgr.Initialize();
			C_ui_recipeNew p = (C_ui_recipeNew)UiMain.Get( eUI.RecipeBook_New );
			RecipeMgr.Initialize( p );
			//--------------------------------------------------
			UiMain.Show( eUI.Choice_Recipe, true );	UiMain.Show( eUI.Choice_Recipe, false );
			UiMain.Show( eUI.UserInfo0, true );		UiMain.Show( eUI.UserInfo0, false );
			UiMain.Show( eUI.MainBt0, true );		UiMain.Show( eUI.MainBt0, false );
			UiMain.Show( eUI.FriendList, true );	UiMain.Show( eUI.FriendList, false );

		
			SocialTutorialMgr.Initialize();


			//--------------------------------------------------
			if( Global.__IsOnlineMode == true )
			{
				// The Mibera-login branch skips the connect call and repeats the join steps that
				// TryLogin runs after a successful connect.
				if( MiberaLoginInfo.m_IsMiberaLogin == false )
				{
					TryLogin_true();
				}
				else
				{
					KeepAliveEventor.IsOn = true;
					Global.m_Sent_FriendList_AtFirstTime = true;

					System.Threading.Thread.Sleep(100);
					PK_CM_NATIVE_SERVER_USER_JOIN p2 = new PK_CM_NATIVE_SERVER_USER_JOIN();
					p2.UserID = Global.m_MyNickName;
					p2.Send();
					p2 = null;
				}
			}
			else
			{
				//Offline일 때 초기화를 시켜줌.
				RecipeMgr.Receive_Buy_Chef( 0, false );
				ManagerEventMgr.Clear();
				QuestMgr.Init();


				//초기값을 셋팅해준다.
				BG_EtcMgr.Load_Globe( 32000000 );
				BG_EtcMgr.Load_BGI( 32000001 );
				BG_EtcMgr.Load_BGM( 32000002, false );
				Global.m_MyNickName = "Offline_Nick";

				Global.m_MyInfo.SetCandy( 100 );
				Global.m_MyInfo.SetCoin( 1 );
				Global.m_MyInfo.SetPowderPoint( 10 );
				Global.m_MyInfo.SetPowderPoint_Max( 300 );

				//이전 접속 시간 초기화.
				long CurTime = 0;
				// A time of 0 is used both for the previous real time and for CoMgr.
				Global.Refresh_PrevRealTime( CurTime );
				Global.m_MyInfo.SetExp_Init( 10000 );



				//--------------------------------------------------
				BG_EtcMgr.Refresh_BGG_immediately( true, 1 );

				//-------------------
				CoMgr.initialize( 3, 30, CurTime );
				m_CamControl.m_ZoomIn_Speed = 1000f;

				//--------------------------------------------------
				int nXcnt_Product			= 1;
				int nYcnt_Product			= 1;
				int nXcnt_Coop				= 2;
				int nYcnt_Coop				= 2;
				int iSerial					= 0;
				Point _Index;
				// Integer division: nXcnt_Product / 2 is 1/2 = 0, so the base index is
				// CenterTileIndex() / 7.
				int _Index_for_Building = CDefine.CenterTileIndex() / 7 - nXcnt_Product / 2;
				_Index = TileMgr.FloorIndex_To_FloorCenterIndex( _Index_for_Building, _Index_for_Building );


				//-------------------
				//-- 생산 건물. 1타일
				for( int y = 0; y < nYcnt_Product; y++)
				{
					for( int x = 0; x < nXcnt_Product; x++)
					{
						_Index = TileMgr.FloorIndex_To_FloorCenterIndex( (_Index_for_Building + x), (_Index_for_Building + y) );

						//------------------------
						BuildingMgr.Add( 30000000, ref _Index, 0, iSerial++, 3 );
						//------------------------
					}
				}



				//-------------------
				//-- 공동 생산 건물.
				for( int y = 0; y < nYcnt_Coop; y++)
				{
					for( int x = 0; x < nXcnt_Coop; x++)
					{
						_Index = TileMgr.FloorIndex_To_FloorCenterIndex( _Index_for_Building, _Index_for_Building );


						BuildingData pBD;
						if( m_GameInfo.MakeTable == true )
						{
							int iBuildingCode = 40000003;

							_Index.x += x * 5;
							_Index.y += y * 8;

							pBD = BuildingMgr.Add( 30000001, ref _Index, 0, iSerial++, 3 );
							pBD.Set_Info( 0, 0, eBS_ByServer._0_Normal );

							// With MakeTable, row y=1 is set to producing, ending at server time
							// plus elapsed ticks plus the recipe's Harvest_Time. Column 0 gets a
							// Request coop state with a balloon; column 1 gets Accept.
							if( y == 1 )
							{
								iBuildingCode = 40000000;
								D_cook_attribute._Data cookData = csvLoader.m_cook_attribute.GetData( iBuildingCode );
								long EndTime = Global.GetServerTime() + (long)Global.GetElpasedTick() + cookData.Harvest_Time;
								pBD.Set_Info( iBuildingCode, EndTime, eBS_ByServer._2_Producing );

								if( x == 0 )
								{
									pBD.Set_CoopState( eCoopState.Request );
									pBD.Set_FriendInfo( 1, string.Empty, 0 );
									pBD.Create_MepaEffect();
									pBD.Show_BalloonUI( eBUI_Type.Who_Req_Mepa, true );
								}
								else
								{
									pBD.Set_CoopState( eCoopState.Accept );
									pBD.Set_FriendInfo( 1, string.Empty, 0 );
									pBD.Create_MepaEffect();
								}
							}

						}
						else
						{
							_Index.x += x * 5;
							_Index.y += y * 7;

							pBD = BuildingMgr.Add( 30000006, ref _Index, 0, iSerial++, 3 );
							long CurServerTime = Global.GetServerTime() + (long)Global.GetElpasedTick();

							// TestState is fixed to Producing, so only that case runs. In row 1,
							// friend IDs are 10+x with nicknames "NICK_0" and "NICK_1". Column 1
							// is Accept at scale step 1; column 0 is Request at scale step 5 with
							// a balloon.
							BuildingType.eState TestState = BuildingType.eState.Producing;
							switch( TestState )
							{
							case BuildingType.eState.Normal:
								pBD.Set_Info( 0, 0, eBS_ByServer._0_Normal );
								break;

							case BuildingType.eState.Building:
								pBD.Set_Info( 0, CurServerTime + pBD.m_pItemData.Building_Time + pBD.m_pItemData.Harvest_Time, eBS_ByServer._0_Normal );
								break;

							case BuildingType.eState.Producing:
								pBD.Set_Info( 0, CurServerTime + pBD.m_pItemData.Harvest_Time, eBS_ByServer._2_Producing );
								if( y == 1 )
								{
									pBD.Set_FriendInfo( 10 + x, "NICK_" + x, 10 + x );
									if( x == 1 )
									{
										pBD.Set_CoopState( eCoopState.Accept );
										pBD.SetScaleStep( 1 );
									}
									else
									{
										pBD.Set_CoopState( eCoopState.Request );
										pBD.Show_BalloonUI( eBUI_Type.Req_Coop, true );
										pBD.SetScaleStep( 5 );
									}
								}
								break;

							case BuildingType.eState.ProducingEnd:
								pBD.Set_Info( 0, 0, eBS_ByServer._2_Producing );
								break;

							case BuildingType.eState.Decay:
								break;
							}
						}
					}
				}



				// The remaining fixed buildings are placed at set offsets from nearby floor
				// centers; each uses the next serial.
				_Index = TileMgr.FloorIndex_To_FloorCenterIndex( _Index_for_Building, _Index_for_Building );

				_Index.x	+= 13;
				BuildingMgr.Add( 30000094, ref _Index, 0, iSerial++, 3 );

				_Index = TileMgr.FloorIndex_To_FloorCenterIndex( (_Index_for_Building+1), (_Index_for_Building+1) );
				_Index.x	+= 7;
				_Index.y	+= 7;
				BuildingMgr.Add( 30000009, ref _Index, 0, iSerial++, 3 );


				_Index = TileMgr.FloorIndex_To_FloorCenterIndex( (_Index_for_Building+1), (_Index_for_Building-1) );
				BuildingMgr.Add( 30000100, ref _Index, 0, iSerial++, 3 );


				_Index = TileMgr.FloorIndex_To_FloorCenterIndex( _Index_for_Building, _Index_for_Building );
				_Index.x	+= 20;
				BuildingMgr.Add( 30000005, ref _Index, 0, iSerial++, 3 );


				_Index = TileMgr.FloorIndex_To_FloorCenterIndex( (_Index_for_Building+1), (_Index_for_Building+1) );
				_Index.y	+= 8;
				BuildingMgr.Add( 30000066, ref _Index, 0, iSerial++, 3 );
				_Index = TileMgr.FloorIndex_To_FloorCenterIndex( (_Index_for_Building+1), (_Index_for_Building+1) );
				_Index.x	-= 5;
				_Index.y	+= 8;
				BuildingMgr.Add( 30000066, ref _Index, 0, iSerial++, 3 );

				_Index = TileMgr.FloorIndex_To_FloorCenterIndex( (_Index_for_Building+1), (_Index_for_Building+1) );
				_Index.x	-= 10;
				_Index.y	+= 8;
				BuildingMgr.Add( 30000072, ref _Index, 0, iSerial++, 3 );


				//------------------------
				GameStateMgr.SetState( eGameState.Opening );
			}
		}
	}
	//------------------------------------------------
	void UpdateState_Playing( float _deltaTime )
	{
		//--------------------------------------------------
		if (Input.GetMouseButtonDown(0))
		{
			m_InputControl.Playing_MouseDown_L();
		}
		else if (Input.GetMouseButton(0))
		{
			m_InputControl.Playing_Mouse_L(_deltaTime);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			m_InputControl.Playing_MouseUp_L();
		}
		
		
		// Guests update only while Playing.
		GuestMgr.Update();
	}
	//------------------------------------------------
	void UpdateState_ViewMode( float _DeltaTime )
	{
		// View mode reacts only to the button release and keeps rotating the background.
		if( Input.GetMouseButtonUp(0) )
		{
			m_InputControl.Playing_MouseUp_L();
		}


		BG_EtcMgr.Rotate_BGG( _DeltaTime );
	}
	//------------------------------------------------
	void UpdateState_Editing()
	{
		//--------------------------------------------------
		if (Input.GetMouseButtonDown(0))
		{
			m_InputControl.Editing_MouseDown_L();
		}
		else if (Input.GetMouseButton(0))
		{
			m_InputControl.Editing_Mouse_L();
		}
		else if (Input.GetMouseButtonUp(0))
		{
			m_InputControl.Editing_MouseUp_L();
		}
	}
	//------------------------------------------------
	private void __DebugTest()
	{
		// Test hooks run only while logging is on.
		if( Util.IsLoging == false )
		{
			return;
		}

		if( m_GameInfo.__Test_Miremex == true )
		{
			__TestClass_miremex.Testing();
		}

		if( m_GameInfo.__Test_Midavik == true)
		{
			__TestClass_midavik.Testing();
		}
	}
	//------------------------------------------------------------------------
	public void Create_Building_From( int _productCode, eEnterType _EnterFrom, byte _ScaleStep )
	{
		// Switches to Editing, hides the normal windows and opens the edit menu with only the
		// rotate button visible. A preview building is then created at the tile under the screen
		// center.
		GameStateMgr.SetState( eGameState.Editing );

		UiMain.Show( eUI.FriendList, false );
		UiMain.Show( eUI.UnderBt, false );
		UiMain.Show( eUI.Inven_UI, false );

		UiMain.Show_DefaultUI( true );
		UiMain.Show( eUI.MainBt0, false );
		
		C_ui_mainBt0 p = (C_ui_mainBt0)UiMain.Get( eUI.MainBt0 );
		p.Show_Buttons( false );
		p.Show_Button_Rotate( true );

		UiMain.Show( eUI.Edit_Mode, true );
		UiMain.Refresh( eUI.Edit_Mode );

		//-- 만들 건물 미리 보기를 준비한다. 
		Point CenterIndex; Vector3 CenterPos;
		TileMgr.GetCenterIndex_byScreen( out CenterIndex, out CenterPos );
		BuildingMgr.Clear_History();
		BuildingMgr.Cancel_Preview();

		BuildingMgr.m_IsEmptyOnSelectedFloor = true;
		BuildingMgr.Add_Preview( _productCode, ref CenterIndex, 0, _EnterFrom, _ScaleStep );
		BuildingData pBD = BuildingMgr.m_Preview;

		//-- 찾아낸 "빈 곳"으로 미리 보기 건물을 이동시킨다. 
		if( CenterIndex.x == -1 || CenterIndex.y == -1 )
		{
			pBD.SetPos( ref CenterPos );
		}
		else
		{
			//-- 건물배치--여기
			Point Index;
			TileMgr.GetEmptyIndex( pBD, out Index, eDir.Right );
			pBD.SetIndex( ref Index );
			BuildingMgr.Refresh_Preview();
		}
		C_ui_edit pMenu = (C_ui_edit)UiMain.Get( eUI.Edit_Mode );
		// The rotate control follows the item's IsRotate.
		pMenu.Enable_Rotate( pBD.m_pItemData.IsRotate );
		pMenu.Refresh_Animation();
		
		// Camera scrolling is disabled while the preview is being placed.
		Global.Set_EnableCamScroll( false );

		TutorialMgr.NextTutorialStep();
	}
	//------------------------------------------------------------------------
	public void Reserve_Load_Coop_State( float _Time )
	{
		// Cancelling first keeps one pending call, so repeated reservations restart the delay
		// rather than stacking.
		Cancel_Load_Coop_State();

		// Invoke targets the method by name, so renaming Send_Load_Coop_State stops this timer
		// from firing.
		base.Invoke( "Send_Load_Coop_State", _Time ); 
	}
	//------------------------------------------------
	public void Cancel_Load_Coop_State()
	{
		base.CancelInvoke( "Send_Load_Coop_State" ); 
	}
	//------------------------------------------------
	public void Send_Load_Coop_State()
	{
		PK_CM_LOAD_COOPSTATE p = new PK_CM_LOAD_COOPSTATE();
		p.Send( 1 );
		p = null;


		// The finish packet is sent only when viewing the player's own house.
		if( Global.Get_IsMyHouse() == true )
		{
			PK_CM_LOAD_FINISH_COOP pp = new PK_CM_LOAD_FINISH_COOP();
			pp.Send( 1 );
			pp = null;
		}
	}
	//----------------------------
	//-- Common~ 
	//----------------------------
	public void OnLogOut( bool _IsOk )
	{
		// Saves, runs the full quit cleanup, then loads the login scene; the callback argument is
		// not checked.
		SaveMgr.Save();
		OnApplicationQuit();
		
		Application.LoadLevelAsync( "MiberaLogin" );
	}
	//----------------------------
	//-- Test
	//----------------------------
	public void __Test_KeepAlive()
	{
		// Ping type 0, sent every 30 seconds by the timer started in Start.
		PK_CM_TEST_PING p = new PK_CM_TEST_PING();
		p.byPingType = 0;
		p.Send();
		p = null;
	}
	//----------------------------
	//-- Kakao
	//----------------------------
	public void Send_PK_CM_LOAD_CHECK_SLEEP_USER( )
	{
		UiMain.Show_Loading( true );

		Util.Log("***** Send_PK_CM_LOAD_CHECK_SLEEP_USER");

		// The send counter is reset and both timers restarted. Send_RepeatingPaket runs every 0.2
		// seconds starting at once, and Checking runs every 0.5 seconds after a 1-second delay.
		Global.m_SleepSendCount = 0;
		base.CancelInvoke( "Send_RepeatingPaket" );
		base.CancelInvoke( "Checking" );
		// 타이머와 메시지를 보내는 Invoke의 패킷수를 줄이기 위해
		base.InvokeRepeating( "Send_RepeatingPaket", 0f, 0.2f );
		base.InvokeRepeating( "Checking", 1f, 0.5f );
	}
	//----------------------------
	public void Checking()
	{
		Util.Log("***** Checking");
		Util.Log("***** m_SleepIsLoad : " + Global.m_SleepIsLoad);
		Util.Log("***** m_KakaoRestUser.Count : " + Global.m_KakaoRestUser.Count);

		// Checking stops itself once loading is flagged, and fills the list only if page 0 is
		// current. Without that flag, it stops once at least 8 users are collected, enough for one
		// page.
		if( Global.m_SleepIsLoad == true )
		{ 
			base.CancelInvoke( "Checking" );
			if( Global.m_SleepPage == 0 )
			{
				Send_Settting();
			}
		}
		else if( Global.m_KakaoRestUser.Count >= 8 )
		{
			base.CancelInvoke( "Checking" );
			Send_Settting();
		}
	}
	//----------------------------
	public void Send_Settting()
	{
		int Add = 0;

		Util.Log("***** Send_Settting");

		// Pages hold 8 entries: page 2 covers indices 16 to 23. Indices at or past Count are
		// skipped, so a short last page adds fewer rows.
		for( int i = Global.m_SleepPage * 8; i < (Global.m_SleepPage * 8) + 8; i++ )
		{
			if( i < Global.m_KakaoRestUser.Count )
			{
				C_ui_social p = (C_ui_social)UiMain.Get( eUI.SocialWindow );
				if( p != null )
				{
					p.Add_Kakao_Friend( Global.m_KakaoRestUser[i].m_Key, Global.m_KakaoRestUser[i].m_Nickname, Global.m_KakaoRestUser[i].m_IsInviteUser, Global.m_KakaoRestUser[i].m_Picture );
					Add++;
				}
			}
		}

		// The loading overlay is hidden even when the social window was not found.
		UiMain.Show_Loading( false );
	}
	//----------------------------

	void OnGUI(){
		// Debug buttons are drawn only while logging is on.
		if( Util.IsLoging == false )
		{
			return;
		}

		
		// The first button goes through AutoButton_First, and the rest through AutoButton.
		Util.AutoButton_First("-");
		Util.AutoButton("-");
		Util.AutoButton("-");
		Util.AutoButton("-");
		Util.AutoButton("-");

		

		if( Util.AutoButton( "Post_Lv" ) == true )
		{
			UiMain.Show(eUI.LevelUp, true);
			
			C_ui_lvUpPopup ui_LvUp = (C_ui_lvUpPopup)UiMain.Get( eUI.LevelUp );
			ui_LvUp.Open(10, 2, 3);

			Global.m_Last_Connected_Account = eLCA.facebook;

			UiMain.Open_Post_Image(eTypeOfPost.Level_Up, 10, true);
		}




		if( Util.AutoButton( "Post_Rose" ) == true )
		{
			MsgMgr.AddRewardRose( eMsgType.RewardRosPopup, 3, 100 );
			Global.m_Last_Connected_Account = eLCA.facebook;
			UiMain.Open_Post_Image( eTypeOfPost.RoseRanking_Top100, 3, false );
		}

		// Screenshot sequence: the UI camera is disabled and all UI hidden, the screenshot is
		// taken after 1 second, and the UI is restored and the post image opened after another
		// second.
		if( Util.AutoButton( "Post_Shot" ) == true )
		{
			Global.GetUICamera().enabled = false;
			UiMain.HideAll();
			Global.m_Last_Connected_Account = eLCA.facebook;
			Invoke( "ScreenShot_RightNow", 1f );
		}

		if( Util.AutoButton( "Req_to_Friend" ) == true )
		{
			string SendFacebook = csvLoader.m_string_common.GetName( 70000797 );
			PhonePlugin.FB_RequestGame( SendFacebook );
		}
		
		// Unlike TryLogin, these join steps run without checking the connect result.
		if( Util.AutoButton( "ReConnect" ) == true )
		{
			bool IsSuccessConnect = false;
			IsSuccessConnect = NetMgr.Connect_ReTry( Global.GameServerIp, Global.GameServerPort, eSortOfServer.Game );

			KeepAliveEventor.IsOn = true;
			Global.m_Sent_FriendList_AtFirstTime = true;

			System.Threading.Thread.Sleep(100);
			PK_CM_NATIVE_SERVER_USER_JOIN p = new PK_CM_NATIVE_SERVER_USER_JOIN();
			p.UserID = Global.m_MyNickName;
			p.Send();
			p = null;
		}


		if( Util.AutoButton( "Banner" ) == true )
		{
			PhonePlugin.showNewsBanner( true, CDefine.Get_BannerNum( eGV_Banner.OnCameraOpeningEnd ) );
		}


		if( Util.AutoButton( "Option" ) == true )
		{
			UiMain.OpenSocial( eTaps.Option, Global.m_MyUserIndex.m_UKey );
		}
	}


	void ScreenShot_RightNow()
	{
		// Chained by Invoke from the Post_Shot button; ReturnUI follows 1 second later.
		PhonePlugin.CaptureScreenshot();
		Invoke( "ReturnUI", 1f );

	}

	void ReturnUI()
	{
		// Turns the UI camera back on, then shows a tip and the screenshot post image.
		Global.GetUICamera().enabled = true;
		
		string TipText = csvLoader.m_string_common.GetName( 73000057 );
		UiMain.Show_PopUp_Sliding( TipText );
		Global.m_Last_Connected_Account = eLCA.facebook;


		UiMain.Open_Post_Image( eTypeOfPost.ScreenShot, 0, false );
		UiMain.Show_DefaultUI( true );

	}
}
