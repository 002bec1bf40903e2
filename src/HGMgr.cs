/*
 * Keeps the list of active heart balloons and a queue of reserved ones to create later. It hands
 * each balloon a guest from GuestMgr, ticks them every frame and releases those that reach finish
 * or abNormal_exit. Server results are routed to the matching entry by key through Receive_Get and
 * Receive_Give. Initialize must run before Add, Reserve or Adjust_Reservation, since those use the
 * lists without a null check.
 */
using UnityEngine;
using System.Collections.Generic;
public static class HGMgr
{
	/// <summary>
	/// A reserved balloon waiting for a guest: its key, its friend key and the state it starts in.
	/// </summary>
	public struct _RH
	{
		public int 		_HeartKey ;
		public int 		_FriendKey ;
		public HG.eState 	_State ;
	}
	public static bool m_IsInspectStart =false;
	public static List<HG> 		m_List ; //활성화 하트 목록
	public static List<_RH> 	m_List_Reservation ;//대기해둔 하트 목록
	/// <summary>
	/// When false, Update returns early, so balloon timers and removals pause while hidden.
	/// </summary>
	private static bool _IsShow = true ;
	
	public static void Initialize( )
	{
		m_List = new List<HG>() ;
		
		m_IsInspectStart = false;
		_IsShow = true ;
		
		m_List_Reservation = new List<_RH>() ;
	}
	public static void __Log( string _str )
	{
	}
	/// <summary>
	/// This only flags the entry; it is released on the next Update.
	/// </summary>
	public static void Remove( int _UKey  )
	{
		HG pHG = Get( _UKey ) ;
		if( null != pHG )
		{
			pHG.SetState( HG.eState.abNormal_exit );
		}
	}

	/// <summary>
	/// Only the first entry bound to the guest is flagged.
	/// </summary>
	public static void Remove( Guest _pGuest  )
	{
		if( null == m_List )
		{
			return ;
		}
		if( 0 == m_List.Count )
		{
			return ;
		}
		foreach( HG pHG in m_List )
		{
			if( pHG.m_Guest == _pGuest )
			{
				pHG.SetState( HG.eState.abNormal_exit );
				return ;
			}
		}
	}
	public static void Release( )
	{
		m_IsInspectStart = false;
		
		
		if( null != m_List_Reservation )
		{
			m_List_Reservation.Clear();
		}
		m_List_Reservation = null;
		
		if( null != m_List )
		{
			int iListCount = m_List.Count;
			for( int i = 0; i < iListCount; i++  )
			{			
				m_List[i].Release();
				m_List[i] = null;
			}
			
			m_List.Clear();
		}
		
		m_List = null;
		
		
	}

