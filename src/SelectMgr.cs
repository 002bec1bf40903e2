using UnityEngine;

/// <summary>
/// The selection mark above the building chosen in edit mode, on the building layer while shown.
/// </summary>
public static class SelectMgr
{
	static GameObject m_GO = null;

	public static void Initialize()
	{
		m_GO = new GameObject( "SelectMark" );
		ObjLoader.SetLayer_Not_Render( m_GO );
	}

	public static void Select( BuildingData _pBD )
	{
		m_GO.transform.position = _pBD.GetPos() + Vector3.up * CDefine._coop_effect_y;
	}

	public static void Show( bool _IsShow )
	{
		if( _IsShow )
		{
			ObjLoader.SetLayer( m_GO, CDefine.Layer_BG_Building );
		}
		else
		{
			ObjLoader.SetLayer_Not_Render( m_GO );
		}
	}
}
