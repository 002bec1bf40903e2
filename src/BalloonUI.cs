using UnityEngine;

/// <summary>
/// One balloon over a building (UI_data/0_prefab/2_icon/ui_icon_*). Created hidden under the balloon
/// parent (the photo parent for balloons that show a friend's picture); BuildingType shows and hides it
/// and calls Update every frame with the building's world position, which is projected to the UI
/// camera. The coop balloons carry the click listener that GetUI returns.
/// </summary>
public class BalloonUI
{
	public GameObject	m_GO = null;
	public bool			m_IsShowing = false;

	private BuildingData	m_BuildingData = null;
	private MonoBehaviour	m_UI = null;
	private WebImageLoader	m_Photo = null;
	private UILabel			m_Text = null;

	private float		m_Parent_Z = 0f;
	private float		m_Gap_Z = 0f;
	private Vector3		m_Pos = new Vector3();

	// The balloon sits this far above the building's origin (the gauge sits the same distance below).
	private const float	m_Offset_Y = 0.1f;

	public void Create( eBUI_Type _Type , BuildingData _BuildingData )
	{
		m_BuildingData	= _BuildingData;

		bool _IsHavePhoto = IsHavePhoto( _Type );
		Transform _parent = Global.Get_BalloonUI_Parent( _IsHavePhoto );
		m_Parent_Z = Global.Get_BalloonUI_Parent_Z( _IsHavePhoto );

		string _Name = GetPrefabName( _Type );
		m_GO = ObjLoader.Create( "UI_data/0_prefab/2_icon/", _Name, _parent );

		switch( _Type )
		{
		case eBUI_Type.Req_Coop:
			{
				UI_L_Req_Coop _ui = m_GO.AddComponent<UI_L_Req_Coop>();
				_ui.m_BuildingData = _BuildingData;
				m_UI = _ui;
			}
			break;
		case eBUI_Type.Who_Req_Coop:
			{
				UI_L_Who_Req_Coop _ui = m_GO.AddComponent<UI_L_Who_Req_Coop>();
				_ui.m_BuildingData = _BuildingData;
				m_UI = _ui;
			}
			break;
		}

		// Buttons of the balloon call the listener's method named after the button.
		ObjLoader.SetInvoke( m_GO.transform, m_GO.transform );

		if( _IsHavePhoto )
		{
			GameObject _photo = Util.FindChild( m_GO, _Name + "_photo" );
			if( null != _photo )
				m_Photo = _photo.GetComponent<WebImageLoader>();
		}

		GameObject _text = Util.FindChild( m_GO, "ui_icon_txt_text" );
		if( null != _text )
			m_Text = _text.GetComponent<UILabel>();

		m_IsShowing = false;
		ObjLoader.SetLayer_Not_Render( m_GO );
	}

	static bool IsHavePhoto( eBUI_Type _Type )
	{
		switch( _Type )
		{
		case eBUI_Type.Who_Req_Coop:
		case eBUI_Type.Accept_Coop:
		case eBUI_Type.ProducingFinish_Coop_byFriend:
		case eBUI_Type.Who_Req_Mepa:
			return true;
		}
		return false;
	}

	static string GetPrefabName( eBUI_Type _Type )
	{
		switch( _Type )
		{
		case eBUI_Type.Req_Coop:						return "ui_icon_coop";
		case eBUI_Type.Who_Req_Coop:					return "ui_icon_coopNew";
		case eBUI_Type.Accept_Coop:						return "ui_icon_coopIng";
		case eBUI_Type.ProducingFinish_Coop:			return "ui_icon_coopEnd";
		case eBUI_Type.ProducingFinish_Coop_byFriend:	return "ui_icon_coopEndFriend";
		case eBUI_Type.Req_Mepa:						return "ui_icon_mepa";
		case eBUI_Type.Who_Req_Mepa:					return "ui_icon_mepaNew";
		case eBUI_Type.BonusBox:						return "ui_icon_bonusBox";
		case eBUI_Type.Empty_Table:						return "ui_icon_emptyTable";
		case eBUI_Type.Need_Mepa:						return "ui_icon_needMepa";
		}
		Util.LogError( "BalloonUI : no prefab for " + _Type );
		return string.Empty;
	}

	/// <summary>
	/// Depth of this balloon in front of its parent (BuildingMgr sorts the balloons of all buildings).
	/// </summary>
	public void Set_Z( float _Gap_Z )
	{
		m_Gap_Z = _Gap_Z;

		if( null == m_GO )
			return;

		m_Pos = m_GO.transform.position;
		m_Pos.z = m_Parent_Z + m_Gap_Z;
		m_GO.transform.position = m_Pos;
	}

	/// <summary>
	/// Follows the building: _WorldPos is the building's origin.
	/// </summary>
	public void Update( Vector3 _WorldPos )
	{
		if( false == m_IsShowing || null == m_GO )
			return;

		_WorldPos.y += m_Offset_Y;

		m_Pos = Global.GetUICamera().ViewportToWorldPoint( Global.GetMainCamera().WorldToViewportPoint( _WorldPos ) );
		m_Pos.z = m_Parent_Z + m_Gap_Z;

		m_GO.transform.position = m_Pos;
	}

	/// <summary>
	/// _Pos is the caller's cached UI position; the balloon places itself over its building instead,
	/// so it shows in the right place before the next Update.
	/// </summary>
	public void Show( bool _IsShow , Vector3 _Pos )
	{
		if( null == m_GO )
			return;

		m_IsShowing = _IsShow;

		if( _IsShow )
		{
			if( null != m_BuildingData && null != m_BuildingData.m_Trans )
				Update( m_BuildingData.m_Trans.position );

			ObjLoader.SetLayer_UI( m_GO );
		}
		else
		{
			ObjLoader.SetLayer_Not_Render( m_GO );
		}
	}

	/// <summary>
	/// Shows the friend's picture on balloons that have a photo; the others ignore it.
	/// </summary>
	public void Set_Image( int _UserKey )
	{
		if( null == m_Photo )
			return;

		m_Photo.SetImagePath( _UserKey );
	}

	/// <summary>
	/// The powder a table needs before it can start (Need_Mepa balloon).
	/// </summary>
	public void Set_NeedMepa( short _Need )
	{
		if( null == m_Text )
			return;

		m_Text.text = _Need.ToString();
	}

	/// <summary>
	/// The balloon's click listener (UI_L_Req_Coop, UI_L_Who_Req_Coop), or null.
	/// </summary>
	public MonoBehaviour GetUI()
	{
		return m_UI;
	}

	public void Release()
	{
		m_IsShowing = false;
		m_UI = null;
		m_Photo = null;
		m_Text = null;

		ObjLoader.Destroy( m_GO );
		m_GO = null;
	}
}
