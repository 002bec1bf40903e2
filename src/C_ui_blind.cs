using UnityEngine;

/// <summary>
/// Dark screen behind a window: while it shows, touches do not reach the house and the camera
/// does not move (UiMain lists it among the panels that stop the camera).
/// </summary>
public class C_ui_blind : UiBase
{
	public override void Just_Show(bool _IsShow)
	{
		base.Just_Show(_IsShow);

		Global.Set_EnableCamScroll(!_IsShow);
		Global.Set_EnableCamZoom(!_IsShow);
	}
}
