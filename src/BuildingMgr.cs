using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the placed buildings by UKey and type, runs them every frame, and sends the requests made
/// on them. Offline, each request is answered here at once.
/// Edit mode works on one preview: a new building to place (Add_Preview) or a placed one being moved
/// (Select_Preview); Apply_Preview places it, Cancel_Preview drops it or puts it back.
/// </summary>
public static class BuildingMgr
{
	struct _History
	{
		public BuildingData _BD;
		public Point _Index;
		public byte _Dir;
		public byte _ScaleStep;
	}

	static bool m_IsLog = false;

	static List<BuildingData> m_Buildings = new List<BuildingData>();
	static Dictionary<long, BuildingData> m_Map = new Dictionary<long, BuildingData>();
	public static List<BuildingData> m_Buildings_for_Production = new List<BuildingData>();

	public static bool m_IsNeedSortingBalloonUI = false;

	public static BuildingData m_Preview = null;
	public static bool m_IsEmptyOnSelectedFloor = true;
	static bool m_IsPreviewNew = false;
	public static bool m_IsPreviewMovable = false;
	static eEnterType m_PreviewFrom = eEnterType.Shop;
	static int m_PreviewCode = 0;
	static List<_History> m_History = new List<_History>();

	// Offline buildings get keys counting down from here, clear of the test layout's.
	static int m_LocalUKey = 100000;

	public static void Initialize( GameInfo _GameInfo )
	{
		m_IsLog = _GameInfo._Log_BuildingMgr;

		m_Buildings.Clear();
		m_Map.Clear();
		m_Buildings_for_Production.Clear();
		m_History.Clear();
		m_Preview = null;
		m_IsNeedSortingBalloonUI = false;
		m_IsEmptyOnSelectedFloor = true;
	}

	static void __Log( string _log )
	{
		if( m_IsLog )
			Util.Log( "BuildingMgr] " + _log );
	}

	static long Key( int _UKey, eDbType _DbType )
	{
		return ( (long)_DbType << 32 ) | (uint)_UKey;
	}

	static Transform Parent()
	{
		return Global.Get_GO_BG_Buildings().transform;
	}

	static long Now()
	{
		return Global.GetServerTime() + (long)Global.GetElpasedTick();
	}

	//============================================================
	// add / remove
	//============================================================
	/// <summary>
	/// Places an item from the tables; null (and a log) for an item code the tables lack.
	/// </summary>
	public static BuildingData Add( int _ItemCode, ref Point _Index, byte _Dir, int _UKey, byte _ScaleStep )
	{
		BuildingData _pBD = new BuildingData( _ItemCode, _Index, _Dir, _UKey, _ScaleStep, Parent() );
		if( _pBD.m_pItemData == null )
		{
			Util.LogError( "BuildingMgr.Add: unknown item " + _ItemCode + ", UKey " + _UKey );
			return null;
		}

		Register( _pBD );
		__Log( "Add " + _ItemCode + " UKey " + _UKey + " (" + _Index.x + ", " + _Index.y + ") dir " + _Dir + " scale " + _ScaleStep );
		return _pBD;
	}

	public static BuildingData Add( BaseTileInfo _Info, int _UKey, byte _ScaleStep )
	{
		Point _Index = new Point( _Info.m_sPosX, _Info.m_sPosY );
		return Add( _Info.m_Item_ID, ref _Index, _Info.m_byDir, _UKey, _ScaleStep );
	}

	/// <summary>
	/// Takes in a building made elsewhere (a bonus box); only table items are found by UKey and type.
	/// </summary>
	public static void Register( BuildingData _pBD )
	{
		m_Buildings.Add( _pBD );

		if( _pBD.IsBonusBox() == false )
		{
			m_Map[ Key( _pBD.GetUKey(), _pBD.GetDbType() ) ] = _pBD;

			eDbType _DbType = _pBD.GetDbType();
			if( _DbType == eDbType.Coop || _DbType == eDbType.Mepa )
				m_Buildings_for_Production.Add( _pBD );
		}

		TileMgr.Set( _pBD );
		m_IsNeedSortingBalloonUI = true;
	}

