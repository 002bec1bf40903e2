using UnityEngine;

/// <summary>
/// Settings of the main camera ("Main Camera", child 0 of ParentCamera): automatic zoom speeds, the
/// circle the view may pan in and the zoom sensitivity, all from view_attribute for the globe's
/// floors; and ParentCamera, whose Animation holds the camera's opening move.
/// </summary>
public class CameraControl : MonoBehaviour
{
	public float m_ZoomIn_Speed = 100f;
	public float m_ZoomOut_Speed = 100f;

	public GameObject m_GO_CamAni = null;
	public float m_BoundaryCircleSize = 0f;
	public int m_ZoomSensitive = 0;

	public void Set_Cam_Ani( GameObject _GO )
	{
		m_GO_CamAni = _GO;
	}

	/// <summary>
	/// Radius, in world units, that the camera's centre may move from the world's centre.
	/// </summary>
	public void SetBondaryCircleSize( float _Size )
	{
		m_BoundaryCircleSize = _Size;
	}

	public void SetZoomSensitive( int _Sensitive )
	{
		m_ZoomSensitive = _Sensitive;
	}
}
