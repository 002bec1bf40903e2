/*
 * Holds one placed building's local state machine (building, producing, loading, waiting for the
 * server, normal) and drives its progress gauge, speech balloons, guide marker, animations and the
 * button actions offered when it is clicked. Each frame, Update repositions the UI, derives the
 * remaining time from the harvest end time and a running tick, and dispatches by state to the
 * own-house or friend-house handler. State changes go through SetState, which applies UI changes
 * for the current house type and then picks animations from the previous state. Animations run
 * through a one-entry reservation queue: a clip plays, and its follow-up starts once Update_Ani
 * sees the clip stop. Purchase, sell, upgrade and inventory buttons either change state locally
 * when offline or send packets when online.
 */
using UnityEngine;
using System.Collections.Generic;

// 건물에 관련된 상태들.
// 상태에 따른 처리...
public class BuildingType
{

	/// <summary>
	/// Copied once from the global log switch in the constructor; __Log and __LogError print only
	/// when it is set.
	/// </summary>
	protected bool m_IsLog = false;

	/// <summary>
	/// While set, Update still dispatches state handlers but stops advancing m_Tick, so the
	/// remaining time stays frozen.
	/// </summary>
	public bool m_IsPause = false;
	public bool GuideShowFlag = false;

	public bool m_Action_By_Candy = false;

	public bool m_Reserved_Input_Inven = false;

	/// <summary>
	/// Loading_For_Send_Packet and Waiting_For_Receive_Packet are handled only by Update_Mine, so a
	/// building in a friend's house never advances through them.
	/// </summary>
	public enum eState
	{
		Building,		// 건설중,
		BuildingEnd,	// 완공 -> 준비.
		Producing,		// 생산중,
		ProducingEnd,	// 생산 완료, 대기중.
		Loading_For_Send_Packet,	// 요리완료상태로 어디까지 갈건지 로딩 중(네트웍 상태에서만)

		Waiting_For_Receive_Packet,	// 새로운 상태를 서버로부터 받아 올 때까지 기다림.(네트워크 상태에서만)

		Normal,
		Decay,		// 망가짐
	};
	public eState m_State = new eState();
	/// <summary>
	/// Target state passed to Reserve_State; it is read while loading to choose the gauge label.
	/// </summary>
	protected eState m_State_After_Loading = new eState();

	public byte m_Chef_ID = 0;	// 0 : 설정하지 않음.

	public int m_Cook_ID = 0;
	public byte m_Cook_Index = 0;		// to check control ( Lobby <-> Kitchen = 꼬시기. )
	public byte m_Cook_Grade = (byte)eCookGrade.Grade_Common;

	public RecipeData m_Reserved_RecipeData = null;
	public byte m_Reserved_Recipe_Index = 0;   // 예약 받은 index

	/// <summary>
	/// Single timer shared by the loading and waiting states; it is reset on entry to either state
	/// and again each time it reaches m_WaitingTime_Max.
	/// </summary>
	protected float m_WaitingTime = 0f;
	protected float m_WaitingTime_Max = 3.0f;

	protected GameObject m_GO_Ani = null;
	public enum eAniState
	{
		Building = 0,
		Building_End,
		Building_Click,
		Building_Select,
		Producing,
		Producing_End,
		Producing_Click,
		Producing_Select,
		Max,
	};

	/// <summary>
	/// Starts at Max so the first PlayAni call is never skipped as a repeat.
	/// </summary>
	private eAniState m_PrevAni = eAniState.Max;

	/// <summary>
	/// Divisor for the fast-finish cost in Get_Fast_Producing_Cost.
	/// </summary>
	private int m_BasicSec = 1200;

	//============================================================
	// 출력되는 UI
	//============================================================
	// 현재 Tick
	public float m_Tick = 0;
	/// <summary>
	/// m_Harvest_End_Time is the received harvest time minus the server time at the last
	/// Refresh_Time; m_remainTime is this value minus m_Tick.
	/// </summary>
	public long m_Harvest_End_Time = 0;
	public long m_Received_Harvest_Time = 0;

	public GuideUI m_GuideUI = null;
	/// <summary>
	/// Indexed by eBUI_Type; slots stay null until Show_BalloonUI first shows that type.
	/// </summary>
	protected BalloonUI[] m_Balloon_UI = null;
	private UISlider m_GaugeUI = null;
	private UISprite m_GaugeActive = null;
	private UILabel m_GaugeLabel = null;
	private Vector3 m_GaugeUi_Pos = new Vector3();
	private Transform m_GaugeUI_Trans = null;
	/// <summary>
	/// Depth captured when the gauge is created; Update_GaugeUI restores it after each projection,
	/// because the camera conversion overwrites z.
	/// </summary>
	private float m_GaugeUI_z = 0f;
	
	public D_limited_i_attribute._Data	m_pLimited = null;

	public float m_GaugeValue = 0f;
	public float m_remainTime = 0f;

	public string m_Name = string.Empty;
	public string m_CookName = string.Empty;

	/// <summary>
	/// Position handed to every balloon and guide Show call and returned by Get_BalloonPos.
	/// </summary>
	protected Vector3 m_CurrentPos_Ui = new Vector3();

	public BuildingData m_BuildingData = null;

	protected Camera m_UiCam = null;
	protected Camera m_MainCam = null;

	protected Transform m_OriginTrans = null;

	protected int m_ItemCode = 0;

	/// <summary>
	/// Sets the initial state to Normal with zeroed times, caches both cameras and the item code,
	/// allocates one balloon slot per eBUI_Type, and locates the animated model. The gauge itself
	/// is not created here; Show_GaugeUI creates it on first use.
	/// </summary>
	public BuildingType( BuildingData _Parent , bool _NotBasicItem )
	{
		m_Action_By_Candy = false;

		m_IsLog = Global.m_GameInfo._Log_BuildingType;

		m_OriginTrans = _Parent.m_Trans;

		m_State							= eState.Normal;
		m_State_After_Loading			= eState.Normal;
		
		m_Tick							= 0f;
		m_Harvest_End_Time				= 0;
		m_Received_Harvest_Time			= 0;

		m_UiCam = Global.GetUICamera();
		m_MainCam = Global.GetMainCamera();
		m_BuildingData = _Parent;

		m_ItemCode = m_BuildingData.GetItemCode();

		// Bonus boxes get a fixed name and no limit row, so level-gated actions that test
		// m_pLimited for null treat them as not editable.
		if( _NotBasicItem )
		{
			m_Name = "BonusBox";
			m_pLimited = null;

		}
		else
		{
			m_Name = csvLoader.m_string_item.GetData( m_ItemCode ).Name;
			eDbType _DbType = m_BuildingData.GetDbType();
			m_pLimited = csvLoader.m_limited_i_attribute.GetData( (int)_DbType );
		}

		m_GaugeUI = null;

		m_Balloon_UI = new BalloonUI[ (int)eBUI_Type.Max ];
		m_GuideUI = new GuideUI();

		// Searches the building's direct children for the first one named "size" and takes its
		// first child as the animated object; the loop stops at that child even if it has no
		// children, leaving m_GO_Ani null and every animation call a no-op.
		GameObject _GO = _Parent.m_GO_Building;
		int _Count = _GO.transform.childCount;
		if( _Count > 0 )
		{
			for( byte i = 0; i < _Count ; ++i )
			{
				Transform trans = _GO.transform.GetChild( i );

				if( trans != null && trans.name == "size" )
				{
					if( trans.transform.childCount > 0 )
					{
						Transform _Trans_Ani = trans.GetChild( 0 );
						if( _Trans_Ani != null && _Trans_Ani.gameObject != null )
						{
							m_GO_Ani = _Trans_Ani.gameObject;
						}
					}
					break;
				}
			}

		}

		m_WaitingTime_Max = 3.0f;

	}


	protected int m_Current_Level()
	{
		return Global.m_MyInfo.GetLevel();
	}

