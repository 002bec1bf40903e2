using UnityEngine;

/// <summary>
/// Social tab of the options (prefab 4_social/ui_socialOption). Music and sound effects are the
/// saved options (SaveMgr); push is the phone's consent, which the plugin keeps. The eight switches
/// of COptionFlag (coop request, coop reward, shared-menu request, new gift, new message, add me,
/// game connect, show picture) are saved in the push slots of the options and sent to the server
/// (CM_UPDATE_OPTION) on every change.
/// </summary>
public class Tap_Option : Tap_
{
	const int				OptionCount = 8;
	const int				GAME_CONNECT = 6;

	private GameObject		m_pGO;
	private UICheckbox		m_CB_Bgm;
	private UICheckbox		m_CB_Effect;
	private UICheckbox		m_CB_Push;
	private UICheckbox[]	m_CB_Option = new UICheckbox[OptionCount];
	/// <summary>
	/// Game connect has no push slot: it is kept here, taken from the join answer, then as last sent or
	/// answered.
	/// </summary>
	public static byte		m_GameConnect = 1;

	public static Tap_Option Get()
	{
		C_ui_social window = UiMain.Get(eUI.SocialWindow) as C_ui_social;
		return window != null ? window.GetTap(eTaps.Option) as Tap_Option : null;
	}

	public override void Initialize()
	{
		base.Initialize();

		m_pGO = ObjLoader.Create("UI_data/0_prefab/4_social/", "ui_socialOption", mParent.transform);
		ObjLoader.SetInvoke(m_pGO.transform, mSocial.transform);

		m_CB_Bgm	= Util.FindChild(m_pGO, "ui_socialOption_bt_bgm").GetComponent<UICheckbox>();
		m_CB_Effect	= Util.FindChild(m_pGO, "ui_socialOption_bt_effect").GetComponent<UICheckbox>();
		m_CB_Push	= Util.FindChild(m_pGO, "ui_socialOption_bt_push").GetComponent<UICheckbox>();
		Initialize_text(m_pGO, "ui_socialOption_txt_bgm",		70000830);
		Initialize_text(m_pGO, "ui_socialOption_txt_effect",	70000831);
		Initialize_text(m_pGO, "ui_socialOption_txt_push",		70000832);
		for (int i = 0; i < OptionCount; ++i)
		{
			m_CB_Option[i] = Util.FindChild(m_pGO, "ui_socialOption_bt_opt" + i).GetComponent<UICheckbox>();
			Initialize_text(m_pGO, "ui_socialOption_txt_opt" + i, 70000833 + i);
		}
	}

	public override void Open()
	{
		ObjLoader.SetLayer_UI_PopUp(m_pGO);
		Refresh();
	}

	public override void Close()
	{
		base.Close();
		ObjLoader.SetLayer_Not_Render(m_pGO);
	}

	void Refresh()
	{
		m_CB_Bgm.isChecked		= Global.m_Option.BgmOn;
		m_CB_Effect.isChecked	= Global.m_Option.EffectSoundOn;
		m_CB_Push.isChecked		= PhonePlugin.isUserAcceptC2dm();
		for (int i = 0; i < OptionCount; ++i)
			m_CB_Option[i].isChecked = Is_On(i);
	}

	/// <summary>
	/// The push slot (ePushType) of a COptionFlag switch: the server's push kinds in order, then the
	/// picture; -1 for game connect.
	/// </summary>
	static int Slot(int _Index)
	{
		if (_Index < GAME_CONNECT)		return (int)ePushType.S_Coop_Request + _Index;
		if (_Index == GAME_CONNECT)		return -1;
		return (int)ePUSH.SHOW_PICTURE;
	}

	bool Is_On(int _Index)
	{
		int slot = Slot(_Index);
		return slot < 0 ? m_GameConnect == 1 : Global.m_Option._Push[slot];
	}

	void Set_On(int _Index, bool _On)
	{
		int slot = Slot(_Index);
		if (slot < 0)
			m_GameConnect = (byte)(_On ? 1 : 0);
		else
			Global.m_Option._Push[slot] = _On;
	}

	COptionFlag Make_Flag()
	{
		COptionFlag f = new COptionFlag();
		f.m_byCoop_Request		= (byte)(Is_On(0) ? 1 : 0);
		f.m_byCoop_Reward		= (byte)(Is_On(1) ? 1 : 0);
		f.m_byMepa_Request		= (byte)(Is_On(2) ? 1 : 0);
		f.m_byNew_Gift			= (byte)(Is_On(3) ? 1 : 0);
		f.m_byNew_Msg			= (byte)(Is_On(4) ? 1 : 0);
		f.m_byAdd_Me			= (byte)(Is_On(5) ? 1 : 0);
		f.m_byGameConnect		= (byte)(Is_On(6) ? 1 : 0);
		f.m_byShow_Picture_Flag	= (byte)(Is_On(7) ? 1 : 0);
		return f;
	}

	/// <summary>
	/// The server's answer: its switches are kept and saved.
	/// </summary>
	public void Set_Flag(COptionFlag _Flag)
	{
		byte[] on = { _Flag.m_byCoop_Request, _Flag.m_byCoop_Reward, _Flag.m_byMepa_Request, _Flag.m_byNew_Gift,
			_Flag.m_byNew_Msg, _Flag.m_byAdd_Me, _Flag.m_byGameConnect, _Flag.m_byShow_Picture_Flag };
		for (int i = 0; i < OptionCount; ++i)
			Set_On(i, on[i] == 1);
		SaveMgr.Save();

		if (m_pGO.layer != ObjLoader.LAYER_NOT_RENDER)
			Refresh();
	}

	//==========================================================================
	// Buttons (the checkbox has toggled when its message comes)
	//==========================================================================
	public void ui_socialOption_bt_bgm()
	{
		Global.m_Option.BgmOn = m_CB_Bgm.isChecked;
		Global.Turn_OnOff_BGM(Global.m_Option.BgmOn);
		SaveMgr.Save();
	}

	public void ui_socialOption_bt_effect()
	{
		Global.m_Option.EffectSoundOn = m_CB_Effect.isChecked;
		Global.Turn_OnOff_EffectSound(Global.m_Option.EffectSoundOn);
		SaveMgr.Save();
	}

	public void ui_socialOption_bt_push()
	{
		Global.Turn_OnOff_DrateRelEvent(m_CB_Push.isChecked);
	}

	public void ui_socialOption_bt_opt(int _Index)
	{
		Set_On(_Index, m_CB_Option[_Index].isChecked);
		SaveMgr.Save();

		PK_CM_UPDATE_OPTION pk = new PK_CM_UPDATE_OPTION();
		pk.m_cOption = Make_Flag();
		pk.Send();
	}
}
