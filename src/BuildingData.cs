/*
 * Holds one placed building and passes its per-frame work, clicks and balloons on to a
 * BuildingType. The table constructor reads the item row and builds the model under the parent. It
 * then applies the scale step, places the model from its tile index, and picks the BuildingType
 * from the row's DB type and layer type. The bonus-box constructor skips the table and has a fixed
 * one-tile footprint. The model's position is always worked out from the index and the current
 * footprint, so changing the direction or scale step places it again.
 */
using UnityEngine;

/// <summary>
/// One placed building: its item row, model, tile index, direction, scale step, coop state and the
/// BuildingType that runs its states. The model is the prefab 3D_data/Prefab/(UI_Route)/(item ID).
/// </summary>
public class BuildingData
{
	public class FriendInfo
	{
		public int UserKey = 0;
		public string NickName = string.Empty;
		public int Level = 0;
	}

	public Transform m_Trans = null;
	public GameObject m_GO_Building = null;
	public D_item_i_attribute._Data m_pItemData = null;
	public FriendInfo m_FriendInfo = new FriendInfo();
	public BuildingType m_BuildingType = null;

	int m_ItemCode = 0;
	int m_UKey = 0;
	bool m_IsBonusBox = false;
	/// <summary>
	/// Starts at (-1,-1) so that the constructor's SetScaleStep does not place the model; the real
	/// index only arrives with SetIndex right after it.
	/// </summary>
	Point m_Index = new Point( -1, -1 );
	byte m_Dir = 0;
	/// <summary>
	/// 3 is the base step, which the size switches below also use as their default.
	/// </summary>
	byte m_ScaleStep = 3;
	eCoopState m_CoopState = eCoopState.Normal;
	bool m_IsImpossible_Coop = false;
	GameObject m_GO_MepaEffect = null;

	/// <summary>
	/// Builds the model under the parent; m_pItemData stays null (and nothing is built) for an item
	/// code the table does not know.
	/// </summary>
	public BuildingData( int _ItemCode, Point _Index, byte _Dir, int _UKey, byte _ScaleStep, Transform _Parent )
	{
		m_ItemCode = _ItemCode;
		m_UKey = _UKey;
		m_Dir = _Dir;
		m_ScaleStep = _ScaleStep;
		m_pItemData = csvLoader.m_item_i_attribute.GetData( _ItemCode );
		if( m_pItemData == null )
			return;

		m_GO_Building = ObjLoader.Create( "3D_data/Prefab/" + m_pItemData.UI_Route + "/", _ItemCode.ToString(), _Parent );
		m_Trans = m_GO_Building.transform;
		ObjLoader.SetLayer( m_GO_Building, CDefine.Layer_Building );

		// Order matters: the scale step must be set before SetIndex, because GetWidth and
		// GetHeight read m_ScaleStep (and m_Dir) to centre the model on its tiles.
		SetScaleStep( _ScaleStep );
		SetIndex( ref _Index );

		// Coop and Mepa items get their own types; of the other items, exterior-layer ones get
		// BuildingType_Exterior and the rest get a plain BuildingType.
		switch( GetDbType() )
		{
		case eDbType.Coop:
			m_BuildingType = new BuildingType_Coop( this );
			break;
		case eDbType.Mepa:
			m_BuildingType = new BuildingType_Mepa( this );
			break;
		default:
			if( GetLayerType() == eLayerType.Exterior )
				m_BuildingType = new BuildingType_Exterior( this );
			else
				m_BuildingType = new BuildingType( this, false );
			break;
		}
	}

	/// <summary>
	/// A bonus box: not a table item; a one-tile model 3D_data/Prefab/BonusBox.
	/// </summary>
	public BuildingData( int _UKey, Point _Index, Transform _Parent )
	{
		m_UKey = _UKey;
		m_IsBonusBox = true;

		m_GO_Building = ObjLoader.Create( "3D_data/Prefab/", "BonusBox", _Parent );
		m_Trans = m_GO_Building.transform;
		ObjLoader.SetLayer( m_GO_Building, CDefine.Layer_Building );

		SetIndex( ref _Index );
		m_BuildingType = new BuildingType_BonusBox( this );
	}

