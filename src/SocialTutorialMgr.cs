using UnityEngine;

/// <summary>
/// The social tutorial: when the first social quest comes, the player is taken to the model house
/// (CDefine.SocialTutorial_Model_House_User_UKey) and reads the social rows of tutorial_attribute
/// in the model tutorial panel (eUI.Tutorial_Model_UI), then goes home.
/// </summary>
public static class SocialTutorialMgr
{
	public static bool m_IsIng = false;

	/// <summary>
	/// Row of the social list, and the line of that row, being shown.
	/// </summary>
	public static int m_Step = 0;
	public static int m_Talk_Step = 0;

	public static void Initialize()
	{
		m_IsIng = false;
		m_Step = 0;
		m_Talk_Step = 0;
	}

	/// <summary>
	/// Shows the panel once the model house is in play.
	/// </summary>
	public static void Update(float _deltaTime)
	{
		if (!m_IsIng)
			return;

		if (Global.m_HouseType != eHouseType.Social_Tutorial_Model)
			return;

		if (UiMain.Get_IsShowing(eUI.Tutorial_Model_UI))
			return;

		UiMain.Show(eUI.Tutorial_Model_UI, true);
		UiMain.Refresh(eUI.Tutorial_Model_UI);
	}

	/// <summary>
	/// The social quest has come: visit the model house.
	/// </summary>
	public static void Receive_Quest()
	{
		if (m_IsIng)
			return;

		Util.Log("SocialTutorialMgr.Receive_Quest");
		m_IsIng = true;
		m_Step = 0;
		m_Talk_Step = 0;

		Visit(eHouseType.Social_Tutorial_Model, CDefine.SocialTutorial_Model_House_User_UKey);
	}

	/// <summary>
	/// Next line; past a row's last line the next row, past the last row the tutorial ends.
	/// </summary>
	public static void Click_Button_Next()
	{
		if (!m_IsIng)
			return;

		++m_Talk_Step;
		D_tutorial_attribute._Data attr = csvLoader.m_tutorial_attribute.Get_Social_Data(m_Step);
		if (null != attr && m_Talk_Step < D_tutorial_attribute.m_StringMax && attr.String_ID[m_Talk_Step] != 0)
		{
			UiMain.Refresh(eUI.Tutorial_Model_UI);
			return;
		}

		++m_Step;
		m_Talk_Step = 0;
		if (null != attr && null != csvLoader.m_tutorial_attribute.Get_Social_Data(m_Step))
		{
			UiMain.Refresh(eUI.Tutorial_Model_UI);
			return;
		}

		End();
	}

	/// <summary>
	/// The line being shown, empty when the row has none.
	/// </summary>
	public static string GetText()
	{
		D_tutorial_attribute._Data attr = csvLoader.m_tutorial_attribute.Get_Social_Data(m_Step);
		if (null == attr || m_Talk_Step >= D_tutorial_attribute.m_StringMax || attr.String_ID[m_Talk_Step] == 0)
			return string.Empty;

		return csvLoader.m_string_tutorial.GetName(attr.String_ID[m_Talk_Step]);
	}

	static void End()
	{
		Util.Log("SocialTutorialMgr.End");
		m_IsIng = false;
		m_Step = 0;
		m_Talk_Step = 0;

		UiMain.Show(eUI.Tutorial_Model_UI, false);
		Visit(eHouseType.My, Global.m_MyUserIndex.m_UKey);
	}

	/// <summary>
	/// Same order as the tutorial's return home: set the house, clear the panels, reload.
	/// </summary>
	static void Visit(eHouseType _HouseType, int _UKey)
	{
		Global.m_HouseType = _HouseType;
		Global.Set_VisitedUserKey(_UKey);
		Global.Refresh_MepaCount_ByFriend(_UKey);

		UiMain.HideAll();
		GameStateMgr.SetState(eGameState.Visit_to_Friend);
		UiMain.Show_Loading(true, false, true);

		GameObject goMain = GameObject.Find("GameMain");
		if (null != goMain)
		{
			GameMain main = goMain.GetComponent<GameMain>();
			main.ChangeControl(Global.m_HouseType);
			main.Cancel_Load_Coop_State();
		}
	}
}
