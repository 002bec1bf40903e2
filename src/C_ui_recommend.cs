using UnityEngine;

/// <summary>
/// The mystery letter (prefab 1_common/ui_recommend): the friend the server recommends
/// (Global.m_MyInfo.m_Recommand_Friend_Info), with photo, name and introduction; visit goes to that
/// friend's house.
/// </summary>
public class C_ui_recommend : UiBase
{
	private UILabel			m_LB_Name;
	private UILabel			m_LB_Board;
	private WebImageLoader	m_Photo;
	private int				m_UKey;

	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		m_LB_Name	= Util.FindChild(m_pGO, "ui_recommend_txt_id").GetComponent<UILabel>();
		m_LB_Board	= Util.FindChild(m_pGO, "ui_recommend_txt_board").GetComponent<UILabel>();
		m_Photo		= Util.FindChild(m_pGO, "ui_recommend_img_photo").GetComponent<WebImageLoader>();

		Initialize_text(m_pGO, "ui_recommend_txt_close", 70000236);
	}

	public void Open()
	{
		Recommand_Friend_Info info = Global.m_MyInfo.m_Recommand_Friend_Info;

		m_UKey			= info.m_key;
		m_LB_Name.text	= info.m_name;
		m_LB_Board.text	= info.m_board;
		m_Photo.SetImagePath(info.m_key);
	}

	void ui_recommend_bt_visit()
	{
		Hide();

		C_ui_underBt ui = (C_ui_underBt)UiMain.Get(eUI.UnderBt);
		if (ui == null)
		{
			Util.LogError("C_ui_recommend : no UnderBt");
			return;
		}
		ui.VisitToFriend_byUKey(m_UKey);
	}

	void ui_recommend_bt_close()
	{
		Hide();
	}
}
