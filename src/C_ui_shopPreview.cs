using UnityEngine;

/// <summary>
/// Shown over the house while a globe or background from the shop is tried on
/// (Global.Show_Shop_Preview); its button goes back to the shop, which puts the owned globe,
/// background and zoom back (Global.Return_to_Shop).
/// </summary>
public class C_ui_shopPreview : UiBase
{
	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		Initialize_text(m_pGO, "ui_shopPreview_txt_title",	70000610);
		Initialize_text(m_pGO, "ui_shopPreview_txt_back",	70000235);
	}

	/// <summary>
	/// On the popup layer: the camera zoomed out to the whole globe shows the popup layer only.
	/// </summary>
	public override void Just_Show(bool _IsShow)
	{
		IsShowing = _IsShow;

		// The house is looked at alone.
		if (_IsShow)
		{
			ObjLoader.SetLayer_UI_PopUp(m_pGO);
			UiMain.Show(eUI.FriendList, false);
			UiMain.Show(eUI.MainBt0, false);
			UiMain.Show(eUI.UserInfo0, false);
			GuestMgr.Hide_All();
		}
		else
		{
			ObjLoader.SetLayer_Not_Render(m_pGO);
		}
	}

	/// <summary>
	/// Closing the preview, by its button or the back key, always returns to the shop.
	/// </summary>
	public override void Hide()
	{
		base.Hide();
		Global.Return_to_Shop();
	}

	public void ui_shopPreview_bt_back()
	{
		Hide();
	}
}
