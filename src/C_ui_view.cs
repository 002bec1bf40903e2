using UnityEngine;

/// <summary>
/// View mode: the other panels are gone while the snow globe turns; the panel's button (or the
/// camera coming near, UiMain.Show_All_By_Zoom) goes back to the state before view mode.
/// </summary>
public class C_ui_view : UiBase
{
	// View mode looks from afar, where the UI camera renders the popup layer only.
	public override void Just_Show(bool _IsShow)
	{
		base.Just_Show(_IsShow);

		if (_IsShow)
			ObjLoader.SetLayer_UI_PopUp(m_pGO);
	}

	public override void Process(float _deltaTime)
	{
		// The zoom left view mode by itself.
		if (GameStateMgr.State != eGameState.ViewMode)
			Back();
	}

	public void ui_view_bt_back()
	{
		// As a touch leaves view mode (InputProcess.Playing_MouseUp_L): the camera comes back near.
		if (GameStateMgr.State == eGameState.ViewMode)
		{
			GameStateMgr.SetState(GameStateMgr.PrevStateToViewMode);
			Global.Get_RpCam().Zoom_byRate(Global.Percent_DefaultView);
		}

		Back();
	}

	void Back()
	{
		Hide();

		if (m_GameMain != null)
			m_GameMain.ResetTimeForViewMode();

		UiMain.Show_DefaultUI(true);
	}
}
