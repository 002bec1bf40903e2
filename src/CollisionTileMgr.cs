using UnityEngine;

/// <summary>
/// The tile marker under the building being placed in edit mode: child "ok" where the building
/// fits, "ng" where it does not, sized to its footprint. Shown on the collision-box layer.
/// </summary>
public static class CollisionTileMgr
{
	static GameObject m_GO = null;
	static GameObject m_GO_Ok = null;
	static GameObject m_GO_Ng = null;
	static bool m_IsShow = false;
	static bool m_IsOk = true;

	public static void Initialize()
	{
		m_GO = new GameObject( "CollisionTile" );
		m_GO_Ok = new GameObject( "ok" );
		m_GO_Ng = new GameObject( "ng" );
		m_GO_Ok.transform.parent = m_GO.transform;
		m_GO_Ng.transform.parent = m_GO.transform;

		m_IsShow = false;
		m_IsOk = true;
		ObjLoader.SetLayer_Not_Render( m_GO );
	}

	/// <summary>
	/// Puts the marker under the building and picks its colour.
	/// </summary>
	public static void Refresh( BuildingData _pBD, bool _IsOk )
	{
		m_IsOk = _IsOk;

		Vector3 _Pos = TileMgr.GetCenterPos( _pBD.GetIndex(), _pBD.GetWidth(), _pBD.GetHeight() );
		_Pos.y = CDefine.Default_Floor_height;
		m_GO.transform.position = _Pos;
		m_GO.transform.localScale = new Vector3( _pBD.GetWidth() * TileMgr.TILE_SIZE, 1f, _pBD.GetHeight() * TileMgr.TILE_SIZE );

		Show( m_IsShow );
	}

	public static void Show( bool _IsShow )
	{
		m_IsShow = _IsShow;

		if( _IsShow == false )
		{
			ObjLoader.SetLayer_Not_Render( m_GO );
			return;
		}

		ObjLoader.SetLayer( m_GO_Ok, m_IsOk ? CDefine.Layer_CollisionBox : CDefine.Layer_not_Render );
		ObjLoader.SetLayer( m_GO_Ng, m_IsOk ? CDefine.Layer_not_Render : CDefine.Layer_CollisionBox );
		m_GO.layer = CDefine.Layer_CollisionBox;
	}
}
