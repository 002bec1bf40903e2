using UnityEngine;

/// <summary>
/// The quest guide arrow over a building (UI_data/0_prefab/1_common/ui_common_img_guideArrow), made on
/// its first show under the balloon parent. Show sets whether this building wants the arrow; GuideShow
/// lets or stops every arrow at once (off while a quest window covers the map), keeping that wish.
/// </summary>
public class GuideUI
{
	private GameObject	m_GO = null;
	private bool		m_IsShow = false;
	private bool		m_IsEnable = true;
	private int			m_GuideType = 0;

	private float		m_Parent_Z = 0f;
	private float		m_Gap_Z = 0f;
	private Vector3		m_Pos = new Vector3();

	// Height of the arrow over the building's origin: over the balloon by default, lower for guide
	// type 4 (a table that waits to be started has no balloon to clear).
	private const float	m_Offset_Y = 0.25f;
	private const float	m_Offset_Y_Type4 = 0.1f;

	public void Set_Z( float _Gap_Z )
	{
		m_Gap_Z = _Gap_Z;

		if( null == m_GO )
			return;

		m_Pos = m_GO.transform.position;
		m_Pos.z = m_Parent_Z + m_Gap_Z;
		m_GO.transform.position = m_Pos;
	}

	public void Show( bool _IsShow , Vector3 _Pos )
	{
		Show( _IsShow, _Pos, 0 );
	}

	/// <summary>
	/// _Pos is the caller's cached UI position; the arrow is placed by Update from the building.
	/// </summary>
	public void Show( bool _IsShow , Vector3 _Pos , int _GuideType )
	{
		m_IsShow = _IsShow;
		m_GuideType = _GuideType;

		if( _IsShow && null == m_GO )
		{
			Transform _parent = Global.Get_BalloonUI_Parent( false );
			m_Parent_Z = Global.Get_BalloonUI_Parent_Z( false );

			m_GO = ObjLoader.Create( "UI_data/0_prefab/1_common/", "ui_common_img_guideArrow", _parent );
		}

		Refresh_Layer();
	}

	public void GuideShow( bool _Flag )
	{
		m_IsEnable = _Flag;

		Refresh_Layer();
	}

	private void Refresh_Layer()
	{
		if( null == m_GO )
			return;

		if( m_IsShow && m_IsEnable )
			ObjLoader.SetLayer_UI( m_GO );
		else
			ObjLoader.SetLayer_Not_Render( m_GO );
	}

	/// <summary>
	/// Follows the building: _WorldPos is the building's origin.
	/// </summary>
	public void Update( Vector3 _WorldPos )
	{
		if( null == m_GO || false == m_IsShow )
			return;

		_WorldPos.y += ( 4 == m_GuideType ) ? m_Offset_Y_Type4 : m_Offset_Y;

		m_Pos = Global.GetUICamera().ViewportToWorldPoint( Global.GetMainCamera().WorldToViewportPoint( _WorldPos ) );
		m_Pos.z = m_Parent_Z + m_Gap_Z;

		m_GO.transform.position = m_Pos;
	}

	public void Release()
	{
		m_IsShow = false;

		ObjLoader.Destroy( m_GO );
		m_GO = null;
	}
}
