using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Walking paths for guests: the shortest way over walkable tiles (4 neighbours), as tile centres.
/// The search buffers are kept between paths and dropped by Release.
/// </summary>
public static class WayPtMgr
{
	static int[,] m_From = null;
	static int m_Size = 0;

	/// <summary>
	/// Tile centres from the start (excluded) to the goal. With no way over walkable tiles the
	/// guest goes straight to the goal.
	/// </summary>
	public static List<Vector3> GetPath( Point _Start, Point _Goal, bool _IsManager )
	{
		List<Vector3> _Path = new List<Vector3>();
		int _Count = TileMgr.GetCount();

		if( m_From == null || m_Size != _Count )
		{
			m_Size = _Count;
			m_From = new int[ m_Size, m_Size ];
		}

		for( int x = 0; x < m_Size; ++x )
			for( int y = 0; y < m_Size; ++y )
				m_From[ x, y ] = -1;

		Queue<Point> _Open = new Queue<Point>();
		_Open.Enqueue( _Start );
		m_From[ _Start.x, _Start.y ] = _Start.x * m_Size + _Start.y;

		int[] _dx = { 1, 0, -1, 0 };
		int[] _dy = { 0, 1, 0, -1 };
		bool _IsFound = false;

		while( _Open.Count > 0 )
		{
			Point _p = _Open.Dequeue();
			if( _p.x == _Goal.x && _p.y == _Goal.y )
			{
				_IsFound = true;
				break;
			}

			for( int i = 0; i < 4; ++i )
			{
				int _x = _p.x + _dx[ i ];
				int _y = _p.y + _dy[ i ];
				if( TileMgr.IsInside( _x, _y ) == false || m_From[ _x, _y ] != -1 )
					continue;
				if( TileMgr.IsWalkable( _x, _y, _IsManager ) == false && ( _x != _Goal.x || _y != _Goal.y ) )
					continue;

				m_From[ _x, _y ] = _p.x * m_Size + _p.y;
				_Open.Enqueue( new Point( _x, _y ) );
			}
		}

		Vector3 _Pos;
		if( _IsFound == false )
		{
			TileMgr.IndexToPos( _Goal.x, _Goal.y, out _Pos, eTPosType.center );
			_Path.Add( _Pos );
			return _Path;
		}

		Point _Cur = _Goal;
		while( _Cur.x != _Start.x || _Cur.y != _Start.y )
		{
			TileMgr.IndexToPos( _Cur.x, _Cur.y, out _Pos, eTPosType.center );
			_Path.Insert( 0, _Pos );

			int _Prev = m_From[ _Cur.x, _Cur.y ];
			_Cur = new Point( _Prev / m_Size, _Prev % m_Size );
		}

		return _Path;
	}

	public static void Release()
	{
		m_From = null;
		m_Size = 0;
	}
}