	/// <summary>
	/// Skips balloon slots that were never created, but always applies the depth to the guide UI.
	/// </summary>
	public void Set_BalloonUI_Z( float _f )
	{
		for( int i = 0; i < (int)eBUI_Type.Max ; ++i )
		{
			if( m_Balloon_UI[ i ] == null )
				continue;
			m_Balloon_UI[ i ].Set_Z( _f );
		}

		m_GuideUI.Set_Z( _f );
	}

	/// <summary>
	/// Delegates to the own-house or friend-house virtual check; for model and tutorial-model
	/// houses the result stays false.
	/// </summary>
	public bool IsPopUp_BalloonUI( eBUI_Type _Type )
	{
		bool _IsPopUp = false;

		switch( Global.m_HouseType )
		{
		case eHouseType.My:
			_IsPopUp = IsPopUp_BalloonUI_Mine( _Type );
			break;
		case eHouseType.Other:
			_IsPopUp = IsPopUp_BalloonUI_Friend( _Type );
			break;
		case eHouseType.Model:
		break;

		case eHouseType.Social_Tutorial_Model:
		break;
		}
		
		return _IsPopUp;
	}

	protected virtual bool IsPopUp_BalloonUI_Friend( eBUI_Type _Type )
	{
		return false;
	}

	protected virtual bool IsPopUp_BalloonUI_Mine( eBUI_Type _Type )
	{
		return false;
	}

	/// <summary>
	/// Producing obeys the gauge visibility flag, while loading and building obey the balloon flag,
	/// matching the checks in Show_GaugeUI; either returns true only in the player's own house. The
	/// user display setting tested last overrides everything to false.
	/// </summary>
	public virtual bool IsPopUp_GaugeUI()
	{
		bool _IsPopUp = false;

		if( m_State == eState.Producing )
		{
			if( Global.Is_Show_GaugeUI == 0 )
			{
					_IsPopUp = false;	
			}
				
			else
				_IsPopUp = Global.Get_IsMyHouse();			
		}
		else if( m_State == eState.Loading_For_Send_Packet || m_State == eState.Building )
		{
			if( Global.Is_Show_BalloonUI == 0 )
			{
					_IsPopUp = false;	
			}
				
			else
				_IsPopUp = Global.Get_IsMyHouse();	
		}


		else
		{
			_IsPopUp = false;
		}		
		
		if( Global.Get_BalloonUI_Dp_by_User() == false )
		{
			_IsPopUp = false;
		}
				

		return _IsPopUp;
	}

	/// <summary>
	/// Does nothing until Show_GaugeUI has created the gauge.
	/// </summary>
	protected void Update_GaugeUI()
	{
		if( m_GaugeUI == null )	return;

		// The gauge sits slightly above the building origin while loading or building and slightly
		// below it in every other state.
		m_GaugeUi_Pos = m_OriginTrans.position;
		
		if( m_State == eState.Loading_For_Send_Packet || m_State == eState.Building )
		{
			m_GaugeUi_Pos.y += 0.1f;
		}
		else
		{
			m_GaugeUi_Pos.y -= 0.1f;
		}

		// Converts the building's world position to main-camera viewport coordinates and then to a
		// UI-camera world point, so the gauge tracks the building on screen.
		m_GaugeUi_Pos = Global.GetUICamera().ViewportToWorldPoint( Global.GetMainCamera().WorldToViewportPoint( m_GaugeUi_Pos ) );
		m_GaugeUi_Pos.z = m_GaugeUI_z;

		m_GaugeUI_Trans.position = m_GaugeUi_Pos;
	}

	/// <summary>
	/// Last applied gauge step, in units of 1/50; -1 ensures the first value is applied.
	/// </summary>
	int prevValue = -1;

	/// <summary>
	/// Clamps values above 1 to 1 and updates the slider only when the value lands in a new
	/// fiftieth. For example, 0.41 and 0.415 both give step 20, so the second call changes nothing;
	/// 0.42 gives step 21 and is applied.
	/// </summary>
	protected void  Set_GaugeUI_Value( float _Value )
	{

		if(m_GaugeUI == null)
			return;

		if(_Value > 1f )
		{
			_Value = 1f;
		}
		
		int _NowValue = ( int)(_Value * 50f);
		
		if(_NowValue == prevValue)
		{
			return;
		}
		

		m_GaugeUI.sliderValue = _Value;
		m_GaugeValue = _Value;

		prevValue = _NowValue;
		
	}

	private void Update_BalloonUI( eBUI_Type _Type )
	{
		int _Index = (int)_Type;

		if( m_Balloon_UI[ _Index ] == null )
			return;

		m_Balloon_UI[ _Index ].Update( m_OriginTrans.position );
	}
	
	public virtual void Update_UIPos()
	{
	}
	
	public void Hide_Balloon_UI_All()
	{	
		for( int i = 0; i < (int)eBUI_Type.Max ; ++i )
		{
			if( m_Balloon_UI[ i ] == null )
				continue;

			m_Balloon_UI[ i ].Show( false, m_CurrentPos_Ui );
		}
	}

	public bool IsShowing_BalloonUI( eBUI_Type _Type )
	{
		if( m_Balloon_UI[ (int)_Type ] == null )
			return false;

		return m_Balloon_UI[ (int)_Type ].m_IsShowing;
	}

	/// <summary>
	/// Hiding hides the guide UI and only this type's balloon and never creates anything; showing
	/// refreshes the guide UI from GuideShowFlag first, then may create, gate and display the
	/// balloon.
	/// </summary>
	public void Show_BalloonUI( eBUI_Type _Type , bool _IsShow )
	{
		int _Index = (int)_Type;

		// 안내트리거... >.<a
		if( _IsShow == false )
		{
			if( m_GuideUI != null )
			{
				m_GuideUI.Show( false , m_CurrentPos_Ui );
			}
		}
		else
		{	if( m_GuideUI != null )
			
				if( this.GuideShowFlag )
				{
					m_GuideUI.Show( true , m_CurrentPos_Ui );
				}
				else
				{
					m_GuideUI.Show( false , m_CurrentPos_Ui );
				}
			
		}			
		
		// 닫기.
		if( _IsShow == false )
		{
			// Hiding stops here, so a balloon slot that was never shown stays null.
			if( m_Balloon_UI[ _Index ] != null )
			{
				m_Balloon_UI[ _Index ].Show( false, m_CurrentPos_Ui );
			}
			return;
		}

		// KEY UI
		if( UiMain.IsOpen_Choice_Recipe() == true &&
		    _Type != eBUI_Type.Empty_Table )
		{
			return;
		}

		// 생성
		if( m_Balloon_UI[ _Index ] == null )
		{
			// The balloon is created before the display checks below, so the slot is filled even
			// when those checks then keep it hidden; the manager flag asks for balloon order to be
			// recomputed.
			m_Balloon_UI[ _Index ] = new BalloonUI();
			m_Balloon_UI[ _Index ].Create( _Type , m_BuildingData );

			BuildingMgr.m_IsNeedSortingBalloonUI = true;

		}

		// Later checks in order: user display setting, global balloon flag, edit mode, then the
		// balloon's own layer.
		BalloonUI _BalloonUI  = m_Balloon_UI[ _Index ];	

		// 상태에 따라
		if( Global.Get_BalloonUI_Dp_by_User() == false )
		{
			return;
		}

		if( Global.Is_Show_BalloonUI == 0 )
		{
			return;
		}
		
		if( GameStateMgr.State == eGameState.Editing )
		{
			return;
		}

		if( _BalloonUI.m_GO.layer == 8 )	// 8번은 안그림. 
		{
			return;
		}

		// Uses the house owner's user key from the building's friend info.
		_BalloonUI.Set_Image( m_BuildingData.m_FriendInfo.UserKey );

		// 출력
		_BalloonUI.Show( true, m_CurrentPos_Ui );
	}

