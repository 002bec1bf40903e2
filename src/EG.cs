/*
 * Initialize marks the guest as working and creates the balloon over it. Click then either sends
 * the claim and waits for the reply, or rolls the reward locally and hands it to Receive_Get at
 * once. Update, called by the owner each frame, keeps the balloon on the guest and moves normal or
 * wait to bye after the live time, then bye to finish after BYE_TIME. Release destroys the balloon
 * and sends the guest back to walking.
 */
using UnityEngine;

/// <summary>
/// A visiting guest event: a visitor balloon (ui_icon_visitor, tapped through Click_EG) over a
/// walking guest for the event's live time. A tap claims its reward (CM_HARVEST_GUEST_EVENT;
/// offline at once), then the guest says bye.
/// </summary>
public class EG
{
	public enum eState
	{
		normal,
		wait,
		bye,
		finish,
	}

	const float BYE_TIME = 2f;

	public int m_UKey = 0;
	public Guest m_Guest = null;
	public eState m_State = eState.normal;

	GameObject m_GO_Icon = null;
	float m_LiveTime = 0f;
	float m_Time = 0f;

	public void Initialize( int _UKey, Guest _pGuest, float _LiveTime )
	{
		m_UKey = _UKey;
		m_Guest = _pGuest;
		m_LiveTime = _LiveTime;
		m_Time = 0f;
		m_State = eState.normal;

		// The guest's UI position is forced fresh here, so the balloon placed below starts at its
		// current spot.
		m_Guest.m_NeedUpdateUIPos = true;
		m_Guest.m_IsWorking = true;
		m_Guest.Refresh_UIPos_Force();

		m_GO_Icon = ObjLoader.Create( "UI_data/0_prefab/2_icon/", "ui_icon_visitor", Global.Get_BalloonUI_Parent( false ) );
		m_GO_Icon.AddComponent( "Click_EG" );
		m_GO_Icon.GetComponent<Click_EG>().m_EG = this;
		m_GO_Icon.transform.position = m_Guest.m_vUIPos;
	}

	public void Click()
	{
		// Only the first tap counts; in wait, bye or finish further taps are ignored, so each
		// event sends at most one claim.
		if( m_State != eState.normal )
			return;

		if( Util.IsLoging )	Util.Log( "EG Click UKey=" + m_UKey );

		if( Global.__IsOnlineMode )
		{
			// While waiting for the reply the balloon still follows the guest and the live time
			// keeps counting, so the event can reach bye before the reward arrives.
			m_State = eState.wait;

			PK_CM_HARVEST_GUEST_EVENT _Packet = new PK_CM_HARVEST_GUEST_EVENT();
			_Packet.m_byEventType = EGMgr.EVENT_TYPE_GUEST;
			_Packet.m_iEvent_Key = m_UKey;
			_Packet.Send();
			_Packet = null;
		}
		else
		{
			int _Coin, _Candy, _Heart;
			EGMgr.Roll_Reward( EGMgr.EVENT_TYPE_GUEST, out _Coin, out _Candy, out _Heart );
			Receive_Get( _Coin, _Candy, _Heart );
		}
	}

	/// <summary>
	/// The reward arrived: its effects fly from the guest, the money is added, and the guest waves.
	/// </summary>
	public void Receive_Get( int _Coin, int _Candy, int _Heart )
	{
		Vector3 _Pos = m_Guest.m_GO.transform.position;

		if( _Coin > 0 )
		{
			GetEffectMgr.Create_1( _Pos, m_UKey, eDbType.HeartGuest, eGetEffectType.Coin );
			Global.m_MyInfo.SetCoin( Global.m_MyInfo.GetCoin() + _Coin );
		}
		if( _Candy > 0 )
		{
			GetEffectMgr.Create_1( _Pos, m_UKey, eDbType.HeartGuest, eGetEffectType.Candy );
			Global.m_MyInfo.SetCandy( Global.m_MyInfo.GetCandy() + _Candy );
		}
		if( _Heart > 0 )
		{
			GetEffectMgr.Create_1( _Pos, m_UKey, eDbType.HeartGuest, eGetEffectType.Heart );
			Global.m_MyInfo.SetHeartPoint( Global.m_MyInfo.GetHeartPoint() + _Heart );
		}

		SetBye();
	}

	void SetBye()
	{
		m_State = eState.bye;
		m_Time = 0f;
		ObjLoader.SetLayer_Not_Render( m_GO_Icon );
		m_Guest.SetState_Hello();
	}

	public void Update( float _DeltaTime )
	{
		// m_Time serves both phases: SetBye resets it, so a live time of 30 gives bye at 30
		// seconds and finish 2 seconds after that.
		m_Time += _DeltaTime;

		switch( m_State )
		{
		case eState.normal:
		case eState.wait:
			m_GO_Icon.transform.position = m_Guest.m_vUIPos;
			if( m_Time >= m_LiveTime )
				SetBye();
			break;

		case eState.bye:
			if( m_Time >= BYE_TIME )
				m_State = eState.finish;
			break;
		}
	}

	public void ShowAll( bool _Is )
	{
		// Outside the normal state the balloon stays hidden even when all UI is shown.
		if( _Is && m_State == eState.normal )
			ObjLoader.SetLayer_UI( m_GO_Icon );
		else
			ObjLoader.SetLayer_Not_Render( m_GO_Icon );
	}

	public void Release()
	{
		ObjLoader.Destroy( m_GO_Icon );
		m_GO_Icon = null;

		if( m_Guest != null )
		{
			m_Guest.m_IsWorking = false;
			m_Guest.m_NeedUpdateUIPos = false;
			m_Guest.SetState_Walking();
		}
		m_Guest = null;
	}
}