	public static BuildingData Get( int _UKey, eDbType _DbType )
	{
		BuildingData _pBD;
		m_Map.TryGetValue( Key( _UKey, _DbType ), out _pBD );
		return _pBD;
	}

	public static void Remove( int _UKey, eDbType _DbType )
	{
		BuildingData _pBD = Get( _UKey, _DbType );
		if( _pBD == null )
			return;

		Remove( _pBD );
	}

	public static void Remove( BuildingData _pBD )
	{
		if( m_Buildings.Remove( _pBD ) == false )
			return;

		__Log( "Remove " + _pBD.GetItemCode() + " UKey " + _pBD.GetUKey() );

		if( m_Preview == _pBD )
		{
			m_Preview = null;
			CollisionTileMgr.Show( false );
			SelectMgr.Show( false );
		}

		m_Buildings_for_Production.Remove( _pBD );
		if( _pBD.IsBonusBox() == false )
			m_Map.Remove( Key( _pBD.GetUKey(), _pBD.GetDbType() ) );

		TileMgr.Clear( _pBD );
		_pBD.Release();
	}

	public static void RemoveAll()
	{
		Cancel_Preview();
		Clear_History();

		foreach( BuildingData _pBD in m_Buildings )
		{
			TileMgr.Clear( _pBD );
			_pBD.Release();
		}

		m_Buildings.Clear();
		m_Map.Clear();
		m_Buildings_for_Production.Clear();
	}

	/// <summary>
	/// The first building of the type, or null.
	/// </summary>
	public static BuildingData IsExist( eDbType _DbType )
	{
		foreach( BuildingData _pBD in m_Buildings )
		{
			if( _pBD.IsBonusBox() == false && _pBD.GetDbType() == _DbType )
				return _pBD;
		}
		return null;
	}

	public static int GetCountOf( eDbType _DbType )
	{
		int _Count = 0;
		foreach( BuildingData _pBD in m_Buildings )
		{
			if( _pBD.IsBonusBox() == false && _pBD.GetDbType() == _DbType )
				++_Count;
		}
		return _Count;
	}

	public static int GetCountOf( int _ItemCode )
	{
		int _Count = 0;
		foreach( BuildingData _pBD in m_Buildings )
		{
			if( _pBD.IsBonusBox() == false && _pBD.GetItemCode() == _ItemCode )
				++_Count;
		}
		return _Count;
	}

	/// <summary>
	/// The cooking tables (Mepa), the count that maxgrade's Buy_Table_Count limits.
	/// </summary>
	public static int GetCountOf_BasicTable()
	{
		return GetCountOf( eDbType.Mepa );
	}

	//============================================================
	// every frame
	//============================================================
	public static void Update( float _DeltaTime )
	{
		for( int i = 0; i < m_Buildings.Count; ++i )
		{
			m_Buildings[ i ].Update( _DeltaTime );
		}

		if( m_IsNeedSortingBalloonUI )
		{
			Sort_BalloonUI();
		}
	}

	/// <summary>
	/// Balloons of nearer buildings are drawn in front: each building further down the far-to-near
	/// order gets its balloons one more gap in front of the balloon parent.
	/// </summary>
	static void Sort_BalloonUI()
	{
		m_IsNeedSortingBalloonUI = false;

		Camera _Cam = Global.GetMainCamera();
		List<BuildingData> _Sorted = new List<BuildingData>( m_Buildings );
		_Sorted.Sort( ( a, b ) => _Cam.WorldToViewportPoint( b.GetPos() ).z.CompareTo( _Cam.WorldToViewportPoint( a.GetPos() ).z ) );

		for( int i = 0; i < _Sorted.Count; ++i )
		{
			_Sorted[ i ].m_BuildingType.Set_BalloonUI_Z( i * CDefine.BalloonUI_Gap_Z_nGui );
		}
	}

