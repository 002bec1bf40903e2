/*
 * Show() draws the bar at once through Refresh, which reads Global.m_VisitUser again on every
 * call, so the values track whoever is being visited at that moment. Labels or a photo missing
 * from the prefab are skipped rather than failing. The photo button opens the visited user's
 * social info, but only in another user's house.
 */
using UnityEngine;

/// <summary>
/// Info bar of the visited user (Global.m_VisitUser): photo, nickname, level, roses, and the
/// hearts the player can still give there.
/// </summary>
public class C_ui_userInfo1 : UiBase
{
	UILabel			m_Txt_Nick;
	UILabel			m_Txt_Lv;
	UILabel			m_Txt_Rose;
	UILabel			m_Txt_Heart;
	WebImageLoader	m_Photo;

	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		m_Txt_Nick	= Get_Label("ui_userInfo1_txt_nick");
		m_Txt_Lv	= Get_Label("ui_userInfo1_txt_lv");
		m_Txt_Rose	= Get_Label("ui_userInfo1_txt_rose");
		m_Txt_Heart	= Get_Label("ui_userInfo1_txt_heart");

		GameObject go = Util.FindChild(m_pGO, "ui_userInfo1_img_photo");
		if (go != null)		m_Photo = go.GetComponent<WebImageLoader>();
	}

	UILabel Get_Label(string _Name)
	{
		GameObject go = Util.FindChild(m_pGO, _Name);
		if (go == null)
			return null;

		return go.GetComponent<UILabel>();
	}

	static void Set(UILabel _Label, string _Text)
	{
		if (_Label != null)
			_Label.text = _Text;
	}

	public override void Show()
	{
		base.Show();
		Refresh();
	}

	public override void Refresh()
	{
		VisitUserInfo user = Global.m_VisitUser;

		Set(m_Txt_Nick,		user.NickName);
		Set(m_Txt_Lv,		user.Level.ToString());
		Set(m_Txt_Rose,		user.RoseNum.ToString());

		// Hearts still to give are the maximum minus those already counted, never below zero: with
		// a maximum of 5 and 7 counted, -2 is shown as 0.
		int heart = CDefine.Max_Count_Of_Giving_Heart - user.HeartCount;
		Set(m_Txt_Heart,	(heart < 0 ? 0 : heart).ToString());

		if (m_Photo != null)
			m_Photo.SetImagePath(user.UKey);
	}

	public void ui_userInfo1_bt_photo()
	{
		// In the player's own house or any non-Other house type the tap does nothing.
		if (Global.m_HouseType != eHouseType.Other)
			return;

		UiMain.OpenSocial(eTaps.UserInfo, Global.m_VisitUser.UKey);
	}
}
