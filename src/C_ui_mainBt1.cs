using UnityEngine;

/// <summary>
/// Main buttons while visiting another house: go home, the visited user's profile, guestbook,
/// roses and the social window.
/// </summary>
public class C_ui_mainBt1 : UiBase
{
	GameObject	m_Bt_GuestBook;
	GameObject	m_Bt_Rose;
	GameObject	m_Bt_Info;

	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		m_Bt_GuestBook	= Util.FindChild(m_pGO, "ui_mainBt1_bt_guestBook");
		m_Bt_Rose		= Util.FindChild(m_pGO, "ui_mainBt1_bt_rose");
		m_Bt_Info		= Util.FindChild(m_pGO, "ui_mainBt1_bt_info");
	}

	public override void Refresh()
	{
		Refresh_Buttons();
	}

	public override void Just_Show(bool _IsShow)
	{
		base.Just_Show(_IsShow);

		if (_IsShow)
			Refresh_Buttons();
	}

	/// <summary>
	/// The model houses are nobody's: only the way home is offered there.
	/// </summary>
	void Refresh_Buttons()
	{
		if (!IsShowing)
			return;

		bool isUser = (Global.m_HouseType == eHouseType.Other);

		if (m_Bt_GuestBook != null)	ObjLoader.Show_UI(m_Bt_GuestBook, isUser);
		if (m_Bt_Rose != null)		ObjLoader.Show_UI(m_Bt_Rose, isUser);
		if (m_Bt_Info != null)		ObjLoader.Show_UI(m_Bt_Info, isUser);
	}

	public void ui_mainBt1_bt_home()
	{
		C_ui_underBt ui = (C_ui_underBt)UiMain.Get(eUI.UnderBt);
		if (ui != null)
			ui.VisitToFriend_byUKey(Global.m_MyUserIndex.m_UKey);
	}

	public void ui_mainBt1_bt_info()
	{
		UiMain.OpenSocial(eTaps.UserInfo, Global.Get_VisitedUserKey());
	}

	public void ui_mainBt1_bt_guestBook()
	{
		UiMain.Show(eUI.GuestBook, true);
		UiMain.Refresh(eUI.GuestBook);
	}

	/// <summary>
	/// The free rose of the day first, then roses that cost.
	/// </summary>
	public void ui_mainBt1_bt_rose()
	{
		if (Global.m_MyInfo.mFreeRose)
		{
			UiMain.Show(eUI.Rose_GiveFree, true);
			UiMain.Refresh(eUI.Rose_GiveFree);
		}
		else
		{
			UiMain.Show(eUI.Rose_Give, true);
			UiMain.Refresh(eUI.Rose_Give);
		}
	}

	public void ui_mainBt1_bt_social()
	{
		UiMain.OpenSocial(eTaps.Board, Global.m_MyUserIndex.m_UKey);
	}
}
