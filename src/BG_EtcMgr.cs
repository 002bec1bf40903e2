using UnityEngine;

/// <summary>
/// The house's surroundings: the globe (BGG) around the floors, the background image and the
/// background music. Models come from "3D_data/Prefab/_BG/" by item id when present; the music is
/// art, so playing is recorded and logged.
/// </summary>
public static class BG_EtcMgr
{
	const string m_Path = "3D_data/Prefab/_BG/";

	/// <summary>
	/// Degrees a second that the globe turns in view mode.
	/// </summary>
	const float m_Rotate_Speed = 6f;

	/// <summary>
	/// Seconds the globe takes to grow to a new size when not refreshed immediately.
	/// </summary>
	const float m_Scale_Time = 1f;

	static GameObject m_GO_Parent = null;
	static GameObject m_GO_Globe = null;
	static GameObject m_GO_BGI = null;

	public static int m_GlobeID = 0;
	public static int m_BGI_ID = 0;
	public static int m_BGM_ID = 0;
	public static int m_Playing_BGM = 0;	// 0 : nothing plays

	static float m_Scale_Cur = 1f;
	static float m_Scale_Target = 1f;

	public static void Initialize()
	{
		m_GO_Parent = GameObject.Find("BG_Etc");
		if (null == m_GO_Parent)
			m_GO_Parent = new GameObject("BG_Etc");

		m_GO_Globe = null;
		m_GO_BGI = null;
		m_GlobeID = 0;
		m_BGI_ID = 0;
		m_Scale_Cur = m_Scale_Target = 1f;
	}

	public static void Release()
	{
		ObjLoader.Destroy(m_GO_Globe);
		ObjLoader.Destroy(m_GO_BGI);
		m_GO_Globe = null;
		m_GO_BGI = null;
		m_GlobeID = 0;
		m_BGI_ID = 0;
		Stop_BGM();
	}

	/// <summary>
	/// Grows the globe toward the size set by Refresh_BGG_immediately.
	/// </summary>
	public static void Update()
	{
		if (m_Scale_Cur == m_Scale_Target)
			return;

		float step = Mathf.Abs(m_Scale_Target - m_Scale_Cur) * Time.deltaTime / m_Scale_Time + 0.001f;
		if (Mathf.Abs(m_Scale_Target - m_Scale_Cur) <= step)
			m_Scale_Cur = m_Scale_Target;
		else
			m_Scale_Cur += (m_Scale_Target > m_Scale_Cur) ? step : -step;

		Apply_Scale();
	}

	public static void Load_Globe(int _ID)
	{
		Util.Log("BG_EtcMgr.Load_Globe : " + _ID);
		m_GlobeID = _ID;
		ObjLoader.Destroy(m_GO_Globe);
		m_GO_Globe = Load_Model(_ID);
		Apply_Scale();
	}

	public static void Load_BGI(int _ID)
	{
		Util.Log("BG_EtcMgr.Load_BGI : " + _ID);
		m_BGI_ID = _ID;
		ObjLoader.Destroy(m_GO_BGI);
		m_GO_BGI = Load_Model(_ID);
	}

	/// <summary>
	/// Sets the house's music; it plays at once only when asked.
	/// </summary>
	public static void Load_BGM(int _ID, bool _IsPlay)
	{
		Util.Log("BG_EtcMgr.Load_BGM : " + _ID + " play=" + _IsPlay);
		m_BGM_ID = _ID;
		if (_IsPlay)
			Play_BGM(true);
	}

	/// <summary>
	/// Plays the house's music (stopping any preview), or stops it. The music option can keep it off.
	/// </summary>
	public static void Play_BGM(bool _Is)
	{
		if (_Is && Global.m_Option.BgmOn)
			Play(m_BGM_ID);
		else
			Stop_BGM();
	}

	/// <summary>
	/// Plays a shop track in place of the house's music until Play_BGM is called again.
	/// </summary>
	public static void Play_PrivewBGM(int _ID)
	{
		if (Global.m_Option.BgmOn)
			Play(_ID);
	}

	/// <summary>
	/// Fits the globe and the floor limit to the globe scale of the house shown: the player's own or
	/// the visited user's. Immediately sets the size at once; otherwise Update grows it. _Caller only
	/// tells the log who asked.
	/// </summary>
	public static void Refresh_BGG_immediately(bool _IsImmediately, int _Caller)
	{
		int scaleID = Global.Get_IsMyHouse() ? Global.m_MyInfo.GetGlobeScaleID() : Global.m_VisitUser.GloveScale;
		int floor = csvLoader.m_item_sg_attribute.GetExpandSize(scaleID);

		Util.Log("BG_EtcMgr.Refresh_BGG_immediately : caller " + _Caller + ", scale " + scaleID + ", floor " + floor);

		Global.Set_Limit_Floor_ByBoughtGlobe(floor);
		Global.Refresh_ViewAttribute(floor);
		if (GameStateMgr.State == eGameState.Editing)
			CircleGrid.Refresh();

		// The default globe is built for 8 floors.
		m_Scale_Target = floor / 8f;
		if (_IsImmediately)
		{
			m_Scale_Cur = m_Scale_Target;
			Apply_Scale();
		}
	}

	public static void Rotate_BGG(float _DeltaTime)
	{
		if (null == m_GO_Globe)
			return;

		m_GO_Globe.transform.Rotate(0f, m_Rotate_Speed * _DeltaTime, 0f);
	}

	static GameObject Load_Model(int _ID)
	{
		if (null == ObjLoader.LoadResource(m_Path + _ID))
			return null;

		if (null == m_GO_Parent)
			Initialize();

		return ObjLoader.Create(m_Path, _ID.ToString(), m_GO_Parent.transform);
	}

	static void Apply_Scale()
	{
		if (null != m_GO_Globe)
			m_GO_Globe.transform.localScale = Vector3.one * m_Scale_Cur;
	}

	static void Play(int _ID)
	{
		if (m_Playing_BGM == _ID)
			return;

		m_Playing_BGM = _ID;
		Util.Log("BG_EtcMgr BGM play : " + _ID);
	}

	static void Stop_BGM()
	{
		if (m_Playing_BGM == 0)
			return;

		m_Playing_BGM = 0;
		Util.Log("BG_EtcMgr BGM stop");
	}
}
