using UnityEngine;

/// <summary>
/// Popup about a friend (prefab 1_common/ui_socialPopup): title, middle and bottom texts, the
/// friend's photo and three boxes (state backs) for what a finished cooperation brought: 0 coins,
/// 1 experience, 2 unused by the coop popups. Refresh empties it; the caller then fills it.
/// </summary>
public class C_ui_socialPopup : UiBase
{
	private const int	StateBackCount = 3;

	private UILabel			m_LB_Title;
	private UILabel			m_LB_Middle;
	private UILabel			m_LB_Bottom;
	private GameObject		m_GO_Photo;
	private WebImageLoader	m_Photo;
	private GameObject[]	m_GO_StateBack = new GameObject[StateBackCount];
	private UILabel[]		m_LB_StateBack = new UILabel[StateBackCount];

	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		m_LB_Title	= Util.FindChild(m_pGO, "ui_socialPopup_txt_title").GetComponent<UILabel>();
		m_LB_Middle	= Util.FindChild(m_pGO, "ui_socialPopup_txt_middle").GetComponent<UILabel>();
		m_LB_Bottom	= Util.FindChild(m_pGO, "ui_socialPopup_txt_bottom").GetComponent<UILabel>();
		m_GO_Photo	= Util.FindChild(m_pGO, "ui_socialPopup_img_photo");
		m_Photo		= m_GO_Photo.GetComponent<WebImageLoader>();
		for (int i = 0; i < StateBackCount; ++i)
		{
			m_GO_StateBack[i] = Util.FindChild(m_pGO, "ui_socialPopup_img_stateBack" + i);
			m_LB_StateBack[i] = Util.FindChild(m_GO_StateBack[i], "ui_socialPopup_txt_stateBack" + i).GetComponent<UILabel>();
		}

		Initialize_text(m_pGO, "ui_socialPopup_txt_ok", 70000235);
	}

	public override void Refresh()
	{
		SetText_Title(string.Empty);
		SetText_Middle(string.Empty);
		SetText_Bottom(string.Empty);
		Show_FriendPhoto(false, 0);
		for (int i = 0; i < StateBackCount; ++i)
		{
			Show_StateBack(i, false);
		}
	}

	public void SetText_Title(string _Text)
	{
		m_LB_Title.text = _Text;
	}

	public void SetText_Middle(string _Text)
	{
		m_LB_Middle.text = _Text;
	}

	public void SetText_Bottom(string _Text)
	{
		m_LB_Bottom.text = _Text;
	}

	public void Show_FriendPhoto(bool _IsShow, int _UKey)
	{
		if (_IsShow)
		{
			m_Photo.SetImagePath(_UKey);
			ObjLoader.SetLayer(m_GO_Photo, m_pGO.layer);
		}
		else
		{
			ObjLoader.SetLayer_Not_Render(m_GO_Photo);
		}
	}

	public void Show_StateBack(int _Index, bool _IsShow)
	{
		if (_IsShow)
			ObjLoader.SetLayer(m_GO_StateBack[_Index], m_pGO.layer);
		else
			ObjLoader.SetLayer_Not_Render(m_GO_StateBack[_Index]);
	}

	/// <summary>
	/// A cooperation with the friend finished: the friend, and the coins and experience it brought.
	/// </summary>
	public void __Show_CoopFinishPopup(int _Friend_UserKey, string _szID, int _GetCoin, int _GetExp)
	{
		SetText_Title(_szID);
		SetText_Middle(string.Empty);
		SetText_Bottom(string.Empty);
		Show_FriendPhoto(true, _Friend_UserKey);

		m_LB_StateBack[0].text = _GetCoin.ToString();
		m_LB_StateBack[1].text = _GetExp.ToString();
		Show_StateBack(0, true);
		Show_StateBack(1, true);
		Show_StateBack(2, false);
	}

	void ui_socialPopup_bt_ok()
	{
		Hide();
	}
}