	public static void Refresh_Time_All()
	{
		foreach( BuildingData _pBD in m_Buildings )
		{
			_pBD.m_BuildingType.Refresh_Time();
		}
	}

	//============================================================
	// balloons
	//============================================================
	public static void Hide_BalloonUI_All( eBUI_Type _Type )
	{
		foreach( BuildingData _pBD in m_Buildings )
		{
			_pBD.m_BuildingType.Show_BalloonUI( _Type, false );
		}
	}

	/// <summary>
	/// Shows each building's balloons and gauge that its state calls for, or hides them all.
	/// </summary>
	public static void Show_BalloonUI_All( bool _IsShow )
	{
		foreach( BuildingData _pBD in m_Buildings )
		{
			BuildingType _Type = _pBD.m_BuildingType;

			if( _IsShow == false )
			{
				_Type.Hide_Balloon_UI_All();
				_Type.Show_GaugeUI( false );
				continue;
			}

			for( int i = 0; i < (int)eBUI_Type.Max; ++i )
			{
				if( _Type.IsPopUp_BalloonUI( (eBUI_Type)i ) )
					_Type.Show_BalloonUI( (eBUI_Type)i, true );
			}
			_Type.Show_GaugeUI( _Type.IsPopUp_GaugeUI() );
		}
	}

	/// <summary>
	/// After a zoom or the player's balloon option changed: balloons show only where both allow.
	/// </summary>
	public static void Show_BalloonUI_All_By_Zoom()
	{
		Show_BalloonUI_All( Global.Is_Show_BalloonUI != 0 && Global.Get_BalloonUI_Dp_by_User() );
	}

	public static void GuideShow( bool _Flag )
	{
		foreach( BuildingData _pBD in m_Buildings )
		{
			_pBD.m_BuildingType.GuideShow( _Flag );
		}
	}

	/// <summary>
	/// In a house that takes no more coops, every building of the type refuses one.
	/// </summary>
	public static void SetCoopState_All_To_Unable( eDbType _DbType )
	{
		foreach( BuildingData _pBD in m_Buildings )
		{
			if( _pBD.IsBonusBox() == false && _pBD.GetDbType() == _DbType )
				_pBD.Set_Impossible_Coop( true );
		}
	}

	//============================================================
	// state from the server
	//============================================================
	/// <summary>
	/// A new harvest time and state for one building (answers to starts, harvests and speed-ups).
	/// </summary>
	public static void SetState( int _UKey, eDbType _DbType, long _HarvestTime, eBS_ByServer _BuildingState )
	{
		BuildingData _pBD = Get( _UKey, _DbType );
		if( _pBD == null )
		{
			__Log( "SetState: no building " + _UKey + " " + _DbType );
			return;
		}

		_pBD.m_BuildingType.Set_Info_Self( _HarvestTime, _BuildingState );
	}

	/// <summary>
	/// Replaces the building by its upgraded item on the same tiles.
	/// </summary>
	public static void Upgrade( int _UKey, int _NewItemCode )
	{
		BuildingData _pBD = m_Buildings.Find( b => b.IsBonusBox() == false && b.GetUKey() == _UKey );
		if( _pBD == null )
			return;

		Point _Index = _pBD.GetIndex();
		byte _Dir = _pBD.GetDirection();
		byte _Scale = _pBD.GetScaleStep();

		Remove( _pBD );

		BuildingData _pNew = Add( _NewItemCode, ref _Index, _Dir, _UKey, _Scale );
		if( _pNew != null )
			_pNew.Set_Info( 0, 0, eBS_ByServer._0_Normal );
	}