	/// <summary>
	/// The gauge is created lazily, only when asked to show, and starts on the non-rendering layer.
	/// When showing, it is moved to the UI layer only if every gate passes; an early return leaves
	/// its layer unchanged.
	/// </summary>
	public void Show_GaugeUI( bool _IsShow )
	{
		// 생성
		if( m_GaugeUI == null )
		{
			if( _IsShow )
			{
				Transform _parent = Global.Get_BalloonUI_Parent( false );

				GameObject _go = ObjLoader.Create( "UI_data/0_prefab/2_icon/", "ui_icon_prog",_parent );
				m_GaugeUI = _go.GetComponent<UISlider>();
				m_GaugeActive = Util.FindChild( _go, "ui_icon_img_avtive").GetComponent<UISprite>();
				m_GaugeLabel = Util.FindChild( _go, "ui_icon_txt_text").GetComponent<UILabel>();

				m_GaugeUI_Trans = m_GaugeUI.transform;

				// z is read once from the freshly created object and reused by Update_GaugeUI.
				m_GaugeUI_z = m_GaugeUI_Trans.position.z;

				ObjLoader.SetLayer_Not_Render( m_GaugeUI.gameObject );
			}
			else
			{
				return;
			}
		}

		// 출력
		if( _IsShow )
		{
			if( Global.Get_BalloonUI_Dp_by_User() == false )
			{
				return;
			}

			if( GameStateMgr.State == eGameState.Editing )
			{
				return;
			}

			// 설정
			if( m_State == eState.Loading_For_Send_Packet || 
			    m_State == eState.Building )
			{
			
				if( Global.Is_Show_BalloonUI == 0 )
					{
						return;
					}
			}
			else
			{
				
				if( Global.Is_Show_GaugeUI == 0 )
				{
					return;	
				}
					
			
			}

			
			if( m_GaugeUI.gameObject.layer == 8 )
			{
				return;
			}

			// 위치 조정.
			Update_UIPos();

			Update_GaugeUI();

			// Every successful show resets the bar before the state handler fills it.
			Set_GaugeUI_Value( 0.0f );

			// The label is a common-string index. Building has its own index; loading picks by
			// whether the building is the Mepa type and whether the reserved target is Producing;
			// every other state picks only by type.
			int _Index = 0;
			if( m_State == eState.Building )
			{
				m_GaugeActive.Set( "common_prog_active1" );
				_Index = 70000246;
			}
			else if( m_State == eState.Loading_For_Send_Packet )
			{
				m_GaugeActive.Set( "common_prog_active0" );
				if( m_BuildingData.GetDbType() == eDbType.Mepa )					
				{
					if( m_State_After_Loading == eState.Producing )
					{
						_Index = 70000491;
					}
					else
					{
						_Index = 70000317;
					}
				}
				else
				{
					if( m_State_After_Loading == eState.Producing )
					{
						_Index = 70000492;
					}
					else
					{
						_Index = 70000247;
					}
				}
			}
			else
			{
				m_GaugeActive.Set( "common_prog_active0" );
				if( m_BuildingData.GetDbType() == eDbType.Mepa )					
					_Index = 70000316;
				else
					_Index = 70000248;
			}

			m_GaugeLabel.text = csvLoader.m_string_common.GetName( _Index );

			ObjLoader.SetLayer_UI( m_GaugeUI.gameObject );
		}
		else
		{
			ObjLoader.SetLayer_Not_Render( m_GaugeUI.gameObject );
		}

	}

	// 일반 상태에서 Update 들어오면,
	public virtual void UpdateState_Normal( float _DeltaTime )
	{

	}

	// 생산 중, Update 들어오면,
	public virtual void UpdateState_Producing( float _DeltaTime )
	{

	}

	// 생산 완료 하여, Update 들어오면,
	public virtual void UpdateState_ProducingEnd( float _DeltaTime )
	{


	}

	// 건설 중, Update 들어오면,
	public void UpdateState_Building()
	{
		// Progress is elapsed over total build time. For example, a Building_Time of 100 with 25
		// remaining gives 1 - 25/100 = 0.75.
		float _Value = 1f - m_remainTime / m_BuildingData.m_pItemData.Building_Time;
		Set_GaugeUI_Value( _Value );
		
		// In the own house, Update_Mine sees BuildingEnd on the next frame and moves straight to
		// Normal.
		if( m_remainTime <= 0f )
		{
			SetState( eState.BuildingEnd );
		}

	}

	public virtual void Action_After_Loading()
	{
	}

	public virtual void Action_After_Waiting()
	{
	}

	/// <summary>
	/// The gauge drains from 1 to 0 over m_WaitingTime_Max; at the limit, the timer resets and the
	/// subclass hook runs, with no state change made here.
	/// </summary>
	private void UpdateState_Waiting_For_Receive_Packet( float _DeltaTime )
	{
		m_WaitingTime += _DeltaTime;

		float _Value = 1.0f - m_WaitingTime / m_WaitingTime_Max;
		Set_GaugeUI_Value( _Value );

		if( m_WaitingTime >= m_WaitingTime_Max )
		{
			m_WaitingTime = 0;

			Action_After_Waiting();
		}
	}

	/// <summary>
	/// The gauge fills from 0 to 1 over m_WaitingTime_Max; with the 3-second maximum, 1.5 seconds
	/// gives 0.5.
	/// </summary>
	private void UpdateState_Loading_For_Send_Packet( float _DeltaTime )
	{
	
		m_WaitingTime += _DeltaTime;
	
		float _Value = m_WaitingTime / m_WaitingTime_Max;
		Set_GaugeUI_Value( _Value );
		
		if( m_WaitingTime >= m_WaitingTime_Max )
		{
			m_WaitingTime = 0;

			// The hook runs before the online check. Offline, or at the tutorial step tested
			// below, this method makes no state change.
			Action_After_Loading();

			if(Global.__IsOnlineMode && (!TutorialMgr.IsSameStep(eTutorialStep.eStep_2_4)))
			{
				// 서버에 상태 받기를 기다린다.
				SetState( eState.Waiting_For_Receive_Packet );
			}
		}

	}

	/// <summary>
	/// Chooses the animation from the new state and the one it left. Leaving Building for Normal or
	/// Producing plays the build-end clip first and queues the next clip behind it.
	/// </summary>
	protected virtual void SetAniState_ByCurrentState( eState _PrevState )
	{
		switch( m_State )
		{
		case eState.Normal:
			if( _PrevState == eState.Building )
				Reserve_Ani( eAniState.Building_End , eAniState.Producing_End );
			else
				SetAniState( eAniState.Producing_End );
			break;

		case eState.Building:							SetAniState( eAniState.Building ); break; 
		case eState.BuildingEnd:						Reserve_Ani( eAniState.Building_End , eAniState.Producing_End); break;
		case eState.Producing:
			{
				if( _PrevState == eState.Building || _PrevState == eState.BuildingEnd )
				{
					Reserve_Ani( eAniState.Building_End , eAniState.Producing );
				}
				else if( m_PrevAni != eAniState.Producing_Click && 
				   m_PrevAni != eAniState.Producing_Select )
				{
					// A click or select animation is not replaced by Producing, so click feedback
					// keeps playing while production continues.
					SetAniState( eAniState.Producing );
				}
			}			
			break; 
			
		case eState.ProducingEnd:						SetAniState( eAniState.Producing_End ); break;
		}
	}

	/// <summary>
	/// Stores the target and enters the loading state; the gauge label during loading depends on
	/// this target.
	/// </summary>
	public void Reserve_State( eState _State )
	{
		m_State_After_Loading = _State;

		SetState( eState.Loading_For_Send_Packet );
	}

	public void SetState( eState _e )
	{
		__Log( ", SetState  PrevState :" + m_State + ", Set -> " + _e );

		// Set Ani
		eState _PrevState = m_State;
		// Assigned before dispatch, because SetState_Mine switches on m_State rather than its
		// parameter, and the previous value is kept for choosing the animation.
		m_State = _e;

		if( Global.Get_IsMyHouse() )
			SetState_Mine( _e );
		else
			SetState_Friends( _e );

		// Runs after the state-specific UI work, so the animation reflects the state now stored.
		SetAniState_ByCurrentState( _PrevState );
	}

