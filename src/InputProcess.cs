using UnityEngine;

/// <summary>
/// Mouse input in the player's own house. A press and release that stays within DRAG_PIXEL is a tap
/// on what is under the pointer; a longer move drags the camera (or, in edit mode, the building being
/// placed when the press began on it). Nothing is rendered here, so what is under the pointer is
/// found on the ground: the main camera's ray through the pointer gives a ground point and its tile;
/// a guest within PICK_GUEST of that point is hit first, else the building on that tile (TileMgr).
/// Playing with no input for CDefine.DeltaTimeForViewMode_Max seconds switches to view mode and zooms
/// out with the view panel, as the rotate button does; a tap there comes back to the default zoom.
/// </summary>
public class InputProcess
{
	protected const float DRAG_PIXEL = 10f;
	protected const float PICK_GUEST = 0.15f;

	protected bool m_IsLog = false;
	protected Vector3 m_DownPos = Vector3.zero;
	protected bool m_IsDragging = false;
	protected bool m_IsMovingPreview = false;
	protected Point m_GrabOffset = new Point( 0, 0 );
	protected float m_Time_ForViewMode = 0f;

	public InputProcess()
	{
		m_IsLog = Global.m_GameInfo._Log_InputProcess;
	}

	protected void __Log( string _log )
	{
		if( m_IsLog )
			Util.Log( GetType().Name + "] " + _log );
	}

	protected bool IsMoved()
	{
		return ( Input.mousePosition - m_DownPos ).magnitude >= DRAG_PIXEL;
	}

	//============================================================
	// Playing
	//============================================================
	public virtual void Playing_MouseDown_L()
	{
		ResetTime_ForViewMode();

		m_DownPos = Input.mousePosition;
		m_IsDragging = false;
		Global.Get_RpCam().Drag_Begin( m_DownPos );
	}

	public virtual void Playing_Mouse_L( float _DeltaTime )
	{
		ResetTime_ForViewMode();

		if( m_IsDragging == false && IsMoved() == false )
			return;

		m_IsDragging = true;
		Global.Get_RpCam().Drag( Input.mousePosition );
	}

	public virtual void Playing_MouseUp_L()
	{
		ResetTime_ForViewMode();
		Global.Get_RpCam().Clear_Drag();

		// A touch on the UI counts as a touch, and taps nothing behind it.
		if( UICamera.hoveredObject != null )
			return;

		if( GameStateMgr.State == eGameState.ViewMode )
		{
			GameStateMgr.SetState( GameStateMgr.PrevStateToViewMode );
			Global.Get_RpCam().Zoom_byRate( Global.Percent_DefaultView );
			return;
		}

		if( m_IsDragging || IsMoved() )
		{
			m_IsDragging = false;
			return;
		}

		// A popup takes the whole screen's touches.
		if( MsgBox.GetCount() > 0 )
			return;

		Click_Object( Input.mousePosition );
	}

	protected void Click_Object( Vector3 _Screen )
	{
		Point _Index;
		Vector3 _Ground;
		TileMgr.ScreenToIndex( _Screen, out _Index, out _Ground );
		if( _Index.x == -1 )
			return;

		Guest _Guest = GuestMgr.Pick( _Ground, PICK_GUEST );
		if( _Guest != null )
		{
			__Log( "Click guest " + _Guest.m_ID );
			Click_Guest( _Guest );
			return;
		}

		BuildingData _pBD = TileMgr.GetTopBuilding( _Index );
		if( _pBD != null )
		{
			__Log( "Click building " + _pBD.GetItemCode() + " UKey " + _pBD.GetUKey() );
			Click_Building( _pBD );
			return;
		}

		// A tap on the empty ground closes the building's action bar.
		if( UiMain.Get_IsShowing( eUI.UnderBt ) )
		{
			UiMain.Hide_UnderBt();
			UiMain.Show_DefaultUI( true );
		}
	}

	protected virtual void Click_Guest( Guest _Guest )
	{
		_Guest.Click();
	}

	protected virtual void Click_Building( BuildingData _pBD )
	{
		_pBD.Click( true );
	}