	//============================================================
	// Get
	//============================================================
	public int GetItemCode()				{ return m_ItemCode; }
	public int GetUKey()					{ return m_UKey; }
	public bool IsBonusBox()				{ return m_IsBonusBox; }
	/// <summary>
	/// A bonus box has no item row, so it reports Normal for both the DB type and the layer type
	/// instead of reading m_pItemData.
	/// </summary>
	public eDbType GetDbType()				{ return m_IsBonusBox ? eDbType.Normal : (eDbType)m_pItemData.DB_Type; }
	public eLayerType GetLayerType()		{ return m_IsBonusBox ? eLayerType.Normal : (eLayerType)m_pItemData.Layer_Type; }
	public Vector3 GetPos()					{ return m_Trans.position; }
	public Point GetIndex()					{ return m_Index; }
	public byte GetDirection()				{ return m_Dir; }
	public byte GetScaleStep()				{ return m_ScaleStep; }
	public BuildingType.eState GetState()	{ return m_BuildingType.GetState(); }
	public eCoopState GetCoopState()		{ return m_CoopState; }
	public bool Get_Impossible_Coop()		{ return m_IsImpossible_Coop; }

	/// <summary>
	/// Footprint width in tiles for the scale step; an odd direction turns the model a quarter, so
	/// width and height swap.
	/// </summary>
	public int GetWidth()
	{
		if( m_IsBonusBox )
			return 1;
		// Example: an item whose row gives 2×3 at its step and direction 1 has width 3 and height
		// 2.
		return ( m_Dir % 2 == 0 ) ? Get_Size_X() : Get_Size_Y();
	}

	public int GetHeight()
	{
		if( m_IsBonusBox )
			return 1;
		return ( m_Dir % 2 == 0 ) ? Get_Size_Y() : Get_Size_X();
	}

	int Get_Size_X()
	{
		D_item_i_attribute._Data d = m_pItemData;
		switch( m_ScaleStep )
		{
		case 1:		return d.Scale_1_X;
		case 2:		return d.Scale_2_X;
		case 4:		return d.Scale_4_X;
		case 5:		return d.Scale_5_X;
		case 6:		return d.Scale_6_X;
		case 7:		return d.Scale_7_X;
		case 8:		return d.Scale_8_X;
		case 9:		return d.Scale_9_X;
		case 10:	return d.Scale_10_X;
		case 11:	return d.Scale_11_X;
		// Step 3 and any step outside 1 to 11, for example 0 or 12, fall through to the Scale_3
		// columns.
		default:	return d.Scale_3_X;
		}
	}

	int Get_Size_Y()
	{
		D_item_i_attribute._Data d = m_pItemData;
		switch( m_ScaleStep )
		{
		case 1:		return d.Scale_1_Y;
		case 2:		return d.Scale_2_Y;
		case 4:		return d.Scale_4_Y;
		case 5:		return d.Scale_5_Y;
		case 6:		return d.Scale_6_Y;
		case 7:		return d.Scale_7_Y;
		case 8:		return d.Scale_8_Y;
		case 9:		return d.Scale_9_Y;
		case 10:	return d.Scale_10_Y;
		case 11:	return d.Scale_11_Y;
		default:	return d.Scale_3_Y;
		}
	}

	/// <summary>
	/// Model scale of the step; step 3 is the table's base size, which has no scale column.
	/// </summary>
	float Get_Scale()
	{
		D_item_i_attribute._Data d = m_pItemData;
		switch( m_ScaleStep )
		{
		case 1:		return d.Scale_1;
		case 2:		return d.Scale_2;
		case 4:		return d.Scale_4;
		case 5:		return d.Scale_5;
		case 6:		return d.Scale_6;
		case 7:		return d.Scale_7;
		case 8:		return d.Scale_8;
		case 9:		return d.Scale_9;
		case 10:	return d.Scale_10;
		case 11:	return d.Scale_11;
		// Step 3 and any unknown step keep the model at its prefab size.
		default:	return 1f;
		}
	}

	//============================================================
	// Set
	//============================================================
	public void SetUKey( int _UKey )
	{
		m_UKey = _UKey;
	}

	public void SetIndex( ref Point _Index )
	{
		m_Index = _Index;
		// TileMgr.GetCenterPos places the model from the index and the current footprint, so a
		// change to direction or scale step must be followed by this call.
		m_Trans.position = TileMgr.GetCenterPos( m_Index, GetWidth(), GetHeight() );
	}

