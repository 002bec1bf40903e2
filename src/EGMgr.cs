using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Visiting guest events in the player's own house. Every Event_Cool_Time seconds of play, with
/// Event_Probability percent, a free walking guest gets a visitor balloon for Event_liveTime
/// seconds, up to Event_Limits at once and Event_Daily_Limits a session (guest_event_attribute
/// row 0; row 1 is the bonus box's).
/// </summary>
public static class EGMgr
{
	public const byte EVENT_TYPE_GUEST = 0;
	public const byte EVENT_TYPE_BONUSBOX = 1;

	static List<EG> m_List = new List<EG>();
	static D_guest_event_attribute._Data m_pData = null;
	static bool m_IsLoaded = false;
	static float m_CoolTime = 0f;
	static int m_Count = 0;
	static int m_Key = 0;
	static bool m_IsShow = true;

	static void __Log( string _log )
	{
		if( Global.m_GameInfo._Log_EGMgr )
			Util.Log( "EGMgr] " + _log );
	}

	public static void Update( float _DeltaTime )
	{
		for( int i = 0; i < m_List.Count; ++i )
		{
			m_List[ i ].Update( _DeltaTime );
			if( m_List[ i ].m_State == EG.eState.finish )
			{
				m_List[ i ].Release();
				m_List.RemoveAt( i );
				--i;
			}
		}

		if( Global.Get_IsMyHouse() == false )
			return;

		if( m_IsLoaded == false )
		{
			m_IsLoaded = true;
			m_pData = csvLoader.m_guest_event_attribute.GetData( EVENT_TYPE_GUEST );
		}
		if( m_pData == null )
			return;

		m_CoolTime += _DeltaTime;
		if( m_CoolTime < m_pData.Event_Cool_Time )
			return;
		m_CoolTime = 0f;

		if( m_List.Count >= m_pData.Event_Limits || m_Count >= m_pData.Event_Daily_Limits )
			return;

		if( Random.Range( 0, 100 ) >= m_pData.Event_Probability )
			return;

		Guest _Guest = GuestMgr.Get_NowPlaying();
		if( _Guest == null )
			return;

		EG _EG = new EG();
		_EG.Initialize( ++m_Key, _Guest, m_pData.Event_liveTime );
		_EG.ShowAll( m_IsShow && Global.Get_BalloonUI_Dp_by_User() );
		m_List.Add( _EG );
		++m_Count;

		__Log( "Add UKey=" + m_Key );
	}

	public static EG Get( int _UKey )
	{
		return m_List.Find( e => e.m_UKey == _UKey );
	}

	/// <summary>
	/// The server's answer to a visitor's claim.
	/// </summary>
	public static void Receive_Get( int _UKey, int _Coin, int _Candy, int _Heart )
	{
		EG _EG = Get( _UKey );
		if( _EG != null )
			_EG.Receive_Get( _Coin, _Candy, _Heart );
	}

	/// <summary>
	/// An offline reward by the event row: coin between its min and max, candy and hearts, each
	/// with its percent chance.
	/// </summary>
	public static void Roll_Reward( byte _Type, out int _Coin, out int _Candy, out int _Heart )
	{
		_Coin = _Candy = _Heart = 0;

		D_guest_event_attribute._Data _Data = csvLoader.m_guest_event_attribute.GetData( _Type );
		if( _Data == null )
			return;

		if( Random.Range( 0, 100 ) < _Data.Get_Coin_Probability )
			_Coin = Random.Range( _Data.Event_Get_Min_Coin, _Data.Event_Get_Max_Coin + 1 );
		if( Random.Range( 0, 100 ) < _Data.Get_Candy_Probability )
			_Candy = _Data.Event_Get_Candy;
		if( Random.Range( 0, 100 ) < _Data.Get_Heart_Probability )
			_Heart = _Data.Get_Heart_Value;
	}

	public static void ShowAll( bool _Is )
	{
		m_IsShow = _Is;
		foreach( EG _EG in m_List )
		{
			_EG.ShowAll( _Is );
		}
	}

	public static void Release()
	{
		foreach( EG _EG in m_List )
		{
			_EG.Release();
		}
		m_List.Clear();

		m_IsLoaded = false;
		m_pData = null;
		m_CoolTime = 0f;
		m_IsShow = true;
	}
}
