using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The guests of the loaded house: normal guests that come in one by one up to a number set by the
/// cooking tables, and in the player's own house the manager (10000000) and the quest givers, who
/// are made when QuestMgr reports their quests. Everyone wanders between free tiles.
/// </summary>
public static class GuestMgr
{
	const int MANAGER_ID = 10000000;
	const int GUEST_MIN = 3;
	const float SPAWN_TIME = 2f;

	public static Transform m_ParentTransform = null;

	public static Guest_Special m_SageGuest = null;
	public static Guest_Special m_ThymeGuest = null;
	public static Guest_Special m_ChamoGuest = null;
	public static Guest_Special m_DarjeGuest = null;
	public static Guest_Special m_MateGuest = null;
	static Guest_Special m_LimitGuest = null;
	static Guest_Special m_Manager = null;

	static List<Guest> m_Guests = new List<Guest>();
	static float m_SpawnTime = 0f;
	static bool m_IsShow = true;

	// Chef icons over the cooking tables while a free chef draw is left.
	static List<GameObject> m_ChefIcons = new List<GameObject>();
	static List<BuildingData> m_ChefIconTables = new List<BuildingData>();

	public static void Initialize()
	{
		m_ParentTransform = new GameObject( "Guests" ).transform;
		m_Guests.Clear();
		m_ChefIcons.Clear();
		m_ChefIconTables.Clear();
		m_SageGuest = m_ThymeGuest = m_ChamoGuest = m_DarjeGuest = m_MateGuest = null;
		m_LimitGuest = null;
		m_Manager = null;
		m_SpawnTime = 0f;
		m_IsShow = true;
	}

	/// <summary>
	/// Normal guests first, then the special ones that exist.
	/// </summary>
	static List<Guest> All()
	{
		List<Guest> _All = new List<Guest>( m_Guests );
		Guest_Special[] _Special = { m_Manager, m_SageGuest, m_ThymeGuest, m_ChamoGuest, m_DarjeGuest, m_MateGuest, m_LimitGuest };
		foreach( Guest_Special _g in _Special )
		{
			if( _g != null )
				_All.Add( _g );
		}
		return _All;
	}

	public static void RemoveAll()
	{
		foreach( Guest _g in All() )
		{
			_g.Release();
		}

		Show_All_Chef_Icon( false );

		m_Guests.Clear();
		m_SageGuest = m_ThymeGuest = m_ChamoGuest = m_DarjeGuest = m_MateGuest = null;
		m_LimitGuest = null;
		m_Manager = null;
		m_SpawnTime = 0f;
	}

	//============================================================
	// every frame (Playing)
	//============================================================
	public static void Update()
	{
		if( Global.Get_IsMyHouse() && m_Manager == null )
		{
			m_Manager = Create_Special( MANAGER_ID );
		}

		m_SpawnTime += Time.deltaTime;
		if( m_SpawnTime >= SPAWN_TIME && m_Guests.Count < GetGuestMax() )
		{
			m_SpawnTime = 0f;
			Spawn();
		}

		foreach( Guest _g in All() )
		{
			_g.Update();
		}

		if( m_Manager != null )
			m_Manager.CheckGuideUpdate();

		Update_Chef_Icon();
	}

	/// <summary>
	/// Three guests, one more for each cooking table, at most two tables' chairs.
	/// </summary>
	static int GetGuestMax()
	{
		return Mathf.Min( GUEST_MIN + BuildingMgr.GetCountOf( eDbType.Mepa ), CDefine.m_MaxChair * 2 );
	}

	/// <summary>
	/// A house opens with its guests in (the manager first at home), so that balloons can be put on
	/// them at once (HGMgr).
	/// </summary>
	public static void Fill()
	{
		if( Global.Get_IsMyHouse() && m_Manager == null )
			m_Manager = Create_Special( MANAGER_ID );

		while( m_Guests.Count < GetGuestMax() )
			Spawn();
	}

