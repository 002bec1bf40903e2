using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Gain effects. Create_1 pops a 3D effect (3D_data/Prefab/_Effect/eff_get_(kind)) that rises from
/// a building or guest for a second; Create_FlyingEffect_2 sends up to five icons
/// (UI_data/0_prefab/2_icon/ui_icon_get_(kind)) from there to the kind's place in the top user
/// panel, one after another. Places are per house: in a friend's house every gain flies to the
/// visitor's panel.
/// </summary>
public static class GetEffectMgr
{
	class Effect
	{
		public GameObject m_GO;
		public float m_Time;
		public float m_Life;
		public Vector3 m_From;
		public Vector3 m_To;
	}

	const float POP_TIME = 1f;
	const float POP_HEIGHT = 0.3f;
	const float FLY_TIME = 0.8f;
	const float FLY_GAP = 0.1f;
	const int FLY_MAX = 5;

	static readonly string[] NAME = { "exp", "coin", "candy", "heart", "mp", "sugar", "coop" };

	// Viewport points of the user panel's counters, in eGetEffectType order.
	static readonly Vector2[] DEST_MY =
	{
		new Vector2( 0.08f, 0.94f ), new Vector2( 0.26f, 0.94f ), new Vector2( 0.44f, 0.94f ), new Vector2( 0.62f, 0.94f ),
		new Vector2( 0.80f, 0.94f ), new Vector2( 0.80f, 0.94f ), new Vector2( 0.50f, 0.94f ),
	};
	static readonly Vector2 DEST_OTHER = new Vector2( 0.12f, 0.90f );

	static List<Effect> m_List = new List<Effect>();
	static Vector3[] m_Destination = new Vector3[ (int)eGetEffectType.Max ];

	public static void Create_1( Vector3 _Pos, int _UKey, eDbType _DbType, eGetEffectType _Type, bool _IsCoop = false )
	{
		GameObject _GO = ObjLoader.Create( "3D_data/Prefab/_Effect/", "eff_get_" + NAME[ (int)_Type ], _Pos );
		if( _GO != null )
		{
			Effect _e = new Effect();
			_e.m_GO = _GO;
			_e.m_Life = POP_TIME;
			_e.m_From = _Pos;
			_e.m_To = _Pos + Vector3.up * POP_HEIGHT;
			m_List.Add( _e );
		}

		// A coin from a building that friends may join shows the coop gain beside it.
		if( _IsCoop )
			Create_1( _Pos + Vector3.right * TileMgr.TILE_SIZE, _UKey, _DbType, eGetEffectType.Coop );
	}

	/// <summary>
	/// Where the gain starts on the UI camera: over its building, or its heart guest, or the screen's
	/// middle.
	/// </summary>
	static Vector3 Get_Start( int _UKey, eDbType _DbType )
	{
		Camera _UiCam = Global.GetUICamera();
		Vector3 _Viewport = new Vector3( 0.5f, 0.5f, 0f );

		if( _DbType == eDbType.HeartGuest )
		{
			HG _HG = HGMgr.Get( _UKey );
			if( _HG != null && _HG.m_Guest != null )
				_Viewport = Global.GetMainCamera().WorldToViewportPoint( _HG.m_Guest.m_GO.transform.position );
		}
		else
		{
			BuildingData _pBD = BuildingMgr.Get( _UKey, _DbType );
			if( _pBD != null )
				_Viewport = Global.GetMainCamera().WorldToViewportPoint( _pBD.GetPos() );
		}

		_Viewport.z = 0f;
		return _UiCam.ViewportToWorldPoint( _Viewport );
	}

	public static void Create_FlyingEffect_2( int _UKey, eDbType _DbType, int _Count, eGetEffectType _Type )
	{
		Refresh_Destination();

		Vector3 _From = Get_Start( _UKey, _DbType );
		Transform _Parent = Global.GetUICamera().transform;

		int _Max = Mathf.Min( _Count, FLY_MAX );
		for( int i = 0; i < _Max; ++i )
		{
			GameObject _GO = ObjLoader.Create( "UI_data/0_prefab/2_icon/", "ui_icon_get_" + NAME[ (int)_Type ], _Parent );
			if( _GO == null )
				continue;

			ObjLoader.SetLayer_UI( _GO );
			_GO.transform.position = _From;

			Effect _e = new Effect();
			_e.m_GO = _GO;
			_e.m_Time = -i * FLY_GAP;
			_e.m_Life = FLY_TIME;
			_e.m_From = _From;
			_e.m_To = m_Destination[ (int)_Type ];
			m_List.Add( _e );
		}
	}

	/// <summary>
	/// Places of the counters for the house now loaded.
	/// </summary>
	public static void Refresh_Destination()
	{
		Camera _UiCam = Global.GetUICamera();
		bool _IsMyHouse = Global.Get_IsMyHouse();

		for( int i = 0; i < m_Destination.Length; ++i )
		{
			Vector2 _v = _IsMyHouse ? DEST_MY[ i ] : DEST_OTHER;
			m_Destination[ i ] = _UiCam.ViewportToWorldPoint( new Vector3( _v.x, _v.y, 0f ) );
		}
	}

	public static void Update( float _DeltaTime )
	{
		for( int i = 0; i < m_List.Count; ++i )
		{
			Effect _e = m_List[ i ];
			_e.m_Time += _DeltaTime;

			if( _e.m_Time >= _e.m_Life )
			{
				ObjLoader.Destroy( _e.m_GO );
				m_List.RemoveAt( i );
				--i;
				continue;
			}

			if( _e.m_Time > 0f )
				_e.m_GO.transform.position = Vector3.Lerp( _e.m_From, _e.m_To, _e.m_Time / _e.m_Life );
		}
	}

	public static void Release()
	{
		foreach( Effect _e in m_List )
		{
			ObjLoader.Destroy( _e.m_GO );
		}
		m_List.Clear();
	}
}