	protected virtual void SetState_Mine_ProducingEnd()
	{
	}

	protected virtual void SetState_Mine_Normal()
	{
		Show_GaugeUI( false );
		Hide_Balloon_UI_All();
	}

	protected virtual void SetState_Mine_Loading_For_Send_Packet()
	{
		m_WaitingTime = 0;
		Show_GaugeUI( true );
		Hide_Balloon_UI_All();
	}

	public virtual void GuideProcess()
	{
		
	}

	protected virtual void SetState_Friends( eState _e )
	{
	}

	/// <summary>
	/// Calls the guide hook first on every state change, then updates the gauge and balloons for
	/// the state just stored.
	/// </summary>
	private void SetState_Mine( eState _e )
	{
	
		GuideProcess();
		
		switch( m_State )
		{
		case eState.Building:	
			// Hiding and then showing again rebuilds the gauge label and sprite for the new state,
			// even if the gauge was already visible.
			Show_GaugeUI( false );
			Show_GaugeUI( true );
			break;
		
		case eState.BuildingEnd:
			{
				
				Show_GaugeUI( false );
			}
			break;
		
		case eState.Producing:	
			Show_GaugeUI( false );
			Show_GaugeUI( true );

			{
				// A cooperation that is requested or accepted keeps the requester balloon visible
				// during production; otherwise all balloons are hidden.
				eCoopState _CoopState = m_BuildingData.GetCoopState();
				if( _CoopState == eCoopState.Request ||
				    _CoopState == eCoopState.Accept )
				{
					Show_BalloonUI( eBUI_Type.Who_Req_Coop , true );
				}
				else
				{
					Hide_Balloon_UI_All();
				}

			}
			break;

		case eState.ProducingEnd:
			SetState_Mine_ProducingEnd();

			Global.PlayEffectSound( eSoundEffType.ProducingEnd );
			break;

		case eState.Normal:
			SetState_Mine_Normal();
			break;

		case eState.Decay:
			break;

		case eState.Loading_For_Send_Packet:
			SetState_Mine_Loading_For_Send_Packet();
			break;

		case eState.Waiting_For_Receive_Packet:
			m_WaitingTime = 0;
			Show_GaugeUI( true );
			Hide_Balloon_UI_All();
			break;
			
		}
	}

	public eState GetState()
	{
		return m_State;
	}
	
	public void GuideShow(bool Flag)
	{
		m_GuideUI.GuideShow(Flag);
	}

	/// <summary>
	/// Order matters: UI follows the building first, the remaining time is derived from the tick
	/// before the tick advances, the state handler runs on that time, and animation and guide
	/// updates come last.
	/// </summary>
	public void Update( float _deltaTime )
	{
		Update_UIPos();
		Update_GaugeUI();

		for( int i = 0; i < (int)eBUI_Type.Max ; ++i )
		{
			Update_BalloonUI( (eBUI_Type)i );
		}

		// Worked example: an end time of 100 and a tick of 30 give 70 remaining; each unpaused
		// frame then adds its delta to the tick.
		m_remainTime =  m_Harvest_End_Time - m_Tick;


		if( Global.Get_IsMyHouse() )
			Update_Mine( _deltaTime );
		else
			Update_Friend( _deltaTime );

		if(!m_IsPause)
		{
			m_Tick += _deltaTime;
		}
	
		Update_Ani();


		m_GuideUI.Update(m_OriginTrans.position);

	}

	/// <summary>
	/// Starts from the global join check and refines only an Ok result. Impossible-coop is tested
	/// after already-cooped, so it wins when both apply.
	/// </summary>
	public eCoopAbleState GetCoopAbleState_Detail()
	{
		eCoopAbleState _CoopAbleState = Global.GetCoopAbleState();		// 조건 체크 1    최대 인원, 현재 조인 가능한가.

		if( _CoopAbleState == eCoopAbleState.Ok )
		{
			if( m_BuildingData.GetCoopState() != eCoopState.Normal )
			{
				_CoopAbleState = eCoopAbleState.No_AlreadyCooped;
			}

			if( m_BuildingData.Get_Impossible_Coop() == true )
			{
				_CoopAbleState = eCoopAbleState.No_Impossible_Coop;
			}
		}

		return _CoopAbleState;
	}

	/// <summary>
	/// A friend's building only advances its build and production progress; the other states do
	/// nothing here.
	/// </summary>
	void Update_Friend( float _DeltaTime )
	{
		switch( m_State )
		{
		case eState.Building:			UpdateState_Building();						break;

		case eState.Producing:			UpdateState_Producing( _DeltaTime );		break;

		case eState.ProducingEnd:		break;
		}
	}

	/// <summary>
	/// BuildingEnd is transient in the own house and becomes Normal on the first frame that sees
	/// it.
	/// </summary>
	void Update_Mine( float _DeltaTime )
	{
		switch( m_State )
		{
		case eState.Building:			UpdateState_Building();						break;
		case eState.BuildingEnd:		SetState( eState.Normal );					break;
			
		case eState.Producing:			UpdateState_Producing( _DeltaTime );		break;

		case eState.ProducingEnd:		UpdateState_ProducingEnd( _DeltaTime );		break;

		case eState.Normal:				UpdateState_Normal( _DeltaTime );			break;

		case eState.Loading_For_Send_Packet:		UpdateState_Loading_For_Send_Packet( _DeltaTime );			break;

		case eState.Waiting_For_Receive_Packet:		UpdateState_Waiting_For_Receive_Packet( _DeltaTime );		break;

		case eState.Decay:
			break;
		}
	}

	/// <summary>
	/// Same as Set_Info except that the cook ID and reserved recipe are left as they are.
	/// </summary>
	public void Set_Info_Self( long _HarvestTime, eBS_ByServer _BuildingState )
	{
		if( Util.IsLoging)
			Util.Log("SetInfoSelf State :" + m_State );

		Reset_HarvestTime( _HarvestTime );	
		SetState_ByRemainTime( _BuildingState );
	}

	/// <summary>
	/// Replaces the cook ID, drops any reserved recipe, rebuilds the timing from the server harvest
	/// time, then sets the state.
	/// </summary>
	public void Set_Info( int _CookID, long _HarvestTime, eBS_ByServer _BuildingState )
	{
		m_Cook_ID = _CookID;
		m_Reserved_RecipeData = null;

		Reset_HarvestTime( _HarvestTime );	
		SetState_ByRemainTime( _BuildingState );
	}

	public void Set_Cook_Grade( byte _Grade )
	{
		m_Cook_Grade= _Grade;
	}

	/// <summary>
	/// Only the server's building state is mapped here: Building when time remains, BuildingEnd
	/// when it has run out; every other server state becomes Normal.
	/// </summary>
	protected virtual void SetState_ByRemainTime( eBS_ByServer _BuildingState )
	{
		// The cast to long drops the fractional part of the tick before the comparison.
		m_remainTime = (long)(m_Harvest_End_Time - m_Tick);	

		
		if( _BuildingState == eBS_ByServer._1_Building )
		{
			if( m_remainTime <= 0f )
			{
				SetState( eState.BuildingEnd );
			}
			else
			{
				SetState( eState.Building );
			}
		}
		else
		{
			SetState( eState.Normal );	
		}
		
	}

	// 시간 재설정.
	protected void Reset_HarvestTime( long _HarvestTime )
	{
		m_Received_Harvest_Time = _HarvestTime;
		Refresh_Time();
	}