	/// <summary>
	/// Returns the first entry with the key, or null when none matches or the list is missing.
	/// </summary>
	public static HG Get( int _Ukey )
	{
		if( null == m_List )
		{
			return null;
		}
		
		if( 0 == m_List.Count )
		{
			return null;
		}
		
		HG pHG = null;
		foreach( HG _HG in m_List )
		{
			if( _HG.m_UKey == _Ukey )
			{
				pHG = _HG;
				return pHG;
			}
		}
		return pHG;
	}
	public static int GetCount( )
	{
		if( null == m_List )
		{
			return 0;
		}
		return m_List.Count;
	}
	public static int GetCount_Reservation()
	{
		if( null == m_List_Reservation )
		{
			return 0;
		}
		return m_List_Reservation.Count;
	}
	public static void Change_All_Heart( )
	{
		if( null == m_List )
		{
			return  ;
		}
		
		if( 0 == m_List.Count )
		{
			return  ;
		}
		foreach( HG _HG in m_List )
		{
			_HG.SetState( HG.eState.give_heart );
		}
		
	}
	public static void Add_InFriendHouse( ) //친구집에 들어갔을 때
	{
		//최대 3 명 까지만 시작할 수 있다.
		
		int iCount = 3 - ( int ) Global.m_VisitUser.HeartCount;		
		// With HeartCount 1, iCount is 2, so up to two give_heart balloons are added, with keys 0
		// and 1; at 3 or more the loop does not run.
		bool IsStart_GiveHeart = false ;
		if( Global.m_VisitUser.FriendState == eFriendState.Buddy || Global.m_VisitUser.FriendState == eFriendState.Support)
		{
			IsStart_GiveHeart = true;
		}
		
		if( Util.IsLoging ) Util.Log("Add_InFriendHouse _Count= "+ iCount + ", Already Heart Count=" + (int)Global.m_VisitUser.HeartCount + ",Global.m_VisitUser.FriendState =" + Global.m_VisitUser.FriendState) ;
		
		
		
		if( IsStart_GiveHeart == true )
		{
			for( int i = 0; i < iCount ; i++ )
			{
				Guest pGuest = GuestMgr.Get_NowPlaying() ;
				// A slot is skipped when no playing guest is returned, and keys come from the loop
				// index.
				if( null != pGuest )
				{
					Add( i, pGuest , Global.m_VisitUser.UKey, HG.eState.give_heart ) ;
				}				
			}
		}
		
		
		else
		{
			
			//먹을 때는 최대 3개까지 순차적으로 등록한다.
			for( int i = 0; i < 3 ; i++ )
			{
				Guest pGuest = GuestMgr.Get_NowPlaying() ;
				if( null != pGuest )
				{
					Add( i, pGuest, Global.m_VisitUser.UKey, HG.eState.guide ) ;
				}				
			}	
			
		}
		
		
		
		
	}
	public static void Adjust_Reservation() //씬이 이동 후 // 하트 체크 끝나고... 대기중인 하트 등록하자
	{
		int iCount = m_List_Reservation.Count ;
		for( int i = 0; i < iCount ; i++ )
		{
			_RH pRH = m_List_Reservation[i];
			// A reservation with no guest available is dropped, because the whole queue is cleared
			// afterwards.
			Guest pGuest = GuestMgr.Get_NowPlaying() ;
			if( null != pGuest )
			{
				Add( pRH._HeartKey, pGuest, pRH._FriendKey, pRH._State ) ;
			}
		}
		m_List_Reservation.Clear();
	}
	public static void Reserve(  int _UKey, int _FriendUKey, HG.eState _State  )
	{
		_RH pRH;
		pRH = new _RH();
		pRH._HeartKey = _UKey;
		pRH._FriendKey = _FriendUKey;
		pRH._State = _State;
		
		m_List_Reservation.Add( pRH );
	}
	public static void Add( int _UKey, Guest _pGuest, int _FriendUKey, HG.eState _State  )
	{
		HG pHG = new HG() ;
		pHG.Initialize( _UKey, _pGuest, _FriendUKey);
		
		// The state is set before the entry joins the list, so the balloon depth computed from
		// GetCount does not count this entry.
		pHG.SetState( _State );
		
		m_List.Add( pHG );
		// New balloons start hidden when the user's balloon display setting is off.
		if( false == Global.Get_BalloonUI_Dp_by_User() )
		{
			pHG.ShowAll( false ) ;
		}
		
	}
	public static void Receive_Get( int _UKey, int _EarnHeart )
	{
		HG pHG = Get( _UKey ) ;
		if( null != pHG )
		{
			pHG.Receive_Get( _UKey, _EarnHeart );
		}
	}
	public static void Receive_Give( int _UKey, int _EarnHeart )
	{
		HG pHG = Get( _UKey );
		
		if( null != pHG )
		{
			pHG.Receive_Give( _UKey, _EarnHeart );
		}
		
	}
	public static void Update(float _delta)
	{
		if( null == m_List )
		{
			return  ;
		}
		
		if( 0 == m_List.Count )
		{
			return  ;
		}
		
		// Returning here also postpones the removal of finished entries.
		if( _IsShow == false ) return ;

		foreach( HG _HG in m_List )
		{
				_HG.Update( _delta );
		}
		
		
		// Each RemoveAt is followed by i-- and a fresh count, so the element that shifted into
		// slot i is checked. With [finished A, B], A is removed, i goes to -1 then 0, and B is
		// tested.
		int iListCount = m_List.Count;
		for( int i = 0; i < iListCount; i++  )
		{
			if( HG.eState.finish == m_List[i].m_State ||
			   HG.eState.abNormal_exit == m_List[i].m_State )//종료 상태라면 제거
			{
				m_List[i].Release();
				m_List.RemoveAt(i);
				i--;
				iListCount =  m_List.Count ;
			}
		}
	}
	public static void Send_Load( byte _SendPage )
	{
		PK_CM_LOAD_HEART_FROM_FRIEND pPacket = new PK_CM_LOAD_HEART_FROM_FRIEND() ;

		pPacket.Send( _SendPage ) ;	
		pPacket = null;
		
	}
	public static void ShowAll( bool _Is )
	{
		if( null == m_List )
		{
			return  ;
		}
		
		// An empty list returns before the flag is stored, so _IsShow keeps its old value.
		if( 0 == m_List.Count )
		{
			return  ;
		}

		_IsShow = _Is ;

		foreach( HG _HG in m_List )
		{
			_HG.ShowAll( _Is );
		}
		  
	}
	
}
