using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Walks a guest's model (the root of a 3D_data/Prefab/_Cha prefab) along its way points.
/// Update steps once a frame and reports Complete when the last point is reached; the engine also
/// calls Update by name every frame, so a second call in the same frame only reports.
/// </summary>
public class GuestMove : MonoBehaviour
{
	public enum eResult
	{
		Moving,
		Complete,
	}

	public float m_Speed = 0.15f;		// world units a second

	Guest m_Guest = null;
	List<Vector3> m_Path = new List<Vector3>();
	int m_PathIndex = 0;
	bool m_IsShow = true;
	int m_LastFrame = -1;
	eResult m_LastResult = eResult.Complete;

	public void Initialize( Guest _Guest )
	{
		m_Guest = _Guest;
		m_Path.Clear();
		m_PathIndex = 0;
		m_LastResult = eResult.Complete;
	}

	public void SetPath( List<Vector3> _Path )
	{
		m_Path = _Path;
		m_PathIndex = 0;
		m_LastResult = ( m_Path.Count > 0 ) ? eResult.Moving : eResult.Complete;
	}

	/// <summary>
	/// A hidden guest keeps walking but plays no animation.
	/// </summary>
	public void Show( bool _IsShow )
	{
		m_IsShow = _IsShow;
		if( m_Guest != null && m_Guest.m_pAni != null && _IsShow == false )
			m_Guest.m_pAni.Stop();
	}

	public bool IsShow()
	{
		return m_IsShow;
	}

	public int Update()
	{
		if( m_Guest == null || m_LastFrame == Time.frameCount )
			return (int)m_LastResult;

		m_LastFrame = Time.frameCount;

		if( m_PathIndex >= m_Path.Count )
		{
			m_LastResult = eResult.Complete;
			return (int)m_LastResult;
		}

		Vector3 _Pos = transform.position;
		Vector3 _Target = m_Path[ m_PathIndex ];
		_Target.y = _Pos.y;

		Vector3 _Dir = _Target - _Pos;
		if( _Dir.sqrMagnitude > 0f )
			transform.rotation = Quaternion.LookRotation( _Dir );

		transform.position = Vector3.MoveTowards( _Pos, _Target, m_Speed * Time.deltaTime );
		if( ( transform.position - _Target ).sqrMagnitude < 0.000001f )
			++m_PathIndex;

		m_LastResult = ( m_PathIndex >= m_Path.Count ) ? eResult.Complete : eResult.Moving;
		return (int)m_LastResult;
	}
}