	/// <summary>
	/// Turns the absolute harvest time into a remaining amount against the current server time and
	/// restarts the tick from the global elapsed tick. For example, a received time of 1000, a
	/// server time of 900 and a tick of 30 give an end time of 100 and 70 remaining.
	/// </summary>
	public void Refresh_Time()
	{
		long _serverTime = Global.GetServerTime();
		m_Harvest_End_Time = m_Received_Harvest_Time - _serverTime;

		m_Tick = Global.GetElpasedTick();
		
		m_remainTime =  (long)(m_Harvest_End_Time - m_Tick);



		__Log( "Refresh_Time --" +
		      "\n " + m_remainTime + "<- m_remainTime " +
		      "\n " + m_Received_Harvest_Time + "<- m_Received_Harvest_Time " +
		      "\n " + _serverTime + "<- _GetServerTime" + 
		      "\n " + m_Harvest_End_Time + "<- Haravest_End_Time (m_Received_Harvest_Time -_GetServerTime)" 
		      + "\n Tick : " + m_Tick );	
	}

	public virtual void Create_Effect_Mepa()
	{
		
	}
	
	public virtual void Start_Producing( long _HarvestTime )
	{
	}

	/// <summary>
	/// Resets the timing to the new harvest time, returns to Normal, then clears the cook and
	/// reserved recipe.
	/// </summary>
	public virtual void Receive_Harvest( long _HarvestTime )
	{
		Reset_HarvestTime( _HarvestTime );	

		SetState( eState.Normal );

		m_Cook_ID = 0;
		m_Reserved_RecipeData = null;
	}

	/// <summary>
	/// The click sound plays after either branch, including game states that Click_Mine ignores.
	/// </summary>
	public void Click( bool _CanEdit )
	{
		
		if( Util.IsLoging)
			Util.Log("&&&&&&&&&&&&&&&&& Click");

		if( m_pLimited != null )
		{
			m_pLimited.__Log( m_Current_Level() );
		}

		if( Global.Get_IsMyHouse() )
		{
			Click_Mine( _CanEdit );
		}
		else
		{
			Click_Friends();
		}

		Global.PlayEffectSound( eSoundEffType.Building_Click );

	}

	// 편집중이면
	private void Click_When_Editing( bool _CanEdit )
	{

		__Log( "Click_WhenEditing() " + _CanEdit + "\n m_Current_Level=" + m_Current_Level() + "\n m_pLimited.Edit_Lv=" + ( m_pLimited != null ? m_pLimited.Edit_Lv.ToString() : "null" ) );


		// The friend list is closed even when the level check below then refuses editing.
		UiMain.Show( eUI.FriendList , false );


		// Editing needs a limit row and a player level of at least Edit_Lv; bonus boxes have no
		// row and stop here.
		if( m_pLimited == null || m_Current_Level() < m_pLimited.Edit_Lv )
		{
			return;
		}

		// 편집창 열어,
		UiMain.Show( eUI.Edit_Mode , true );
		UiMain.Refresh( eUI.Edit_Mode );

		C_ui_edit _ui = (C_ui_edit)UiMain.Get( eUI.Edit_Mode );
		

		// With editing not allowed, the panel still opens but without the confirm and rotate
		// buttons.
		if( _CanEdit == false )
		{
			_ui.Hide_Button_ok_n_rotate();
		}

		// 스케일러는 조건이 다르다!!
		if( m_pLimited.Edit_Scale_Lv == 0 || m_Current_Level() < m_pLimited.Edit_Scale_Lv )
		{
			_ui.Enable_Scale( false );
		}
		else
		{
			_ui.Enable_Scale( true );
		}

		_ui.Enable_Rotate( m_BuildingData.m_pItemData.IsRotate );
		_ui.Refresh_Animation();

		BuildingMgr.Cancel_Preview();
		BuildingMgr.Select_Preview( m_BuildingData , _CanEdit );

	}


	// this 를 클릭했을 때,
	// 내 건물이후			Click_Mine(),
	// 친구 건물일 때       Click_Friends
	private void Click_Mine( bool _CanEdit )
	{
		__Log( "Click MINE ---  : " + _CanEdit );

		

		// Game states other than editing and playing do nothing on click.
		if( GameStateMgr.State == eGameState.Editing )
		{
			Click_When_Editing( _CanEdit );
		}
		else if( GameStateMgr.State == eGameState.Playing )
		{
			UiMain.Show( eUI.UnderBtMgr, false );	
			UiMain.Show( eUI.RecipeBook_New, false );
			UiMain.Show( eUI.UnderBt, false );
			Click_When_Playing();
		}
	}

	/// <summary>
	/// Visitors get only the info button, plus the click animation followed by the select
	/// animation.
	/// </summary>
	protected virtual void Click_Friends()
	{
		UiMain.Hide_FriendList();
		UiMain.Show_UnderBt();
		C_ui_underBt _p = (C_ui_underBt)UiMain.Get( eUI.UnderBt );
		_p.AddButton( eUnderBt.info , Button_Info );
		_p.Refresh_Animation();

		Reserve_Ani( eAniState.Producing_Click , eAniState.Producing_Select );

	}

	/// <summary>
	/// Closes the friend list, opens the bottom button bar and plays the click animation followed
	/// by the select animation.
	/// </summary>
	protected virtual void Click_When_Playing()
	{
		__Log("Click_When_Playing()");

		UiMain.Hide_FriendList();
		Show_UnderBtUI( false );

		Reserve_Ani( eAniState.Producing_Click , eAniState.Producing_Select );
	}

	/// <summary>
	/// Plays reward effects, sends the harvest request and restores the default UI. With a cook
	/// set, the exp and powder effects follow that cook's table row; without one, a coin effect
	/// (flagged when cooperation is possible) and an exp effect always play.
	/// </summary>
	protected void Click_When_ProducingEnd()
	{
		int _UKey = m_BuildingData.GetUKey();
		eDbType _DbType = m_BuildingData.GetDbType();
		Vector3 _Pos = m_BuildingData.GetPos();

		if( m_Cook_ID != 0 )
		{
			D_cook_attribute._Data _Data = csvLoader.m_cook_attribute.GetData(m_Cook_ID);

			if( _Data.Harvest_Get_Exp > 0 )
				GetEffectMgr.Create_1( _Pos , _UKey , _DbType , eGetEffectType.Exp );

			if( _Data.Harvest_Get_Powder > 0 )
				GetEffectMgr.Create_1( _Pos , _UKey , _DbType , eGetEffectType.MP );
		}
		else
		{
			if(  m_BuildingData.Get_Impossible_Coop() == false )
				GetEffectMgr.Create_1( _Pos , _UKey , _DbType , eGetEffectType.Coin , true );
			else
				GetEffectMgr.Create_1( _Pos , _UKey , _DbType , eGetEffectType.Coin );

            


			GetEffectMgr.Create_1( _Pos , _UKey , _DbType , eGetEffectType.Exp );
		}

		Global.PlayEffectSound( eSoundEffType.Get_Money_1 );

		Hide_Balloon_UI_All();

		// The request is sent after balloons are hidden, so the finished-state balloon does not
		// linger while the server replies.
		BuildingMgr.Send_Harvest( m_BuildingData );

		UiMain.Show_DefaultUI( true );
		Update_UIPos();
	}

	/// <summary>
	/// Below Touch_Lv no bar opens. Otherwise the buttons are added as edit, scale, sell, info,
	/// then inventory, each behind its own check.
	/// </summary>
	public virtual void Show_UnderBtUI( bool _Direct_Edit )
	{
		
		if( m_Current_Level() < m_pLimited.Touch_Lv )
		{
			return;
		}

		UiMain.Show(  eUI.UnderBt , true );
		UiMain.Refresh(  eUI.UnderBt );
		C_ui_underBt _p = (C_ui_underBt)UiMain.Get( eUI.UnderBt );

		// edit는 하나로 >.<
		Add_Button_Edit_After_Check(_p);
		// sell상자
		Add_Button_Sell_After_Check(_p);

		// 기능 버튼
		_p.AddButton( eUnderBt.info , Button_Info );

		// inven 
		Add_Inven(_p);

		_p.Refresh_Animation();
	}

