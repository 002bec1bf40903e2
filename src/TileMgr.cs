using UnityEngine;

/// <summary>
/// The tile grid: CDefine.MaxTileCount() tiles a side, TILE_SIZE world units each, tile (x, y) at
/// world (x, -y) * TILE_SIZE on the ground (y = 0). A floor is 7 x 7 tiles. Each tile remembers the
/// building on it in three layers: floor pieces, walls, and every other object.
/// A building's index is its centre tile; its footprint is its size in tiles around it.
/// </summary>
public static class TileMgr
{
	public const float TILE_SIZE = 0.1f;
	public const int FLOOR_TILE = 7;

	public const int LAYER_FLOOR = 0;
	public const int LAYER_WALL = 1;
	public const int LAYER_OBJECT = 2;
	const int LAYER_COUNT = 3;

	static BuildingData[,,] m_Tiles = null;
	static int m_Count = 0;
	static bool m_IsLog = false;

	public static void Initialize()
	{
		m_Count = CDefine.MaxTileCount();
		m_Tiles = new BuildingData[ LAYER_COUNT, m_Count, m_Count ];

		m_IsLog = Global.m_GameInfo._Log_TileMgr;
	}

	public static int GetCount()
	{
		return m_Count;
	}

	public static bool IsInside( int _x, int _y )
	{
		return _x >= 0 && _y >= 0 && _x < m_Count && _y < m_Count;
	}

	/// <summary>
	/// True when the tile lies in the circle of the bought globe (the area CircleGrid draws).
	/// </summary>
	public static bool IsInLimit( int _x, int _y )
	{
		if( IsInside( _x, _y ) == false )
			return false;

		float _Center = CDefine.CenterTileIndex();
		float _Half = Global.Get_Limit_Tile_Count() * 0.5f;
		float _dx = _x + 0.5f - _Center;
		float _dy = _y + 0.5f - _Center;

		return _dx * _dx + _dy * _dy <= _Half * _Half;
	}

	//============================================================
	// index <-> position
	//============================================================
	public static void IndexToPos( int _x, int _y, out Vector3 _Pos, eTPosType _Type )
	{
		float _Offset = (int)_Type * 0.5f;
		_Pos = new Vector3( ( _x + _Offset ) * TILE_SIZE, 0f, -( _y + _Offset ) * TILE_SIZE );
	}

	/// <summary>
	/// The tile that holds the position, clamped to the grid.
	/// </summary>
	public static void CenterPosToIndex_Quality( ref Vector3 _Pos, out Point _Index )
	{
		int _x = Mathf.FloorToInt( _Pos.x / TILE_SIZE );
		int _y = Mathf.FloorToInt( -_Pos.z / TILE_SIZE );

		_Index = new Point( Mathf.Clamp( _x, 0, m_Count - 1 ), Mathf.Clamp( _y, 0, m_Count - 1 ) );
	}

	public static Point FloorIndex_To_FloorCenterIndex( int _FloorX, int _FloorY )
	{
		return new Point( _FloorX * FLOOR_TILE + FLOOR_TILE / 2, _FloorY * FLOOR_TILE + FLOOR_TILE / 2 );
	}

	/// <summary>
	/// The ground point under a screen position: the main camera's ray through it, cut with y = 0.
	/// False when the ray never meets the ground.
	/// </summary>
	public static bool ScreenToGround( Vector3 _Screen, out Vector3 _Pos )
	{
		Camera _Cam = Global.GetMainCamera();
		float _vx = _Screen.x / Screen.width;
		float _vy = _Screen.y / Screen.height;

		Vector3 _Near = _Cam.ViewportToWorldPoint( new Vector3( _vx, _vy, 1f ) );
		Vector3 _Far = _Cam.ViewportToWorldPoint( new Vector3( _vx, _vy, 2f ) );
		Vector3 _Ray = _Far - _Near;

		if( _Ray.y > -0.0001f )
		{
			_Pos = _Near;
			return false;
		}

		_Pos = _Near + _Ray * ( -_Near.y / _Ray.y );
		_Pos.y = 0f;
		return true;
	}