	//============================================================
	// notifications
	//============================================================
	/// <summary>
	/// One local notification per kind (construction, coop production, cooking) for the building of
	/// that kind that finishes first; the texts are string_notice rows keyed by ePushType.
	/// </summary>
	public static void Push_Notification()
	{
		float[] _Remain = new float[ (int)ePushType.Max_Client ];
		for( int i = 0; i < _Remain.Length; ++i )
			_Remain[ i ] = -1f;

		foreach( BuildingData _pBD in m_Buildings )
		{
			BuildingType _Type = _pBD.m_BuildingType;
			if( _Type.m_remainTime <= 0f )
				continue;

			int _Push;
			if( _Type.m_State == BuildingType.eState.Building )
				_Push = (int)ePushType.Building;
			else if( _Type.m_State == BuildingType.eState.Producing )
				_Push = ( _pBD.GetDbType() == eDbType.Coop ) ? (int)ePushType.Coop_PrdocuingFinish : (int)ePushType.Mepa_ProducingFinish;
			else
				continue;

			if( _Remain[ _Push ] < 0f || _Type.m_remainTime < _Remain[ _Push ] )
				_Remain[ _Push ] = _Type.m_remainTime;
		}

		for( int i = 0; i < _Remain.Length; ++i )
		{
			if( _Remain[ i ] < 0f )
				continue;

			D_string_notice._Data _Data = csvLoader.m_string_notice.GetData( i );
			if( _Data == null )
				continue;

			PhonePlugin.setLocalPushNotification( i, _Data.Title, _Data.Sender, _Data.Off_Message, string.Empty, Mathf.CeilToInt( _Remain[ i ] ) );
		}
	}

	public static void Cancel_Notification()
	{
		for( int i = 0; i < (int)ePushType.Max_Client; ++i )
		{
			PhonePlugin.cancelLocalPushNotification( i );
		}
	}

	//============================================================
	// edit mode
	//============================================================
	public static void Clear_History()
	{
		m_History.Clear();
	}

	/// <summary>
	/// A new building to place: a shop product (its shop code) or an inventory item (its item code).
	/// It is not on the tiles until it is applied.
	/// </summary>
	public static void Add_Preview( int _ProductCode, ref Point _Index, byte _Dir, eEnterType _EnterFrom, byte _ScaleStep )
	{
		int _ItemCode = _ProductCode;
		if( _EnterFrom == eEnterType.Shop )
			_ItemCode = csvLoader.m_shop_renewal_attribute.GetData( _ProductCode ).ItemID;

		m_Preview = new BuildingData( _ItemCode, _Index, _Dir, -1, _ScaleStep, Parent() );
		m_IsPreviewNew = true;
		m_IsPreviewMovable = true;
		m_PreviewFrom = _EnterFrom;
		m_PreviewCode = _ProductCode;

		__Log( "Add_Preview " + _ProductCode + " item " + _ItemCode + " from " + _EnterFrom );

		Refresh_Preview();
	}

	/// <summary>
	/// A placed building becomes the preview; its tiles are freed while it moves. Without _CanEdit it
	/// is only shown, not moved.
	/// </summary>
	public static void Select_Preview( BuildingData _pBD, bool _CanEdit )
	{
		_History _h = new _History();
		_h._BD = _pBD;
		_h._Index = _pBD.GetIndex();
		_h._Dir = _pBD.GetDirection();
		_h._ScaleStep = _pBD.GetScaleStep();
		m_History.Add( _h );

		m_Preview = _pBD;
		m_IsPreviewNew = false;
		m_IsPreviewMovable = _CanEdit;

		TileMgr.Clear( _pBD );
		Refresh_Preview();
	}

	/// <summary>
	/// Drops a new preview, or puts a moved building back where it was.
	/// </summary>
	public static void Cancel_Preview()
	{
		if( m_Preview != null )
		{
			if( m_IsPreviewNew )
			{
				m_Preview.Release();
			}
			else
			{
				int i = m_History.FindLastIndex( h => h._BD == m_Preview );
				if( i >= 0 )
				{
					_History _h = m_History[ i ];
					m_Preview.SetDirection( _h._Dir );
					m_Preview.SetScaleStep( _h._ScaleStep );
					m_Preview.SetIndex( ref _h._Index );
					m_History.RemoveAt( i );
				}
				TileMgr.Set( m_Preview );
			}
		}

		m_Preview = null;
		CollisionTileMgr.Show( false );
		SelectMgr.Show( false );
	}