	static void Spawn()
	{
		Guest _Guest = new Guest();
		_Guest.Create( CDefine.NPC_1st_UID + Random.Range( 0, CDefine.NPC_Sort_Max ), false );
		Place( _Guest );
		m_Guests.Add( _Guest );
	}

	static void Place( Guest _Guest )
	{
		Point _Index;
		GetRandomEmptyTileIndex( _Guest.m_IsManager, out _Index );
		_Guest.SetPos( _Index );
		_Guest.SetState_Walking();
		_Guest.Show( m_IsShow && Global.Is_Show_Guest != 0 );
	}

	static Guest_Special Create_Special( int _ID )
	{
		Guest_Special _Guest = new Guest_Special();
		_Guest.Create( _ID, false );
		_Guest.SetMyManagerNpc( true );
		Place( _Guest );
		return _Guest;
	}

	/// <summary>
	/// A random free tile: inside the globe for the manager and the quest givers, on a floor for
	/// normal guests. The world's centre when none is found.
	/// </summary>
	public static void GetRandomEmptyTileIndex( bool _IsManager, out Point _Index )
	{
		int _Center = CDefine.CenterTileIndex();
		int _Half = Global.Get_Limit_Tile_Count() / 2;

		for( int i = 0; i < 200; ++i )
		{
			int _x = Random.Range( _Center - _Half, _Center + _Half );
			int _y = Random.Range( _Center - _Half, _Center + _Half );
			if( TileMgr.IsWalkable( _x, _y, _IsManager ) )
			{
				_Index = new Point( _x, _y );
				return;
			}
		}

		_Index = new Point( _Center, _Center );
	}

	/// <summary>
	/// The shown guest nearest to a ground point within the radius, or null.
	/// </summary>
	public static Guest Pick( Vector3 _Ground, float _Radius )
	{
		Guest _Near = null;
		float _Best = _Radius;

		foreach( Guest _g in All() )
		{
			if( _g.m_GO == null || _g.m_GO.layer != CDefine.Layer_BG_Building )
				continue;

			Vector3 _Off = _g.m_GO.transform.position - _Ground;
			_Off.y = 0f;
			if( _Off.magnitude <= _Best )
			{
				_Best = _Off.magnitude;
				_Near = _g;
			}
		}
		return _Near;
	}

	//============================================================
	// counts
	//============================================================
	public static int GetCount()
	{
		return m_Guests.Count;
	}

	public static byte GetCountOfNormal()
	{
		return (byte)m_Guests.Count;
	}

	public static int GetCurrentGuestCount()
	{
		return m_Guests.Count;
	}

	/// <summary>
	/// A normal guest free to take a balloon, picked at random; null when there is none.
	/// </summary>
	public static Guest Get_NowPlaying()
	{
		List<Guest> _Free = m_Guests.FindAll( g => g.IsInviteAble() );
		if( _Free.Count == 0 )
			return null;

		return _Free[ Random.Range( 0, _Free.Count ) ];
	}

	//============================================================
	// show
	//============================================================
	public static void Hide_All()
	{
		m_IsShow = false;
		foreach( Guest _g in All() )
		{
			_g.Show( false );
		}
	}

	/// <summary>
	/// Guests show at the zoom bands whose view_attribute allows them.
	/// </summary>
	public static void Show_All_By_Zoom()
	{
		m_IsShow = true;
		bool _Is = Global.Is_Show_Guest != 0;
		foreach( Guest _g in All() )
		{
			_g.Show( _Is );
		}
	}

	/// <summary>
	/// Shows (or removes) a chef icon over every cooking table.
	/// </summary>
	public static void Show_All_Chef_Icon( bool _IsShow )
	{
		foreach( GameObject _go in m_ChefIcons )
		{
			ObjLoader.Destroy( _go );
		}
		m_ChefIcons.Clear();
		m_ChefIconTables.Clear();

		if( _IsShow == false )
			return;

		foreach( BuildingData _pBD in BuildingMgr.m_Buildings_for_Production )
		{
			if( _pBD.GetDbType() != eDbType.Mepa )
				continue;

			GameObject _go = ObjLoader.Create( "UI_data/0_prefab/2_icon/", "ui_icon_chef", Global.Get_BalloonUI_Parent( false ) );
			m_ChefIcons.Add( _go );
			m_ChefIconTables.Add( _pBD );
		}
		Update_Chef_Icon();
	}