	/// <summary>
	/// No button once an inventory move has been requested. A floor-layer building qualifies only
	/// when nothing stands on it.
	/// </summary>
	public void Add_Inven( C_ui_underBt _p )
	{
		if( m_Reserved_Input_Inven == true )
			return;
		
		if( m_BuildingData.GetLayerType() == eLayerType.Floor )	// 바닥형 건물이라면 내부에 다른 오브젝트가 없어야한다.
		{
			bool _Zero = TileMgr.IsEmptyOnThisFloor( m_BuildingData );
			if( _Zero )
			{
				_p.AddButton( eUnderBt.inven , Button_Inven );
			}
		}
		else
		{
			_p.AddButton( eUnderBt.inven , Button_Inven );
		}		
	}

	//////////////////////////////////////////////
	// 버튼 기능.
	//////////////////////////////////////////////
	public virtual void Button_Info()
	{
		// Trans
		UiMain.Show_DefaultUI( true );
		UiMain.Show( eUI.Info_Normal , true );
		UiMain.Refresh( eUI.Info_Normal );
		
		C_ui_infoNormal _p = (C_ui_infoNormal)UiMain.Get( eUI.Info_Normal );
		_p.Refresh_Icon_By_BuildingCode( m_ItemCode );

		D_string_item._Data data =  csvLoader.m_string_item.GetData( m_ItemCode );		

		string _title = data.Name;
		_p.SetText_Title( _title );

		string _desc = data.Desc;
		_p.SetText_Middle( _desc );
	}

	public virtual void Button_CoopInfo()
	{
	}

	public void Button_Recipe()
	{
		UiMain.Show_RecipeBook( this );
	}

	public virtual void Button_EditMode()
	{
		GameStateMgr.SetState( eGameState.Editing );
		BuildingMgr.Cancel_Preview();
		BuildingMgr.Select_Preview( m_BuildingData , true );

		UiMain.Show( eUI.FriendList , false );


		UiMain.Show( eUI.MainBt0 , false );

		C_ui_mainBt0 _p = (C_ui_mainBt0)UiMain.Get( eUI.MainBt0 );
		_p.Show_Buttons( false );
		_p.Show_Button_Rotate( true );
		_p.Ani_Down_Side();
	
		UiMain.Show( eUI.Edit_Mode , true );
		UiMain.Refresh( eUI.Edit_Mode );

		// 스케일러는 조건이 다르다!!
		C_ui_edit _ui = (C_ui_edit)UiMain.Get( eUI.Edit_Mode );
		if( m_pLimited.Edit_Scale_Lv == 0 || m_Current_Level() < m_pLimited.Edit_Scale_Lv )
		{
			_ui.Enable_Scale( false );
		}
		else
		{
			_ui.Enable_Scale( true );
		}

		_ui.Enable_Rotate( m_BuildingData.m_pItemData.IsRotate );
		_ui.Refresh_Animation();


	}


	/// <summary>
	/// The inventory type, the same emptiness rule for floors and the pending flag decide whether
	/// the request goes out.
	/// </summary>
	public virtual void Button_Inven()
	{
		__Log("+++++++++++++++++++++++++++++++public virtual void Button_Inven()+++++++++++++++++++++++++++++++"); 

		if( m_Reserved_Input_Inven == true )
			return;

		byte _InvenType = 1;	// 0: 아이템, 1:건물		
		if( m_BuildingData.m_pItemData.DB_Type == (int)eDbType.Mepa ||
		   m_BuildingData.m_pItemData.DB_Type == (int)eDbType.Coop )
		{
			_InvenType = 0;
		}

		if( m_BuildingData.GetLayerType() == eLayerType.Floor )	// 바닥형 건물이라면 내부에 다른 오브젝트가 없어야한다.
		{
			bool _Zero = TileMgr.IsEmptyOnThisFloor( m_BuildingData );
			if( _Zero == true )
			{
				PacketSendMgr.Send_PK_CM_INVEN_INTERIOR_INPUT( m_BuildingData.GetUKey() , m_BuildingData.m_pItemData.DB_Type , _InvenType , m_BuildingData.m_pItemData.ID , m_BuildingData.GetScaleStep() );
			}
		}
		else
		{
			PacketSendMgr.Send_PK_CM_INVEN_INTERIOR_INPUT( m_BuildingData.GetUKey() , m_BuildingData.m_pItemData.DB_Type , _InvenType , m_BuildingData.m_pItemData.ID , m_BuildingData.GetScaleStep() );
		}
		// Set after either branch, even when a non-empty floor sent nothing; from then on
		// Add_Inven and Button_Inven both return early.
		m_Reserved_Input_Inven = true;
	}

	/// <summary>
	/// Formats the confirmation text with the item's sale coin value; the answer arrives in
	/// _CallBack_Sell.
	/// </summary>
	public virtual void Button_Sell()
	{
		string _str = string.Format( csvLoader.m_string_common.GetName( 70000085 ) , m_BuildingData.m_pItemData.Sale_Coin_Value );

		MsgBox.Popup( _str , ePopupStyle.YesNo , _CallBack_Sell );
	}

	public virtual void Button_Upgrade()
	{
	}

	/// <summary>
	/// A scale level of 0 means scaling is never offered; otherwise the player's level must reach
	/// it.
	/// </summary>
	private void Add_Scale_Button_After_Check( C_ui_underBt _p )
	{
		if( m_pLimited.Edit_Scale_Lv == 0 )					return;

		if( m_Current_Level() < m_pLimited.Edit_Scale_Lv )	return;

		_p.AddButton( eUnderBt.scale , Button_EditMode );

	}

	/// <summary>
	/// Floors are special: the last remaining floor is never sellable, and any other floor only
	/// when nothing stands on it. For example, with two floors and an empty one, the sell button
	/// appears.
	/// </summary>
	protected void Add_Button_Sell_After_Check( C_ui_underBt _p )
	{
		if( m_Current_Level() < m_pLimited.Sale_Lv )	return;

		if( (eDbType)m_BuildingData.GetDbType() == eDbType.Floor )
		{
			// 마지막 바닥판자는 못파는구나.
			int _Count = BuildingMgr.GetCountOf( eDbType.Floor );
			if(  _Count <= 1 )
			{

				return;
			}

			bool _Zero = TileMgr.IsEmptyOnThisFloor( m_BuildingData );
			if( _Zero )
			{
				_p.AddButton( eUnderBt.sell , Button_Sell );
			}
		}
		else
		{
			_p.AddButton( eUnderBt.sell , Button_Sell );
		}

	}

	/// <summary>
	/// The edit and scale buttons are gated separately, Edit_Lv versus Edit_Scale_Lv, but both open
	/// Button_EditMode.
	/// </summary>
	protected void Add_Button_Edit_After_Check( C_ui_underBt _p )
	{

		if( m_Current_Level() >= m_pLimited.Edit_Lv )
		{
			_p.AddButton( eUnderBt.edit , Button_EditMode );
		}

		Add_Scale_Button_After_Check( _p );
	}

	protected void Add_Button_Upgrade_After_Check( C_ui_underBt _p )
	{
	}


	

	/// <summary>
	/// On confirm, plays a coin effect and sends the sale for this building, then restores the
	/// default UI; a declined popup changes nothing.
	/// </summary>
	protected void _CallBack_Sell( bool _IsOk ) 
	{
		if( _IsOk == false )
		{
			return;
		}

		if( m_BuildingData != null )
		{
			GetEffectMgr.Create_1( m_BuildingData.GetPos() , m_BuildingData.GetUKey() , m_BuildingData.GetDbType() , eGetEffectType.Coin );
			BuildingMgr.Send_Sell( m_BuildingData );
		}

		UiMain.Show_DefaultUI( true );
	}

