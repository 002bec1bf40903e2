using UnityEngine;

/// <summary>
/// Guide talk of an event guest: a random guide of the character (guest_guide_attribute) read page
/// by page with its picture, then its closing line; next past the end closes it.
/// </summary>
public class C_ui_guideEvent : UiBase
{
	UILabel		m_Txt_Data;
	UISprite	m_Img_Cha;

	D_guest_guide_attribute._Data m_pData = null;
	int			m_Page = 0;

	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		m_Txt_Data	= Util.FindChild(m_pGO, "ui_guideEvent_txt_data").GetComponent<UILabel>();
		m_Img_Cha	= Util.FindChild(m_pGO, "ui_guideEvent_img_cha").GetComponent<UISprite>();
	}

	/// <summary>
	/// _Cha_ID is the guide character, 0 to 3.
	/// </summary>
	public void Open(int _Cha_ID)
	{
		m_pData = csvLoader.m_guest_guide_attribute.GetData_Random_bySort(_Cha_ID);
		m_Page = 0;

		if (m_pData == null)
		{
			Hide();
			return;
		}

		Show_Page();
	}

	static string Text(int _StringID)
	{
		D_string_quest._Data data = csvLoader.m_string_quest.GetData(_StringID);
		return (data != null) ? data.Desc : string.Empty;
	}

	/// <summary>
	/// Pages are the start lines before the first empty one; the page after them is the closing line.
	/// </summary>
	void Show_Page()
	{
		if (m_Page < D_guest_guide_attribute.Max_String_Count && m_pData.Step_Start_String_ID[m_Page] != 0)
		{
			m_Txt_Data.text = Text(m_pData.Step_Start_String_ID[m_Page]);
			if (!string.IsNullOrEmpty(m_pData.Step_Start_Img[m_Page]))
				m_Img_Cha.spriteName = m_pData.Step_Start_Img[m_Page];
			return;
		}

		m_Txt_Data.text = (m_pData.Step_Ending_String_ID != 0) ? Text(m_pData.Step_Ending_String_ID) : string.Empty;
	}

	bool IsEnd()
	{
		return m_Page >= D_guest_guide_attribute.Max_String_Count || m_pData.Step_Start_String_ID[m_Page] == 0;
	}

	public void ui_guideEvent_bt_next()
	{
		if (m_pData == null || IsEnd())
		{
			Hide();
			return;
		}

		++m_Page;
		Show_Page();
	}

	public void ui_guideEvent_bt_close()
	{
		Hide();
	}

	public override void Hide()
	{
		base.Hide();
		m_pData = null;
		GuestMgr.Show_All_By_Zoom();
	}
}