	/// <summary>
	/// Checks where the preview stands now and shows the markers under it.
	/// </summary>
	public static void Refresh_Preview()
	{
		if( m_Preview == null )
			return;

		m_IsEmptyOnSelectedFloor = TileMgr.IsPlaceable( m_Preview, m_Preview.GetIndex() );

		CollisionTileMgr.Refresh( m_Preview, m_IsEmptyOnSelectedFloor );
		CollisionTileMgr.Show( true );
		SelectMgr.Select( m_Preview );
		SelectMgr.Show( true );
	}

	/// <summary>
	/// Turns the preview a quarter when its item may rotate.
	/// </summary>
	public static void Rotate_Preview()
	{
		if( m_Preview == null || m_Preview.m_pItemData.IsRotate == 0 )
			return;

		m_Preview.SetDirection( (byte)( ( m_Preview.GetDirection() + 1 ) % 4 ) );
		Refresh_Preview();
	}

	/// <summary>
	/// Places the preview where it stands; false when it does not fit there. Online a new building
	/// is bought (CM_BUY_STORE_*) or taken out of the inventory (CM_INVEN_INTERIOR_OUTPUT, the key in
	/// MyInfo.SendInvenKey), and the answer adds it; a moved one is sent with CM_MOVE_STORE_*.
	/// Offline, and in the tutorial, the preview itself is placed, under construction.
	/// </summary>
	public static bool Apply_Preview()
	{
		if( m_Preview == null )
			return false;

		Refresh_Preview();
		if( m_IsEmptyOnSelectedFloor == false )
			return false;

		BuildingData _pBD = m_Preview;
		eDbType _DbType = _pBD.GetDbType();

		if( m_IsPreviewNew )
		{
			// The tutorial's building is bought by the tutorial's end (CM_UPDATE_TUTORIAL).
			if( Global.__IsOnlineMode && !Global.m_MyInfo.IsTutorial() )
			{
				if( m_PreviewFrom == eEnterType.Shop )
				{
					PK_CM_BUY_STORE_OBJECT _Packet = new PK_CM_BUY_STORE_OBJECT( _DbType );
					_Packet.m_iShopCode = m_PreviewCode;
					_Packet.m_cBaseInfo.SetBy( ref _pBD );
					_Packet.m_byScale = _pBD.GetScaleStep();
					_Packet.Send();
				}
				else
				{
					// The inventory panel kept the item's key and category when placing began.
					PK_CM_INVEN_INTERIOR_OUTPUT _Packet = new PK_CM_INVEN_INTERIOR_OUTPUT();
					_Packet.iInvenKey = Global.m_MyInfo.SendInvenKey;
					_Packet.byDbType = (byte)_DbType;
					_Packet.byInvenType = (byte)Global.m_MyInfo.backupInvenIndex;
					_Packet.iItemID = _pBD.GetItemCode();
					_Packet.m_cBaseInfo.SetBy( ref _pBD );
					_Packet.byScale = _pBD.GetScaleStep();
					_Packet.Send();
				}

				// The answer adds the building with the server's key.
				_pBD.Release();
			}
			else
			{
				_pBD.SetUKey( --m_LocalUKey );
				Register( _pBD );
				_pBD.Set_Info( 0, Now() + _pBD.m_pItemData.Building_Time, eBS_ByServer._1_Building );
			}
		}
		else
		{
			if( Global.__IsOnlineMode )
			{
				PK_CM_MOVE_STORE_OBJECT _Packet = new PK_CM_MOVE_STORE_OBJECT( _DbType );
				_Packet.m_iObject_Key = _pBD.GetUKey();
				_Packet.m_cBaseInfo.SetBy( ref _pBD );
				_Packet.m_byScale = _pBD.GetScaleStep();
				_Packet.Send();
				_Packet = null;
			}

			TileMgr.Set( _pBD );

			// A new size step counts as a scale, a new place as a move (onto a floor or off it).
			int _i = m_History.FindLastIndex( h => h._BD == _pBD );
			int _Code = _pBD.GetItemCode();
			Point _At = _pBD.GetIndex();
			if( _i >= 0 && m_History[ _i ]._ScaleStep != _pBD.GetScaleStep() )
				QuestMgr.Object_Scale_QuestComplete( _Code );
			else if( _i >= 0 && ( m_History[ _i ]._Index.x != _At.x || m_History[ _i ]._Index.y != _At.y ) )
			{
				QuestMgr.Object_Move_QuestComplete( _Code );
				QuestMgr.Checking_Object_Move( TileMgr.Get( TileMgr.LAYER_FLOOR, _At.x, _At.y ) != null, _Code );
			}

			m_History.RemoveAll( h => h._BD == _pBD );
			m_IsNeedSortingBalloonUI = true;
		}

		m_Preview = null;
		CollisionTileMgr.Show( false );
		SelectMgr.Show( false );
		return true;
	}

