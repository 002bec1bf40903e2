using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A guest walking in the house: a 3D_data/Prefab/_Cha model (child 0 animated, GuestMove on the
/// root) that wanders from one free tile to another. Guest_Special is the manager and the quest
/// givers. While a balloon works on a guest (m_IsWorking) it stands still.
/// </summary>
public class Guest
{
	public enum eState
	{
		Idle,
		Walk,
		Hello,
	}

	const float HEAD_HEIGHT = 0.25f;
	const float HELLO_TIME = 2f;

	public int m_ID = 0;
	public GameObject m_GO = null;
	public Animation m_pAni = null;
	public GuestMove m_Movement = null;
	public GameObject m_GO_CeylonCash = null;
	public GameObject m_GO_Effect = null;

	public bool m_NotShow = false;
	public bool m_IsManager = false;
	public bool m_MyManagerNpc = false;
	public bool m_IsWorking = false;
	public bool m_NeedUpdateUIPos = false;

	public eState m_State = eState.Idle;
	public Vector3 m_vUIPos = new Vector3();

	protected Point m_TargetIndex = new Point( 0, 0 );
	float m_HelloTime = 0f;

	/// <summary>
	/// A normal guest appears with the appear effect.
	/// </summary>
	public virtual void Create( int _id, bool IsUpgrade )
	{
		m_ID = _id;
		m_GO = ObjLoader.Create( "3D_data/Prefab/_Cha/", _id.ToString(), GuestMgr.m_ParentTransform );
		m_pAni = m_GO.transform.GetChild( 0 ).animation;
		m_Movement = m_GO.GetComponent<GuestMove>();
		m_Movement.Initialize( this );

		m_GO_Effect = ObjLoader.Create( "3D_data/Prefab/_Effect/", "eff_appear", m_GO.transform );

		SetIsManager( false );
		Refresh_Effect();
	}

	public void SetIsManager( bool _Is )
	{
		m_IsManager = _Is;
	}

	/// <summary>
	/// Puts the model on the centre of a tile.
	/// </summary>
	public void SetPos( Point _Index )
	{
		Vector3 _Pos;
		TileMgr.IndexToPos( _Index.x, _Index.y, out _Pos, eTPosType.center );
		m_GO.transform.position = _Pos;
	}

	public Point GetIndex()
	{
		Vector3 _Pos = m_GO.transform.position;
		Point _Index;
		TileMgr.CenterPosToIndex_Quality( ref _Pos, out _Index );
		return _Index;
	}

	/// <summary>
	/// The tile the next walk goes to.
	/// </summary>
	public void SetIndex( Point _Index )
	{
		m_TargetIndex = _Index;
	}

	public void SetState( eState _State )
	{
		m_State = _State;

		switch( _State )
		{
		case eState.Walk:
			m_Movement.SetPath( WayPtMgr.GetPath( GetIndex(), m_TargetIndex, m_IsManager ) );
			PlayAni( "walk" );
			break;

		case eState.Hello:
			m_HelloTime = 0f;
			m_Movement.SetPath( new List<Vector3>() );
			PlayAni( "hello" );
			break;

		default:
			m_Movement.SetPath( new List<Vector3>() );
			PlayAni( "idle" );
			break;
		}
	}

	/// <summary>
	/// Walks on to a new free tile.
	/// </summary>
	public void SetState_Walking()
	{
		Point _Target;
		GuestMgr.GetRandomEmptyTileIndex( m_IsManager, out _Target );
		SetIndex( _Target );
		SetState( eState.Walk );
	}

	public void SetState_Hello()
	{
		SetState( eState.Hello );
	}

	void PlayAni( string _Name )
	{
		if( m_pAni == null || m_Movement.IsShow() == false )
			return;

		if( m_pAni.GetClip( _Name ) != null )
			m_pAni.Play( _Name );
	}

	/// <summary>
	/// The guest's effects show and hide with its model.
	/// </summary>
	public void Refresh_Effect()
	{
		if( m_GO_CeylonCash != null )
			ObjLoader.SetLayer( m_GO_CeylonCash, m_GO.layer );

		if( m_GO_Effect != null )
			ObjLoader.SetLayer( m_GO_Effect, m_GO.layer );
	}

	public virtual void Show( bool _IsShow )
	{
		if( m_NotShow == true )
			return;

		m_Movement.Show( _IsShow );
		ObjLoader.SetLayer( m_GO, _IsShow ? CDefine.Layer_BG_Building : CDefine.Layer_not_Render );
		Refresh_Effect();
	}

	public virtual void BuyCash()
	{
	}

	public virtual void Upgrade( int ID )
	{
	}

	public virtual void SetMyManagerNpc( bool _MyManagerNpc )
	{
		m_MyManagerNpc = _MyManagerNpc;
	}

	public void Refresh_UIPos()
	{
		if( m_NeedUpdateUIPos )
			Refresh_UIPos_Force();
	}

	/// <summary>
	/// The UI-camera point above the guest's head, at the balloon layer's depth.
	/// </summary>
	public virtual void Refresh_UIPos_Force()
	{
		Vector3 _Head = m_GO.transform.position + Vector3.up * HEAD_HEIGHT;
		m_vUIPos = Global.GetUICamera().ViewportToWorldPoint( Global.GetMainCamera().WorldToViewportPoint( _Head ) );
		m_vUIPos.z = Global.Get_BalloonUI_Parent_Z( false );
	}

	/// <summary>
	/// Normal guests give no quest guide.
	/// </summary>
	public virtual void CheckGuideUpdate()
	{
	}

	public virtual void Update()
	{
		if( m_GO == null )
			return;

		switch( m_State )
		{
		case eState.Walk:
			if( m_IsWorking )
			{
				SetState( eState.Idle );
			}
			else if( m_Movement.Update() == (int)GuestMove.eResult.Complete )
			{
				SetState_Walking();
			}
			break;

		case eState.Hello:
			m_HelloTime += Time.deltaTime;
			if( m_HelloTime >= HELLO_TIME && m_IsWorking == false )
				SetState_Walking();
			break;

		default:
			if( m_IsWorking == false )
				SetState_Walking();
			break;
		}

		Refresh_UIPos();
	}

	/// <summary>
	/// A guest can take a balloon while it walks free.
	/// </summary>
	public virtual bool IsInviteAble()
	{
		return m_IsWorking == false && m_State == eState.Walk;
	}

	public virtual void Release()
	{
		if( m_GO != null )
			ObjLoader.Destroy( m_GO );

		if( m_GO_Effect != null )
			ObjLoader.Destroy( m_GO_Effect );
	}

	/// <summary>
	/// A tapped guest says hello.
	/// </summary>
	public virtual void Click()
	{
		SetState_Hello();
	}
}
