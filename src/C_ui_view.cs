using UnityEngine;

/// <summary>
/// View mode: the other panels are gone while the snow globe turns; the panel's button (or the
/// camera coming near, UiMain.Show_All_By_Zoom) goes back to the state before view mode.
/// </summary>
public class C_ui_view : UiBase
{
	public override void Process(float _deltaTime)
	{
		// The zoom left view mode by itself.
		if (GameStateMgr.State != eGameState.ViewMode)
			Back();
	}

	public void ui_view_bt_back()
	{
		if (GameStateMgr.State == eGameState.ViewMode)
			GameStateMgr.SetState(GameStateMgr.PrevStateToViewMode);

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