	//============================================================
	// requests
	//============================================================
	/// <summary>
	/// Starts a coop production, paid with powder or, by candy, with Need_Candy.
	/// </summary>
	public static void Send_StartProducing( BuildingData _pBD, bool _IsByCandy )
	{
		__Log( "Send_StartProducing UKey " + _pBD.GetUKey() + " byCandy " + _IsByCandy );

		if( Global.__IsOnlineMode )
		{
			PK_CM_ACTIVE_STORE_COOP_OBJECT _Packet = new PK_CM_ACTIVE_STORE_COOP_OBJECT( _IsByCandy );
			_Packet.m_iCoopObject_Key = _pBD.GetUKey();
			_Packet.m_cBaseInfo.SetBy( ref _pBD );
			_Packet.Send();
			_Packet = null;
			return;
		}

		D_item_i_attribute._Data _Data = _pBD.m_pItemData;
		if( _IsByCandy )
			Global.m_MyInfo.SetCandy( Global.m_MyInfo.GetCandy() - _Data.Need_Candy );
		else
			Global.m_MyInfo.SetPowderPoint( Global.m_MyInfo.GetPowderPoint() - _Data.Require_Powder );

		_pBD.m_BuildingType.Start_Producing( Now() + _Data.Harvest_Time );
	}

	/// <summary>
	/// Collects a finished coop production, or a finished cook (the building has a cook ID).
	/// </summary>
	public static void Send_Harvest( BuildingData _pBD )
	{
		BuildingType _Type = _pBD.m_BuildingType;
		__Log( "Send_Harvest UKey " + _pBD.GetUKey() + " cook " + _Type.m_Cook_ID );

		if( Global.__IsOnlineMode )
		{
			if( _Type.m_Cook_ID == 0 )
			{
				PK_CM_HARVEST_STORE_COOP_OBJECT _Packet = new PK_CM_HARVEST_STORE_COOP_OBJECT();
				_Packet.m_iCoopObject_Key = _pBD.GetUKey();
				_Packet.m_cBaseInfo.SetBy( ref _pBD );
				_Packet.Send();
			}
			else
			{
				PK_CM_HARVEST_STORE_COOKING_OBJECT _Packet = new PK_CM_HARVEST_STORE_COOKING_OBJECT();
				_Packet.m_iMePaObject_Key = _pBD.GetUKey();
				_Packet.m_iCookID = _Type.m_Cook_ID;
				_Packet.m_cBaseInfo.SetBy( ref _pBD );
				_Packet.Send();
			}
			return;
		}

		int _Coin, _Exp;
		if( _Type.m_Cook_ID == 0 )
		{
			_Coin = _pBD.m_pItemData.Harvest_Get_Coin;
			_Exp = _pBD.m_pItemData.Harvest_Get_Exp;
		}
		else
		{
			D_cook_attribute._Data _Cook = csvLoader.m_cook_attribute.GetData( _Type.m_Cook_ID );
			_Coin = _Cook.Harvest_Get_Coin;
			_Exp = _Cook.Harvest_Get_Exp;
			_Type.Receive_Harvest( 0 );
		}

		Global.m_MyInfo.SetCoin( Global.m_MyInfo.GetCoin() + _Coin );
		Global.m_MyInfo.SetExp( Global.m_MyInfo.GetExp() + _Exp );
	}