	/// <summary>
	/// Offline, the upgrade is applied locally and the collision and selection overlays are hidden;
	/// online, a packet with this building's DB type and base info is sent.
	/// </summary>
	protected void _CallBack_Upgrade( bool _IsOk ) 
	{
		if( _IsOk == false )
		{
			return;
		}

		D_item_i_attribute._Data data = m_BuildingData.m_pItemData;
		int _UKey = m_BuildingData.GetUKey();

		if( !Global.__IsOnlineMode )
		{
			BuildingMgr.Upgrade( _UKey , data.Upgrade_Item_ID );
			CollisionTileMgr.Show( false );
			SelectMgr.Show( false );
		}
		else
		{
			PK_CM_INTERIOR_UPGRADE _Packet = new PK_CM_INTERIOR_UPGRADE();
			_Packet.m_byInteriorType = data.DB_Type;
			_Packet.m_i64Object_Key = m_BuildingData.GetUKey();
			_Packet.m_cBaseInfo.SetBy( ref m_BuildingData );
			_Packet.Send();
			_Packet = null;

		}
	}

	/// <summary>
	/// Same upgrade request as _CallBack_Upgrade without a confirmation popup, always sending the
	/// Coop interior type.
	/// </summary>
	public void Button_Table_Upgrade()
	{
		UiMain.Show_DefaultUI( true );

		if( !Global.__IsOnlineMode )
		{
			BuildingMgr.Upgrade( m_BuildingData.GetUKey() , m_BuildingData.m_pItemData.Upgrade_Item_ID);
		}
		else
		{
			PK_CM_INTERIOR_UPGRADE _Packet = new PK_CM_INTERIOR_UPGRADE();
			_Packet.m_byInteriorType = (byte)eDbType.Coop;
			_Packet.m_i64Object_Key = m_BuildingData.GetUKey();
			_Packet.m_cBaseInfo.SetBy( ref m_BuildingData );
			_Packet.Send();
			_Packet = null;

		}
	}
	
	/// <summary>
	/// The popup appears only while building with no cook assigned; a zero cost means the build is
	/// already finished, so nothing is offered.
	/// </summary>
	public void Button_Buy_Fast_Building()
	{

		__Log("+++++++++++++++++++++++++++++++Button_Buy_Fast_Building+++++++++++++++++++++++++++++++"); 

		UiMain.Show_DefaultUI( true );
		
		int _retVal = Get_Fast_Building_Cost();

		if( _retVal <= 0 )
			return;



		if( m_State == eState.Building && m_Cook_ID == 0 )
		{
			string _text = csvLoader.m_string_common.GetName( 70000061 );
			
			string _tmp = string.Format( _text, _retVal );
			
			MsgBox.Popup( _tmp , ePopupStyle.YesNo , _Callback_Buy_Fast_Building );
		}
	}

	/// <summary>
	/// Offline, the building is forced to the normal server state at once. Online, the cost is
	/// computed again at confirm time, since the remaining time may have shrunk while the popup was
	/// open.
	/// </summary>
	public void _Callback_Buy_Fast_Building( bool _IsOk )
	{
             

		if( _IsOk )
		{
			if( !Global.__IsOnlineMode )
			{
				BuildingMgr.SetState( m_BuildingData.GetUKey() , eDbType.Coop , 0 , eBS_ByServer._0_Normal );
			}
			else
			{
				
				int _CanBuy = Get_Fast_Building_Cost();
		

				if( Global.m_MyInfo.GetCandy() >= _CanBuy )
				{
					PK_CM_INTERIOR_FAST_BUILDING _Packet = new PK_CM_INTERIOR_FAST_BUILDING();
					_Packet.m_cBaseInfo.SetBy( ref m_BuildingData );

					_Packet.m_i64CoopObject_Key = m_BuildingData.GetUKey();
					_Packet.i64HarvestTime = m_Received_Harvest_Time;
					_Packet.Send();
					_Packet = null;

				}
				else
				{
					MsgBox.Popup_NotEnough_Candy( _CanBuy - Global.m_MyInfo.GetCandy() );
				}
			}
		}
	}
	
	/// <summary>
	/// Candy is checked before the popup and, online, again in the callback. The default UI is
	/// restored afterwards whichever path is taken.
	/// </summary>
	public void Button_Buy_Fast_Producing()
	{

		__Log("+++++++++++++++++++++++++++++++Button_Buy_Fast_Producing  State : " + m_State + " +++++++++++++++++++++++++++++++"); 

		int _CanBuy = Get_Fast_Producing_Cost();

        

		if( _CanBuy <= 0 )
			return;

		if( m_State == eState.Producing )
		{
			if( Global.m_MyInfo.GetCandy() >= _CanBuy ) 
			{
				string _text = csvLoader.m_string_common.GetName( 70000060 );

				string _tmp = string.Format( _text, _CanBuy );
				MsgBox.Popup( _tmp , ePopupStyle.YesNo , _CallBack_Fast_Producing );
			}
			else
			{
				int _Lack = _CanBuy - Global.m_MyInfo.GetCandy();
				MsgBox.Popup_NotEnough_Candy( _Lack );
			}
		}

		UiMain.Show_DefaultUI( true );
	}

	public void _CallBack_Fast_Producing( bool _IsOk )
	{
		if( _IsOk )
		{
			if( !Global.__IsOnlineMode )
			{
				int _UKey = m_BuildingData.GetUKey();
				// The cook ID picks the record type: none means the Coop type, otherwise the Mepa
				// type with the recipe book closed.
				if( m_Cook_ID == 0 )
				{
					BuildingMgr.SetState( _UKey , eDbType.Coop , 0L , eBS_ByServer._2_Producing );	
				}
				else
				{
					UiMain.Show( eUI.RecipeBook_New , false );
					BuildingMgr.SetState( _UKey , eDbType.Mepa , 0 , eBS_ByServer._2_Producing );
				}

				Global.m_MyInfo.SetCandy( 3000 );		// 테스트용
			}
			else
			{

				// The cost is recomputed at confirmation; the packet type depends on whether a
				// cook is assigned, and only the cook packet carries the cook ID.
				int _CanBuy = Get_Fast_Producing_Cost();
				if( m_Cook_ID == 0 )
				{
					if( Global.m_MyInfo.GetCandy() >= _CanBuy)
					{
						PK_CM_INTERIOR_FAST_HARVEST _Packet = new PK_CM_INTERIOR_FAST_HARVEST();

						_Packet.m_i64CoopObject_Key = m_BuildingData.GetUKey();
						_Packet.i64HarvestTime = m_Received_Harvest_Time;
						_Packet.m_cBaseInfo.SetBy( ref m_BuildingData );

						_Packet.Send();
						_Packet = null;

					}
					else
					{
						MsgBox.Popup_NotEnough_Candy( _CanBuy - Global.m_MyInfo.GetCandy() );
					}
				}
				else
				{
					if( Global.m_MyInfo.GetCandy() >= _CanBuy)
					{
						PK_CM_COOK_FAST_HARVEST _Packet = new PK_CM_COOK_FAST_HARVEST();

						_Packet.m_i64MePaObject_Key = m_BuildingData.GetUKey();
						_Packet.i64HarvestTime = m_Received_Harvest_Time;
						_Packet.m_iCookID = m_Cook_ID;
						_Packet.m_cBaseInfo.SetBy( ref m_BuildingData );

						_Packet.Send();
						_Packet = null;
					}
					else
					{
						MsgBox.Popup_NotEnough_Candy( _CanBuy - Global.m_MyInfo.GetCandy() );
					}
				}
			}
		}
	}

	/// <summary>
	/// Rounds the remaining time up into whole m_BasicSec blocks, with any positive remainder
	/// costing at least 1. For example, 2500 remaining gives 2500 / 1200 + 1 = 3, and 1200 gives 2.
	/// </summary>
	public int Get_Fast_Producing_Cost()
	{
		int _remain = (int)m_remainTime;

		int _retVal = 0;
		if( _remain <= 0 )
		{
			_retVal = 0;
		}
		else
		{
			_retVal = _remain / m_BasicSec + 1;
		}

		return _retVal;
	}

