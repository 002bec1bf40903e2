/*
 * Builds one slot per possible day and fills them from the event table. Open writes each slot's
 * day number and reward text. Refresh_Marks then stamps the checked days from DailyEventMgr's
 * count. The marks are drawn only while the panel shows, so Just_Show draws them again each time
 * it appears.
 */
using UnityEngine;

/// <summary>
/// Daily check event: one slot per day of event_dailycheck_attribute (up to
/// _Max_Daily_Event_UI_Count) with its rewards; the days already checked (DailyEventMgr) are
/// stamped and today's is marked.
/// </summary>
public class C_ui_dailyEvent : UiBase
{
	int				m_SlotCount;
	UILabel[]		m_Txt_Day;
	UILabel[]		m_Txt_Reward;
	GameObject[]	m_Img_Check;
	GameObject[]	m_Img_Today;

	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		// The slot count is fixed when the panel is set up, and all four arrays are sized from it
		// once.
		m_SlotCount		= D_event_dailycheck_attribute._Max_Daily_Event_UI_Count;
		m_Txt_Day		= new UILabel[m_SlotCount];
		m_Txt_Reward	= new UILabel[m_SlotCount];
		m_Img_Check		= new GameObject[m_SlotCount];
		m_Img_Today		= new GameObject[m_SlotCount];

		for (int i = 0; i < m_SlotCount; ++i)
		{
			m_Txt_Day[i]	= Util.FindChild(m_pGO, "ui_dailyEvent_txt_day" + i).GetComponent<UILabel>();
			m_Txt_Reward[i]	= Util.FindChild(m_pGO, "ui_dailyEvent_txt_reward" + i).GetComponent<UILabel>();
			m_Img_Check[i]	= Util.FindChild(m_pGO, "ui_dailyEvent_img_check" + i);
			m_Img_Today[i]	= Util.FindChild(m_pGO, "ui_dailyEvent_img_today" + i);
		}

		Initialize_text(m_pGO, "ui_dailyEvent_txt_close", 70000235);
	}

	public override void Just_Show(bool _IsShow)
	{
		IsShowing = _IsShow;

		if (_IsShow)
		{
			ObjLoader.SetLayer_UI_PopUp(m_pGO);
			Refresh_Marks();
		}
		else
		{
			ObjLoader.SetLayer_Not_Render(m_pGO);
		}
	}

	public void Open()
	{
		for (int i = 0; i < m_SlotCount; ++i)
		{
			// Slot i shows day i + 1, so the table is read from row 1 and slot 0 is day 1.
			int day = i + 1;
			m_Txt_Day[i].text = day.ToString();
			m_Txt_Reward[i].text = Reward_Text(day);
		}

		Refresh_Marks();
	}

	/// <summary>
	/// The rewards' own texts (Reward_String) with their amounts, one a line.
	/// </summary>
	string Reward_Text(int _Day)
	{
		D_event_dailycheck_attribute._Data data = csvLoader.m_event_dailycheck_attribute.GetData(_Day);
		if (data == null)
			return string.Empty;

		string text = Reward_Line(data.Reward_String_01, data.Reward_Value_01);
		string second = Reward_Line(data.Reward_String_02, data.Reward_Value_02);
		// A newline goes in only when both lines have text. If only the second reward exists, it
		// stands alone with no leading break.
		if (second.Length > 0)
			text = (text.Length > 0) ? text + "\n" + second : second;

		return text;
	}

	static string Reward_Line(int _StringID, int _Value)
	{
		// A string ID of 0 means the row has no reward here, so the line stays empty.
		if (_StringID == 0)
			return string.Empty;

		return string.Format(csvLoader.m_string_common.GetName(_StringID), _Value);
	}

	void Refresh_Marks()
	{
		// Marks are skipped while the panel is hidden. Just_Show calls this again on showing, so
		// no mark is lost.
		if (!IsShowing)
			return;

		int count = DailyEventMgr.m_byDailyEventCount;
		for (int i = 0; i < m_SlotCount; ++i)
		{
			Show(m_Img_Check[i], i < count);
			// With a count of 3, slots 0 to 2 are stamped and slot 2 is today. With a count of 0,
			// no slot is stamped or marked, since -1 matches none.
			Show(m_Img_Today[i], i == count - 1);
		}
	}

	static void Show(GameObject _go, bool _Is)
	{
		if (_go == null)
			return;

		if (_Is)
			ObjLoader.SetLayer_UI_PopUp(_go);
		else
			ObjLoader.SetLayer_Not_Render(_go);
	}

	public void ui_dailyEvent_bt_close()
	{
		Hide();
	}
}