	public static void Send_Sell( BuildingData _pBD )
	{
		__Log( "Send_Sell UKey " + _pBD.GetUKey() );

		if( Global.__IsOnlineMode )
		{
			PK_CM_SELL_STORE_OBJECT _Packet = new PK_CM_SELL_STORE_OBJECT( _pBD.GetDbType() );
			_Packet.m_iObject_Key = _pBD.GetUKey();
			_Packet.m_cBaseInfo.SetBy( ref _pBD );
			_Packet.Send();
			_Packet = null;
			return;
		}

		Global.m_MyInfo.SetCoin( Global.m_MyInfo.GetCoin() + _pBD.m_pItemData.Sale_Coin_Value );
		Remove( _pBD );
	}

	/// <summary>
	/// Starts cooking a recipe on a cooking table.
	/// </summary>
	public static void Send_Buy_Recipe( byte _ChefID, int _CookID, byte _RecipeIndex, byte _Grade, BuildingData _pBD )
	{
		__Log( "Send_Buy_Recipe UKey " + _pBD.GetUKey() + " chef " + _ChefID + " cook " + _CookID + " index " + _RecipeIndex + " grade " + _Grade );

		if( Global.__IsOnlineMode )
		{
			PK_CM_SELECT_MAKE_COOKING _Packet = new PK_CM_SELECT_MAKE_COOKING();
			_Packet.m_iMePaObject_Key = _pBD.GetUKey();
			_Packet.m_byChefID = _ChefID;
			_Packet.m_iCookID = _CookID;
			_Packet.m_byRecipeIndex = _RecipeIndex;
			_Packet.m_byGrade = _Grade;
			_Packet.m_cBaseInfo.SetBy( ref _pBD );
			_Packet.Send();
			_Packet = null;
			return;
		}

		D_cook_attribute._Data _Cook = csvLoader.m_cook_attribute.GetData( _CookID );
		_pBD.m_BuildingType.m_Chef_ID = _ChefID;
		_pBD.m_BuildingType.m_Cook_Index = _RecipeIndex;
		_pBD.m_BuildingType.Set_Cook_Grade( _Grade );
		_pBD.Set_Info( _CookID, Now() + _Cook.Harvest_Time, eBS_ByServer._2_Producing );
	}

	/// <summary>
	/// Finishes a cook at once for candy.
	/// </summary>
	public static void Send_Fast_Harvest( BuildingData _pBD )
	{
		BuildingType _Type = _pBD.m_BuildingType;
		__Log( "Send_Fast_Harvest UKey " + _pBD.GetUKey() + " cook " + _Type.m_Cook_ID );

		if( Global.__IsOnlineMode )
		{
			PK_CM_COOK_FAST_HARVEST _Packet = new PK_CM_COOK_FAST_HARVEST();
			_Packet.m_i64MePaObject_Key = _pBD.GetUKey();
			_Packet.i64HarvestTime = _Type.m_Received_Harvest_Time;
			_Packet.m_iCookID = _Type.m_Cook_ID;
			_Packet.m_cBaseInfo.SetBy( ref _pBD );
			_Packet.Send();
			_Packet = null;
			return;
		}

		SetState( _pBD.GetUKey(), _pBD.GetDbType(), 0, eBS_ByServer._2_Producing );
	}
}
