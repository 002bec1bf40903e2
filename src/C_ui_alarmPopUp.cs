using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sliding alarm on the popup layer: reserved messages slide in one after another, each for a few
/// seconds, then the panel hides. A push type takes its in-game text from string_notice.
/// </summary>
public class C_ui_alarmPopUp : UiBase
{
	const float SHOW_TIME = 3f;

	Queue<string>	m_Reserved = new Queue<string>();
	UILabel			m_Txt_Data;
	Animation		m_Ani;
	float			m_Time = 0f;
	bool			m_IsSliding = false;

	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		m_Txt_Data = Util.FindChild(m_pGO, "ui_alarmPopUp_txt_data").GetComponent<UILabel>();
		m_Ani = m_pGO.GetComponent<Animation>();
	}

	public override void Just_Show(bool _IsShow)
	{
		IsShowing = _IsShow;

		if (_IsShow)
			ObjLoader.SetLayer_UI_PopUp(m_pGO);
		else
			ObjLoader.SetLayer_Not_Render(m_pGO);
	}

	/// <summary>
	/// The message about the player alone, or the one naming the other user when a nick is given.
	/// </summary>
	public void Reserve(ePushType _Type, string _strNick)
	{
		D_string_notice._Data data = csvLoader.m_string_notice.GetData((int)_Type);
		if (data == null)
			return;

		if (string.IsNullOrEmpty(_strNick))
			Reserve(data.InGame_Message_Me);
		else
			Reserve(string.Format(data.InGame_Message_Other, _strNick));
	}

	public void Reserve(string _str)
	{
		m_Reserved.Enqueue(_str);

		if (!IsShowing)
			Show();

		if (!m_IsSliding)
			Next();
	}

	void Next()
	{
		if (m_Reserved.Count == 0)
		{
			m_IsSliding = false;
			Hide();
			return;
		}

		m_IsSliding = true;
		m_Time = 0f;
		m_Txt_Data.text = m_Reserved.Dequeue();

		if (m_Ani != null && m_Ani.GetClip("ui_alarmPopUp") != null)
			m_Ani.Play("ui_alarmPopUp");
	}

	public override void Process(float _deltaTime)
	{
		if (!m_IsSliding)
		{
			Next();
			return;
		}

		m_Time += _deltaTime;
		if (m_Time >= SHOW_TIME)
			Next();
	}

	public void Clear()
	{
		m_Reserved.Clear();
		m_IsSliding = false;
		Hide();
	}

	public override void Release()
	{
		m_Reserved.Clear();
		m_IsSliding = false;
		base.Release();
	}
}
