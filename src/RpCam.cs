using UnityEngine;

/// <summary>
/// Places the main camera: it looks at a centre point on the ground from a fixed angle, at a
/// distance set by the zoom rate (0 nearest, 1 farthest). Drags pan the centre under the finger;
/// Zoom_byRate moves the rate at CameraControl's zoom speed (percent a second). When the zoom
/// crosses a distance band, balloons, guests and the UI are refreshed for it.
/// </summary>
public class RpCam : MonoBehaviour
{
	const float DISTANCE_NEAR = 1.5f;
	const float DISTANCE_FAR = 12f;
	const float PITCH = 45f;
	const float YAW = 45f;

	Vector3 m_Center = Vector3.zero;
	float m_Pitch = PITCH;
	float m_Yaw = YAW;
	float m_ZoomRate = 0.5f;
	float m_TargetZoomRate = 0.5f;

	bool m_IsDrag = false;
	Vector3 m_DragGround = Vector3.zero;

	CameraControl m_CamControl = null;

	void Awake()
	{
		m_CamControl = GetComponent<CameraControl>();
		Initialize_Rotation();
		Initialize_Position();
	}

	/// <summary>
	/// Back to the middle of the world at the default zoom.
	/// </summary>
	public void Initialize_Position()
	{
		int _Center = CDefine.CenterTileIndex();
		TileMgr.IndexToPos( _Center, _Center, out m_Center, eTPosType.start );

		m_ZoomRate = m_TargetZoomRate = Global.Percent_DefaultView;
		m_IsDrag = false;
		Apply();
	}

	public void Initialize_Rotation()
	{
		m_Pitch = PITCH;
		m_Yaw = YAW;
		Apply();
	}

	public void Clear_Drag()
	{
		m_IsDrag = false;
	}

	public float Get_Zoom_Rate()
	{
		return m_ZoomRate;
	}

	public void Zoom_byRate( float _Rate )
	{
		m_TargetZoomRate = Mathf.Clamp01( _Rate );
	}

	public void SetCenterPos( Vector3 _Pos )
	{
		m_Center = Clamp_Center( _Pos );
		Apply();
	}

	/// <summary>
	/// A drag starts at the ground point under the finger.
	/// </summary>
	public void Drag_Begin( Vector3 _Screen )
	{
		m_IsDrag = TileMgr.ScreenToGround( _Screen, out m_DragGround );
	}

	/// <summary>
	/// Moves the centre so that the ground point where the drag began stays under the finger.
	/// </summary>
	public void Drag( Vector3 _Screen )
	{
		if( m_IsDrag == false || Global.IsEnableCamScroll() == false )
			return;

		Vector3 _Ground;
		if( TileMgr.ScreenToGround( _Screen, out _Ground ) == false )
			return;

		SetCenterPos( m_Center + ( m_DragGround - _Ground ) );
	}

	Vector3 Clamp_Center( Vector3 _Pos )
	{
		Vector3 _Mid;
		int _Center = CDefine.CenterTileIndex();
		TileMgr.IndexToPos( _Center, _Center, out _Mid, eTPosType.start );

		// Until view_attribute sets a boundary, the globe's own circle bounds the view.
		float _Radius = m_CamControl.m_BoundaryCircleSize;
		if( _Radius <= 0f )
			_Radius = Global.Get_Limit_Tile_Count() * 0.5f * TileMgr.TILE_SIZE;

		Vector3 _Off = _Pos - _Mid;
		_Off.y = 0f;
		if( _Off.magnitude > _Radius )
			_Off = _Off.normalized * _Radius;

		return _Mid + _Off;
	}

	void Update()
	{
		if( m_ZoomRate == m_TargetZoomRate )
			return;

		float _Speed = ( m_TargetZoomRate < m_ZoomRate ) ? m_CamControl.m_ZoomIn_Speed : m_CamControl.m_ZoomOut_Speed;
		m_ZoomRate = Mathf.MoveTowards( m_ZoomRate, m_TargetZoomRate, _Speed * 0.01f * Time.deltaTime );
		Apply();

		eDistanceType _Prev = Global.Get_DistanceType();
		Global.Refresh_DistanceType();
		if( _Prev != Global.Get_DistanceType() )
		{
			BuildingMgr.Show_BalloonUI_All_By_Zoom();
			GuestMgr.Show_All_By_Zoom();
			UiMain.Show_All_By_Zoom();
		}
	}

	void Apply()
	{
		float _Distance = Mathf.Lerp( DISTANCE_NEAR, DISTANCE_FAR, m_ZoomRate );
		transform.position = m_Center + Quaternion.Euler( m_Pitch, m_Yaw, 0f ) * new Vector3( 0f, 0f, -_Distance );
		transform.LookAt( m_Center );
	}
}