	/// <summary>
	/// Puts the model at a free position (off the grid); the index becomes the tile under it.
	/// </summary>
	public void SetPos( ref Vector3 _Pos )
	{
		m_Trans.position = _Pos;
		// This is the reverse of SetIndex: the position comes first and the index is read back
		// from it, so the footprint plays no part.
		TileMgr.CenterPosToIndex_Quality( ref _Pos, out m_Index );
	}

	public void SetDirection( byte _Dir )
	{
		m_Dir = _Dir;
		// Direction d turns the model d×90 degrees about Y, so direction 1 gives 90 degrees. It is
		// placed again at the same index because an odd direction swaps width and height, which
		// moves the centre.
		m_Trans.localRotation = Quaternion.Euler( 0f, _Dir * 90f, 0f );
		SetIndex( ref m_Index );
	}

	public void SetScaleStep( byte _ScaleStep )
	{
		m_ScaleStep = _ScaleStep;
		m_Trans.localScale = Vector3.one * Get_Scale();
		// The rotation is applied again so that a scale change keeps the current direction.
		m_Trans.localRotation = Quaternion.Euler( 0f, m_Dir * 90f, 0f );

		// Only a building that already has a tile (x of 0 or more) is moved to the centre of its
		// new footprint.
		if( m_Index.x >= 0 )
			SetIndex( ref m_Index );
	}

	public void SetAniState( BuildingType.eAniState _e )
	{
		m_BuildingType.SetAniState( _e );
	}

	public void Set_Info( int _CookID, long _HarvestTime, eBS_ByServer _BuildingState )
	{
		m_BuildingType.Set_Info( _CookID, _HarvestTime, _BuildingState );
	}

	public void Set_CoopState( eCoopState _State )
	{
		m_CoopState = _State;
	}

	public void Set_Impossible_Coop( bool _Is )
	{
		m_IsImpossible_Coop = _Is;
	}

	public void Initialize_FriendInfo()
	{
		// Key 0 and an empty name mean that no friend is attached.
		m_FriendInfo.UserKey = 0;
		m_FriendInfo.NickName = string.Empty;
		m_FriendInfo.Level = 0;
	}

	public void Set_FriendInfo( int _UserKey, string _NickName, int _Level )
	{
		m_FriendInfo.UserKey = _UserKey;
		m_FriendInfo.NickName = _NickName;
		m_FriendInfo.Level = _Level;
	}

	/// <summary>
	/// The effect of a friend working on this building, made once, above the model.
	/// </summary>
	public void Create_MepaEffect()
	{
		// The effect is made only once; later calls return while it exists.
		if( m_GO_MepaEffect != null )
			return;

		// It is created under m_Trans, so it follows the building's position and rotation.
		m_GO_MepaEffect = ObjLoader.Create( "3D_data/Prefab/_Effect/", "eff_mepa", m_Trans );
		if( m_GO_MepaEffect != null )
			m_GO_MepaEffect.transform.localPosition = new Vector3( 0f, CDefine._coop_effect_y, 0f );
	}

	public void Show_BalloonUI( eBUI_Type _Type, bool _IsShow )
	{
		m_BuildingType.Show_BalloonUI( _Type, _IsShow );
	}

	//============================================================
	public void Click( bool _CanEdit )
	{
		__Log( "Click " + _CanEdit );
		m_BuildingType.Click( _CanEdit );
	}

	public void Update( float _DeltaTime )
	{
		m_BuildingType.Update( _DeltaTime );
	}

	public void Release()
	{
		// m_BuildingType is still null when the constructor stopped on an unknown item code.
		if( m_BuildingType != null )
			m_BuildingType.Release();

		ObjLoader.Destroy( m_GO_MepaEffect );
		ObjLoader.Destroy( m_GO_Building );
		m_GO_MepaEffect = null;
		m_GO_Building = null;
	}

	public void __Log( string _log )
	{
		// Writes to the log only when GameInfo's _Log_BuildingMgr flag is on; each line is tagged
		// with the item code and UKey.
		if( Global.m_GameInfo._Log_BuildingMgr )
		{
			Util.Log( "BuildingData] ItemCode : " + m_ItemCode + ", UKey : " + m_UKey + " ] " + _log );
		}
	}
}