	/// <summary>
	/// The tile under a screen position, or (-1, -1) off the grid; _Pos is the ground point.
	/// </summary>
	public static void ScreenToIndex( Vector3 _Screen, out Point _Index, out Vector3 _Pos )
	{
		_Index = new Point( -1, -1 );

		if( ScreenToGround( _Screen, out _Pos ) == false )
			return;

		int _x = Mathf.FloorToInt( _Pos.x / TILE_SIZE );
		int _y = Mathf.FloorToInt( -_Pos.z / TILE_SIZE );
		if( IsInside( _x, _y ) )
			_Index = new Point( _x, _y );
	}

	/// <summary>
	/// The tile at the centre of the screen, or (-1, -1) when the centre is off the grid.
	/// </summary>
	public static void GetCenterIndex_byScreen( out Point _Index, out Vector3 _Pos )
	{
		ScreenToIndex( new Vector3( Screen.width * 0.5f, Screen.height * 0.5f, 0f ), out _Index, out _Pos );

		if( m_IsLog )
			Util.LogP( "TileMgr.GetCenterIndex_byScreen", _Index );
	}

	//============================================================
	// footprint
	//============================================================
	public static int GetLayer( BuildingData _pBD )
	{
		switch( _pBD.GetDbType() )
		{
		case eDbType.Floor:		return LAYER_FLOOR;
		case eDbType.Wall:		return LAYER_WALL;
		default:				return LAYER_OBJECT;
		}
	}

	/// <summary>
	/// First tile and size of a footprint centred on the index.
	/// </summary>
	public static void GetRect( Point _Index, int _Width, int _Height, out int _x, out int _y )
	{
		_x = _Index.x - ( _Width - 1 ) / 2;
		_y = _Index.y - ( _Height - 1 ) / 2;
	}

	/// <summary>
	/// World position of the centre of a footprint.
	/// </summary>
	public static Vector3 GetCenterPos( Point _Index, int _Width, int _Height )
	{
		int _x, _y;
		GetRect( _Index, _Width, _Height, out _x, out _y );

		Vector3 _Start, _End;
		IndexToPos( _x, _y, out _Start, eTPosType.start );
		IndexToPos( _x + _Width - 1, _y + _Height - 1, out _End, eTPosType.end );

		return ( _Start + _End ) * 0.5f;
	}

	public static BuildingData Get( int _Layer, int _x, int _y )
	{
		if( IsInside( _x, _y ) == false )
			return null;

		return m_Tiles[ _Layer, _x, _y ];
	}

	/// <summary>
	/// The building under a tile: an object first, then a wall, then the floor piece.
	/// </summary>
	public static BuildingData GetTopBuilding( Point _Index )
	{
		for( int _Layer = LAYER_OBJECT; _Layer >= LAYER_FLOOR; --_Layer )
		{
			BuildingData _pBD = Get( _Layer, _Index.x, _Index.y );
			if( _pBD != null )
				return _pBD;
		}
		return null;
	}

	public static void Set( BuildingData _pBD )
	{
		Fill( _pBD, _pBD );
	}

	public static void Clear( BuildingData _pBD )
	{
		Fill( _pBD, null );
	}

	static void Fill( BuildingData _pBD, BuildingData _Value )
	{
		int _Layer = GetLayer( _pBD );
		int _w = _pBD.GetWidth();
		int _h = _pBD.GetHeight();
		int _x0, _y0;
		GetRect( _pBD.GetIndex(), _w, _h, out _x0, out _y0 );

		for( int _x = _x0; _x < _x0 + _w; ++_x )
		{
			for( int _y = _y0; _y < _y0 + _h; ++_y )
			{
				if( IsInside( _x, _y ) == false )
					continue;

				// Clearing leaves tiles that another building has taken since.
				if( _Value == null && m_Tiles[ _Layer, _x, _y ] != _pBD )
					continue;

				m_Tiles[ _Layer, _x, _y ] = _Value;
			}
		}
	}

