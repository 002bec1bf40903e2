using UnityEngine;

/// <summary>
/// The player's own info bar: photo, nickname, level and experience gauge, coins, candy, hearts
/// and powder, from Global.m_MyInfo. Refresh redraws it (Global calls it whenever a value changes);
/// the buttons beside the values lead to the shop item or to the money guide.
/// </summary>
public class C_ui_userInfo0 : UiBase
{
	UILabel			m_Txt_Nick;
	UILabel			m_Txt_Lv;
	UILabel			m_Txt_Exp;
	UISlider		m_Slider_Exp;
	UILabel			m_Txt_Coin;
	UILabel			m_Txt_Candy;
	UILabel			m_Txt_Heart;
	UILabel			m_Txt_Powder;
	WebImageLoader	m_Photo;

	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		m_Txt_Nick		= Get_Label("ui_userInfo0_txt_nick");
		m_Txt_Lv		= Get_Label("ui_userInfo0_txt_lv");
		m_Txt_Exp		= Get_Label("ui_userInfo0_txt_exp");
		m_Txt_Coin		= Get_Label("ui_userInfo0_txt_coin");
		m_Txt_Candy		= Get_Label("ui_userInfo0_txt_candy");
		m_Txt_Heart		= Get_Label("ui_userInfo0_txt_heart");
		m_Txt_Powder	= Get_Label("ui_userInfo0_txt_powder");

		GameObject go = Util.FindChild(m_pGO, "ui_userInfo0_img_exp");
		if (go != null)		m_Slider_Exp = go.GetComponent<UISlider>();

		go = Util.FindChild(m_pGO, "ui_userInfo0_img_photo");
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
		MyInfo info = Global.m_MyInfo;
		int level = info.GetLevel();

		Set(m_Txt_Nick,		Global.m_MyNickName);
		Set(m_Txt_Lv,		level.ToString());
		Set(m_Txt_Coin,		info.GetCoin().ToString());
		Set(m_Txt_Candy,	info.GetCandy().ToString());
		Set(m_Txt_Heart,	info.GetHeartPoint().ToString());
		Set(m_Txt_Powder,	info.GetPowderPoint_forDisplay());

		Refresh_Exp(level, info.GetExp());

		if (m_Photo != null)
			m_Photo.SetImagePath(Global.m_MyUserIndex.m_UKey);
	}

	/// <summary>
	/// The gauge runs from this level's experience to the next level's; at the top level it is full.
	/// </summary>
	void Refresh_Exp(int _Level, int _Exp)
	{
		float rate = 1f;
		string text = _Exp.ToString();

		D_maxgrade maxGrade = csvLoader.m_maxGrade;
		if (maxGrade != null && CDefine.maxLevel > 0 && _Level < CDefine.maxLevel)
		{
			D_maxgrade._Data cur = maxGrade.GetData(_Level);
			int from = (cur != null) ? cur.MaxExp : 0;
			int to = maxGrade.GetExp_forLevelUp(_Level);

			if (to > from)
				rate = Mathf.Clamp01((float)(_Exp - from) / (float)(to - from));

			text = _Exp + "/" + to;
		}

		Set(m_Txt_Exp, text);
		if (m_Slider_Exp != null)
			m_Slider_Exp.sliderValue = rate;
	}

	public void ui_userInfo0_bt_coin()
	{
		UiMain.MoveToShop_Coin(true);
	}

	public void ui_userInfo0_bt_candy()
	{
		UiMain.MoveToShop_Candy(true);
	}

	public void ui_userInfo0_bt_powder()
	{
		UiMain.MoveToShop_Mepa(true);
	}

	public void ui_userInfo0_bt_heart()
	{
		UiMain.OpenMoneyGuide(CDefine.MoneyGuideTypeEnum.Heart_GuideType, 0, 0);
	}

	public void ui_userInfo0_bt_photo()
	{
		UiMain.OpenSocial(eTaps.UserInfo, Global.m_MyUserIndex.m_UKey);
	}
}