	static void Update_Chef_Icon()
	{
		for( int i = 0; i < m_ChefIcons.Count; ++i )
		{
			if( m_ChefIcons[ i ] == null )
				continue;

			Vector3 _Pos = Global.GetUICamera().ViewportToWorldPoint( Global.GetMainCamera().WorldToViewportPoint( m_ChefIconTables[ i ].GetPos() ) );
			_Pos.z = Global.Get_BalloonUI_Parent_Z( false );
			m_ChefIcons[ i ].transform.position = _Pos;
		}
	}

	//============================================================
	// manager and quest givers
	//============================================================
	public static void CheckingComplete( bool _IsComplete )
	{
		if( m_Manager != null )
			m_Manager.SetComplete( _IsComplete );
	}

	/// <summary>
	/// The giver of a character's quest, made on first use.
	/// </summary>
	static Guest_Special Get_QuestGuest( int _CharID )
	{
		switch( _CharID )
		{
		case CDefine.Sage_Char_ID:			if( m_SageGuest == null )	m_SageGuest = Create_Special( _CharID );	return m_SageGuest;
		case CDefine.Thyme_Char_ID:			if( m_ThymeGuest == null )	m_ThymeGuest = Create_Special( _CharID );	return m_ThymeGuest;
		case CDefine.Chamo_Char_ID:			if( m_ChamoGuest == null )	m_ChamoGuest = Create_Special( _CharID );	return m_ChamoGuest;
		case CDefine.Darje_Char_ID:			if( m_DarjeGuest == null )	m_DarjeGuest = Create_Special( _CharID );	return m_DarjeGuest;
		case CDefine.Mate_Char_ID:			if( m_MateGuest == null )	m_MateGuest = Create_Special( _CharID );	return m_MateGuest;
		case CDefine.Alway_Limite_Char_ID:	if( m_LimitGuest == null )	m_LimitGuest = Create_Special( _CharID );	return m_LimitGuest;
		}
		return null;
	}

	/// <summary>
	/// A quest to offer shows the giver's balloon; other states hide it.
	/// </summary>
	static Guest_Icon.QuestState ToIconState( QuestData.HaveQuestState _State )
	{
		switch( _State )
		{
		case QuestData.HaveQuestState.HaveQuest_NotAccept_State:
		case QuestData.HaveQuestState.HaveQuest_StandBy_State:
			return Guest_Icon.QuestState.Quest_Have;
		case QuestData.HaveQuestState.HaveQuest_Progress_State:
			return Guest_Icon.QuestState.Quest_Ing;
		case QuestData.HaveQuestState.HaveQuest_End_State:
			return Guest_Icon.QuestState.Quest_End;
		default:
			return Guest_Icon.QuestState.Quest_None;
		}
	}

	/// <summary>
	/// A character holds a quest: its giver comes into the house and shows the quest's state.
	/// </summary>
	public static void AddHaveQuest( int _CharID, QuestData.HaveQuestState _State )
	{
		Guest_Special _Guest = Get_QuestGuest( _CharID );
		if( _Guest == null )
			return;

		_Guest.m_NotShow = false;
		_Guest.Show( m_IsShow && Global.Is_Show_Guest != 0 );
		_Guest.SetQuestState( ToIconState( _State ) );
	}

	public static void ChangeQuest( int _CharID, QuestData.HaveQuestState _State )
	{
		Guest_Special _Guest = Get_QuestGuest( _CharID );
		if( _Guest == null )
			return;

		_Guest.SetQuestState( ToIconState( _State ) );
	}
}
