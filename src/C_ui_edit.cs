using UnityEngine;

/// <summary>
/// Edit mode panel over the building being placed (from the shop or the inventory) or moved: ok
/// places it, cancel drops it, rotate turns it, scale steps its size, shop opens the shop in edit
/// mode. The preview itself is BuildingMgr's; the panel only asks it. Hiding the panel, by any
/// path (ok, cancel, back key, a quest end screen), leaves edit mode for play.
/// </summary>
public class C_ui_edit : UiBase
{
	GameObject	m_Bt_Ok;
	GameObject	m_Bt_Cancel;
	GameObject	m_Bt_Rotate;
	GameObject	m_Bt_Scale;
	GameObject	m_Bt_Shop;

	bool		m_IsEnable_Rotate = true;
	bool		m_IsEnable_Scale = true;
	bool		m_IsHide_Ok_n_Rotate = false;

	Animation	m_Ani;

	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		m_Bt_Ok		= Util.FindChild(m_pGO, "ui_edit_bt_ok");
		m_Bt_Cancel	= Util.FindChild(m_pGO, "ui_edit_bt_cancel");
		m_Bt_Rotate	= Util.FindChild(m_pGO, "ui_edit_bt_rotate");
		m_Bt_Scale	= Util.FindChild(m_pGO, "ui_edit_bt_scale");
		m_Bt_Shop	= Util.FindChild(m_pGO, "ui_edit_bt_shop");

		m_Ani = m_pGO.GetComponent<Animation>();

		Initialize_text(m_pGO, "ui_edit_txt_shop", 70000607);
	}

	/// <summary>
	/// Every button is offered again; the caller then turns off what the selected building cannot do.
	/// </summary>
	public override void Refresh()
	{
		m_IsEnable_Rotate = true;
		m_IsEnable_Scale = true;
		m_IsHide_Ok_n_Rotate = false;

		Refresh_Buttons();
	}

	public override void Just_Show(bool _IsShow)
	{
		base.Just_Show(_IsShow);

		if (_IsShow)
			Refresh_Buttons();
	}

	/// <summary>
	/// Leaves edit mode: whatever preview is left goes back, the grids go, play resumes with the
	/// default panels, balloons and guests.
	/// </summary>
	public override void Hide()
	{
		base.Hide();

		BuildingMgr.Cancel_Preview();
		CollisionTileMgr.Show(false);
		SelectMgr.Show(false);

		if (GameStateMgr.State == eGameState.Editing)
			GameStateMgr.SetState(eGameState.Playing);

		Global.Set_EnableCamScroll(true);
		Global.Set_EnableCamZoom(true);

		UiMain.Show_DefaultUI(true);
		BuildingMgr.Show_BalloonUI_All(true);
		BuildingMgr.GuideShow(true);
		GuestMgr.Show_All_By_Zoom();
	}

	public void Enable_Scale(bool _Is)
	{
		m_IsEnable_Scale = _Is;
		Refresh_Buttons();
	}

	/// <summary>
	/// The item table's IsRotate: 0 cannot turn.
	/// </summary>
	public void Enable_Rotate(byte _IsRotate)
	{
		m_IsEnable_Rotate = (_IsRotate != 0);
		Refresh_Buttons();
	}

	/// <summary>
	/// The selected building cannot be placed now: only cancel (and scale) stay.
	/// </summary>
	public void Hide_Button_ok_n_rotate()
	{
		m_IsHide_Ok_n_Rotate = true;
		Refresh_Buttons();
	}

	public void Refresh_Animation()
	{
		if (m_Ani != null && m_Ani.GetClip("ui_edit") != null)
			m_Ani.Play("ui_edit");
	}

	void Refresh_Buttons()
	{
		if (!IsShowing)
			return;

		Show_Button(m_Bt_Ok,		!m_IsHide_Ok_n_Rotate);
		Show_Button(m_Bt_Rotate,	!m_IsHide_Ok_n_Rotate && m_IsEnable_Rotate);
		Show_Button(m_Bt_Scale,		m_IsEnable_Scale);
		Show_Button(m_Bt_Cancel,	true);
		Show_Button(m_Bt_Shop,		true);
	}

	void Show_Button(GameObject _Bt, bool _Is)
	{
		if (_Bt == null)
			return;

		ObjLoader.Show_UI(_Bt, _Is);
	}

	/// <summary>
	/// BuildingMgr places the preview (bought, taken out of the inventory or moved, by where it came
	/// from); on a taken spot the player stays in edit mode.
	/// </summary>
	public void ui_edit_bt_ok()
	{
		if (BuildingMgr.m_Preview == null)
		{
			Hide();
			return;
		}

		if (BuildingMgr.Apply_Preview() == false)
			return;

		Hide();
		TutorialMgr.NextTutorialStep();
	}

	public void ui_edit_bt_cancel()
	{
		Hide();
	}

	public void ui_edit_bt_rotate()
	{
		if (BuildingMgr.m_Preview == null)
			return;

		BuildingMgr.Rotate_Preview();
	}

	/// <summary>
	/// The next size step, back to the smallest past the largest the player's globe allows.
	/// </summary>
	public void ui_edit_bt_scale()
	{
		BuildingData bd = BuildingMgr.m_Preview;
		if (bd == null)
			return;

		byte step = bd.GetScaleStep();
		if (step >= Global.m_MyInfo.GetScaleStep_Max())
			step = 1;
		else
			++step;

		bd.SetScaleStep(step);
		BuildingMgr.Refresh_Preview();
	}

	public void ui_edit_bt_shop()
	{
		UiMain.ShowShoprenewal_EditMode();
	}
}