	//============================================================
	// emptiness
	//============================================================
	/// <summary>
	/// A floor piece may be stored or sold only when no wall or object stands on it.
	/// </summary>
	public static bool IsEmptyOnThisFloor( BuildingData _pBD )
	{
		int _w = _pBD.GetWidth();
		int _h = _pBD.GetHeight();
		int _x0, _y0;
		GetRect( _pBD.GetIndex(), _w, _h, out _x0, out _y0 );

		for( int _x = _x0; _x < _x0 + _w; ++_x )
		{
			for( int _y = _y0; _y < _y0 + _h; ++_y )
			{
				if( Get( LAYER_WALL, _x, _y ) != null || Get( LAYER_OBJECT, _x, _y ) != null )
					return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Whether the building fits with its centre on the index: every tile inside the globe and free on
	/// its layer (tiles it already holds count as free); walls and inside objects need a floor under
	/// every tile, outside objects need none.
	/// </summary>
	public static bool IsPlaceable( BuildingData _pBD, Point _Index )
	{
		int _Layer = GetLayer( _pBD );
		bool _NeedFloor = _Layer != LAYER_FLOOR && _pBD.GetLayerType() != eLayerType.Exterior;
		int _w = _pBD.GetWidth();
		int _h = _pBD.GetHeight();
		int _x0, _y0;
		GetRect( _Index, _w, _h, out _x0, out _y0 );

		for( int _x = _x0; _x < _x0 + _w; ++_x )
		{
			for( int _y = _y0; _y < _y0 + _h; ++_y )
			{
				if( IsInLimit( _x, _y ) == false )
					return false;

				BuildingData _On = m_Tiles[ _Layer, _x, _y ];
				if( _On != null && _On != _pBD )
					return false;

				if( _NeedFloor && m_Tiles[ LAYER_FLOOR, _x, _y ] == null )
					return false;
			}
		}
		return true;
	}

	/// <summary>
	/// A guest may stand on a tile with no wall or object; normal guests also need a floor.
	/// </summary>
	public static bool IsWalkable( int _x, int _y, bool _IsManager )
	{
		if( IsInLimit( _x, _y ) == false )
			return false;

		if( m_Tiles[ LAYER_WALL, _x, _y ] != null || m_Tiles[ LAYER_OBJECT, _x, _y ] != null )
			return false;

		return _IsManager || m_Tiles[ LAYER_FLOOR, _x, _y ] != null;
	}

	/// <summary>
	/// The nearest index from the building's own where it fits, searched in growing squares; each
	/// square starts on the _Dir side. Falls back to the building's index when nothing fits.
	/// </summary>
	public static void GetEmptyIndex( BuildingData _pBD, out Point _Index, eDir _Dir )
	{
		Point _Start = _pBD.GetIndex();
		_Index = _Start;

		for( int _r = 0; _r < m_Count; ++_r )
		{
			for( int _Side = 0; _Side < 4; ++_Side )
			{
				eDir _d = (eDir)( ( (int)_Dir + _Side ) % 4 );
				for( int _i = -_r; _i <= _r; ++_i )
				{
					Point _p;
					switch( _d )
					{
					case eDir.Right:	_p = new Point( _Start.x + _r, _Start.y + _i ); break;
					case eDir.Down:		_p = new Point( _Start.x + _i, _Start.y + _r ); break;
					case eDir.Left:		_p = new Point( _Start.x - _r, _Start.y + _i ); break;
					default:			_p = new Point( _Start.x + _i, _Start.y - _r ); break;
					}

					if( IsPlaceable( _pBD, _p ) )
					{
						_Index = _p;
						if( m_IsLog )
							Util.LogP( "TileMgr.GetEmptyIndex " + _pBD.GetItemCode(), _Index );
						return;
					}
				}
			}
		}
	}
}