	//============================================================
	// Editing
	//============================================================
	/// <summary>
	/// Whether the tile is under the building being placed (which is not on the tiles while it moves).
	/// </summary>
	protected bool IsOnPreview( Point _Index )
	{
		BuildingData _p = BuildingMgr.m_Preview;
		int _x, _y;
		TileMgr.GetRect( _p.GetIndex(), _p.GetWidth(), _p.GetHeight(), out _x, out _y );

		return _Index.x >= _x && _Index.x < _x + _p.GetWidth() && _Index.y >= _y && _Index.y < _y + _p.GetHeight();
	}

	public virtual void Editing_MouseDown_L()
	{
		m_DownPos = Input.mousePosition;
		m_IsDragging = false;
		m_IsMovingPreview = false;

		Point _Index;
		Vector3 _Ground;
		TileMgr.ScreenToIndex( m_DownPos, out _Index, out _Ground );

		BuildingData _p = BuildingMgr.m_Preview;
		if( _p != null && BuildingMgr.m_IsPreviewMovable && _Index.x != -1 && IsOnPreview( _Index ) )
		{
			m_IsMovingPreview = true;
			m_GrabOffset = new Point( _p.GetIndex().x - _Index.x, _p.GetIndex().y - _Index.y );
			return;
		}

		Global.Get_RpCam().Drag_Begin( m_DownPos );
	}

	public virtual void Editing_Mouse_L()
	{
		if( m_IsMovingPreview )
		{
			Point _Index;
			Vector3 _Ground;
			TileMgr.ScreenToIndex( Input.mousePosition, out _Index, out _Ground );
			if( _Index.x == -1 )
				return;

			BuildingData _p = BuildingMgr.m_Preview;
			Point _Target = new Point( _Index.x + m_GrabOffset.x, _Index.y + m_GrabOffset.y );
			if( _Target.x != _p.GetIndex().x || _Target.y != _p.GetIndex().y )
			{
				_p.SetIndex( ref _Target );
				BuildingMgr.Refresh_Preview();
			}
			return;
		}

		if( m_IsDragging == false && IsMoved() == false )
			return;

		m_IsDragging = true;
		Global.Get_RpCam().Drag( Input.mousePosition );
	}

	/// <summary>
	/// A tap on another building selects it for editing.
	/// </summary>
	public virtual void Editing_MouseUp_L()
	{
		Global.Get_RpCam().Clear_Drag();

		if( m_IsMovingPreview || m_IsDragging || IsMoved() )
		{
			m_IsMovingPreview = false;
			m_IsDragging = false;
			return;
		}

		Point _Index;
		Vector3 _Ground;
		TileMgr.ScreenToIndex( Input.mousePosition, out _Index, out _Ground );
		if( _Index.x == -1 )
			return;

		BuildingData _pBD = TileMgr.GetTopBuilding( _Index );
		if( _pBD != null && _pBD != BuildingMgr.m_Preview )
		{
			__Log( "Edit building " + _pBD.GetItemCode() + " UKey " + _pBD.GetUKey() );
			_pBD.Click( true );
		}
	}

	//============================================================
	// view mode
	//============================================================
	public virtual void Update_GotoViewMode( float _DeltaTime )
	{
		m_Time_ForViewMode += _DeltaTime;
		if( m_Time_ForViewMode < CDefine.DeltaTimeForViewMode_Max )
			return;

		m_Time_ForViewMode = 0f;

		if( Global.m_MyInfo.IsTutorial() || UiMain.Is_ViewMode_ProtectedUI() || MsgBox.GetCount() > 0 )
			return;

		// View mode looks from afar; UiMain leaves it when the camera comes near again.
		__Log( "Goto ViewMode" );
		GameStateMgr.SetState( eGameState.ViewMode );
		Global.Get_RpCam().Zoom_byRate( 1f );
		UiMain.HideAll();
		UiMain.Show( eUI.View_Mode, true );
	}

	public void ResetTime_ForViewMode()
	{
		m_Time_ForViewMode = 0f;
	}
}