	public int Get_Fast_Building_Cost()
	{
		return Get_Fast_Producing_Cost();
	}

	/// <summary>
	/// Clears any queued follow-up animation first, then hides and releases every balloon, releases
	/// the guide UI and destroys the gauge object.
	/// </summary>
	public virtual void Release()
	{
		
		m_ListAni.Clear();
		
		Hide_Balloon_UI_All();

		for( int i = 0; i < (int)eBUI_Type.Max ; ++i )
		{
			if( m_Balloon_UI[ i ] != null )
			{
				m_Balloon_UI[ i ].Release();
				m_Balloon_UI[ i ] = null;
			}

		}

		if( m_GuideUI != null )
		{
			m_GuideUI.Release();
			m_GuideUI = null;
		}

		if( m_GaugeUI != null )
		{ 
			ObjLoader.Destroy( m_GaugeUI.gameObject );
		}
	}

	public int GetID()
	{
		return m_BuildingData.GetItemCode();
	}

	/// <summary>
	/// Reads m_GO_Ani without checking it; its only caller checks HasAni() first.
	/// </summary>
	private bool HasAni( string _str )
	{
		AnimationClip _Clip = m_GO_Ani.animation.GetClip( _str );
		if( _Clip != null )
		{
			return true;
		}

		return false;
	}

	private bool HasAni()
	{
		if( m_GO_Ani == null )
			return false;

		if( m_GO_Ani.animation == null )
			return false;

		return true;
	}


	private void PlayAni_Real( string _str )
	{
		AnimationClip _Clip = m_GO_Ani.animation.GetClip( _str );
		if( _Clip != null )
		{
			m_GO_Ani.animation.Play( _str );
		}
	}

	public void SetAniState( eAniState _e )
	{
		if( HasAni() == false )
		{
			return;
		}

		PlayAni( _e );
	}

	/// <summary>
	/// One queued transition: when _Current stops playing, _Next is started.
	/// </summary>
	public struct stAniState
	{
		public eAniState _Current;
		public eAniState _Next;
	}

	/// <summary>
	/// Holds at most one entry, because Reserve_Ani clears it through PlayAni before adding and
	/// nothing else adds to it.
	/// </summary>
	List< stAniState > m_ListAni = new List<stAniState>();

	/// <summary>
	/// Starts the first clip at once and queues the second; Update_Ani starts the second when it
	/// sees the first clip no longer playing.
	/// </summary>
	public void Reserve_Ani( eAniState _Current , eAniState _Next )
	{
		PlayAni( _Current );
		stAniState _temp = new stAniState();
		_temp._Current = _Current;
		_temp._Next = _Next;
		m_ListAni.Add( _temp );
	}

	public void PlayAni( BuildingType.eAniState _e )
	{
		// Any direct play cancels a pending reservation, even when the request below is then
		// skipped as a repeat.
		m_ListAni.Clear();

		if( HasAni() == false )
			return;

		// Requesting the animation already recorded does not restart it.
		if( m_PrevAni == _e )
			return;
		
		__Log( ", PlayAni --> cur :" + _e );
		switch( _e )
		{
		case eAniState.Producing:			PlayAni_Real( "BA_Producing" );				break;
		case eAniState.Producing_End:		PlayAni_Real( "BA_ProducingEnd" );	
			// The finish effect spawns only during normal play and only when production actually
			// ran before; a building-end animation spawns it whenever the game is in the playing
			// state.
			if(  GameStateMgr.State == eGameState.Playing && m_PrevAni == eAniState.Producing )
				ObjLoader.Create( "3D_data/Prefab/_Effect/" , "eff_finish" , m_BuildingData.m_GO_Building.transform.position );			break;
		
		case eAniState.Producing_Click:		PlayAni_Real( "BA_Click_Producing" );		break;
		case eAniState.Producing_Select:	PlayAni_Real( "BA_Select_Producing" );		break;
		case eAniState.Building:			PlayAni_Real( "BA_Building" );				break;
		case eAniState.Building_End:
			{
				PlayAni_Real( "BA_BuildingEnd" );	
				if(  GameStateMgr.State == eGameState.Playing )
							ObjLoader.Create( "3D_data/Prefab/_Effect/" , "eff_finish" , m_BuildingData.m_GO_Building.transform.position );
			}
			break;
		case eAniState.Building_Click:		PlayAni_Real( "BA_Click_Building" );		break;
		case eAniState.Building_Select:		PlayAni_Real( "BA_Select_Building" );		break;
		}

		// Recorded after the switch, so a state whose clip is missing from the model still counts
		// as the previous animation.
		m_PrevAni = _e;
	}

	/// <summary>
	/// Normal shows the production-end pose only on models that have a building-end clip; other
	/// models fall back to the producing loop.
	/// </summary>
	public void Return_Ani_ByCurrentState()
	{
		switch( m_State )
		{
		case eState.Building:	SetAniState( eAniState.Building );						break;
		case eState.Normal:		if( HasAni() && HasAni( "BA_BuildingEnd" ) ) SetAniState( eAniState.Producing_End );
			else SetAniState( eAniState.Producing );
			break;
		default:				SetAniState( eAniState.Producing );						break;
		}
	}

	private bool IsPlayingAni( string _Ani_Name )
	{
		return m_GO_Ani.animation.IsPlaying( _Ani_Name );
	}

	/// <summary>
	/// Checks only the head entry. An unknown value logs an error and leaves _Check true, so the
	/// queue never advances past it.
	/// </summary>
	protected virtual void Update_Ani()
	{
		if( HasAni() == false ) return;
		if( m_ListAni.Count == 0 ) return;

		stAniState _Ani = m_ListAni[ 0 ];

		bool _Check = true;

		switch( _Ani._Current )
		{
			case eAniState.Building:			_Check = IsPlayingAni( "BA_Building" ); break;
			case eAniState.Building_End:		_Check = IsPlayingAni( "BA_BuildingEnd" ); break;
			case eAniState.Building_Click:		_Check = IsPlayingAni( "BA_Click_Building" ); break;
			case eAniState.Building_Select:		_Check = IsPlayingAni( "BA_Select_Building" ); break;

			case eAniState.Producing:			_Check = IsPlayingAni( "BA_Producing" ); break;
			case eAniState.Producing_End:		_Check = IsPlayingAni( "BA_ProducingEnd" ); break;
			case eAniState.Producing_Click:		_Check = IsPlayingAni( "BA_Click_Producing" ); break;
			case eAniState.Producing_Select:	_Check = IsPlayingAni( "BA_Select_Producing" ); break;
		default:		Util.LogError( "Update_Ani What the!! _Ani._Current+ " + _Ani._Current  );  break;
		}

		// Starting the follow-up goes through PlayAni, which empties the queue.
		if( _Check == false )
		{
			SetAniState( _Ani._Next );
		}
	}


	public Vector3 Get_BalloonPos()
	{
		return m_CurrentPos_Ui;
	}

	/// <summary>
	/// Prefixes each message with the building name and item code.
	/// </summary>
	public virtual void __Log( string _log )
	{
		if( m_IsLog )
		{
			Util.Log( m_Name +
			         "] ItemCode : " + m_ItemCode +
			         " ] " + _log );
		}
	}

	/// <summary>
	/// Prefixes only the building name and, like __Log, prints only when logging was enabled at
	/// construction.
	/// </summary>
	public void __LogError( string _log )
	{
		if( m_IsLog )
		{
			Util.LogError( m_Name +
			              "] " + _log );
		}
	}

	/// <summary>
	/// Applies the given layer to the building's whole model object through the loader's layer
	/// helper.
	/// </summary>
	public virtual void Set_UI_Layer( int _UI_Layer )
	{
		ObjLoader.SetLayer( m_BuildingData.m_GO_Building , _UI_Layer );
	}
}
