using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Bonus boxes standing in the house (BuildingType_BonusBox buildings). A tap claims one as a guest
/// event of the bonus box type (CM_HARVEST_GUEST_EVENT; offline at once); the reward takes it away.
/// </summary>
public static class BonusBoxMgr
{
	static Dictionary<int, BuildingData> m_Boxes = new Dictionary<int, BuildingData>();

	public static BuildingData Add( int _UKey, Point _Index )
	{
		BuildingData _pBD = new BuildingData( _UKey, _Index, Global.Get_GO_BG_Buildings().transform );
		BuildingMgr.Register( _pBD );
		m_Boxes[ _UKey ] = _pBD;
		return _pBD;
	}

	public static void Send_Get( int _UKey )
	{
		if( Util.IsLoging )	Util.Log( "BonusBoxMgr.Send_Get UKey=" + _UKey );

		if( Global.__IsOnlineMode )
		{
			PK_CM_HARVEST_GUEST_EVENT _Packet = new PK_CM_HARVEST_GUEST_EVENT();
			_Packet.m_byEventType = EGMgr.EVENT_TYPE_BONUSBOX;
			_Packet.m_iEvent_Key = _UKey;
			_Packet.Send();
			_Packet = null;
			return;
		}

		int _Coin, _Candy, _Heart;
		EGMgr.Roll_Reward( EGMgr.EVENT_TYPE_BONUSBOX, out _Coin, out _Candy, out _Heart );
		Receive_Get( _UKey, _Coin, _Candy );
	}

	/// <summary>
	/// The box's reward: effects from the box, the money added, the box removed.
	/// </summary>
	public static void Receive_Get( int _UKey, int _Coin, int _Candy )
	{
		BuildingData _pBD;
		if( m_Boxes.TryGetValue( _UKey, out _pBD ) == false )
			return;

		Vector3 _Pos = _pBD.GetPos();
		if( _Coin > 0 )
		{
			GetEffectMgr.Create_1( _Pos, _UKey, eDbType.Normal, eGetEffectType.Coin );
			Global.m_MyInfo.SetCoin( Global.m_MyInfo.GetCoin() + _Coin );
		}
		if( _Candy > 0 )
		{
			GetEffectMgr.Create_1( _Pos, _UKey, eDbType.Normal, eGetEffectType.Candy );
			Global.m_MyInfo.SetCandy( Global.m_MyInfo.GetCandy() + _Candy );
		}

		m_Boxes.Remove( _UKey );
		BuildingMgr.Remove( _pBD );
	}

	public static void Release()
	{
		foreach( BuildingData _pBD in m_Boxes.Values )
		{
			BuildingMgr.Remove( _pBD );
		}
		m_Boxes.Clear();
	}
}
