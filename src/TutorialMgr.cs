using UnityEngine;

/// <summary>
/// The first tutorial's game side. The step itself is Global.m_MyInfo's; the tutorial panel shows
/// it. Steps the player completes by acting (Must_Type not 0) move on through NextTutorialStep from
/// the action's code; the building bought in the tutorial is kept for the completion packet.
/// </summary>
public static class TutorialMgr
{
	/// <summary>
	/// The item that the tutorial has the player buy and place (a coop table).
	/// </summary>
	public const int Tutorial_ItemID = 30000009;

	/// <summary>
	/// The building placed during the tutorial; passed by ref to BaseTileInfo.SetBy.
	/// </summary>
	public static BuildingData m_BuildingData = null;

	/// <summary>
	/// The step that the panel last set up (Setting).
	/// </summary>
	public static eTutorialStep m_Step = eTutorialStep.eStep_End;

	public static bool IsmakeBuiling
	{
		get { return null != m_BuildingData; }
	}

	public static bool IsSameStep(eTutorialStep _Step)
	{
		if (!Global.m_MyInfo.IsTutorial())
			return false;

		return Global.m_MyInfo.GetTutorialStep() == _Step;
	}

	/// <summary>
	/// Called by the tutorial panel for the steps it sets up.
	/// </summary>
	public static void Setting(eTutorialStep _Step)
	{
		Util.Log("TutorialMgr.Setting : " + _Step);
		m_Step = _Step;
	}

	/// <summary>
	/// The action the current step waits for is done: the panel opens the next step. Steps that are
	/// read through (Must_Type 0) and the end are left alone. Leaving the buy step keeps the building
	/// being placed.
	/// </summary>
	public static void NextTutorialStep()
	{
		if (!Global.m_MyInfo.IsTutorial())
			return;

		eTutorialStep cur = Global.m_MyInfo.GetTutorialStep();
		if (cur >= eTutorialStep.eStep_9_3)
			return;

		D_tutorial_attribute._Data attr = csvLoader.m_tutorial_attribute.Get_Normal_Data((int)cur);
		if (null == attr || attr.Must_Type == 0)
			return;

		if (cur == eTutorialStep.eStep_5_2 && null != BuildingMgr.m_Preview)
			m_BuildingData = BuildingMgr.m_Preview;

		Util.Log("TutorialMgr.NextTutorialStep : " + cur + " -> " + Global.m_MyInfo.AddTutorialStep());
		UiMain.OpenTutorial(Global.m_MyInfo.AddTutorialStep(), false);
	}

	/// <summary>
	/// During the tutorial only the tutorial's item can be bought.
	/// </summary>
	public static bool IsBuy(int _ShopCode)
	{
		D_shop_renewal_attribute._Data data = csvLoader.m_shop_renewal_attribute.GetData(_ShopCode);
		if (null == data)
			return false;

		return data.ItemID == Tutorial_ItemID;
	}
}
