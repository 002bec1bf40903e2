/*
 * Handles debug keys. Testing checks keypad keys through Util.__DebugKeyUp and, for each released
 * key, fills ranking rows, steps through tutorial stages, opens a login UI, removes an inventory
 * item or sends a test info packet. Init does nothing. The only state kept between calls is count,
 * which makes each Keypad2 press advance one tutorial stage.
 */
using UnityEngine;

public static class __TestClass_midavik
{
	/// <summary>
	/// Next tutorial stage to apply on Keypad2. It starts at 1 and advances up to 10, and once it
	/// reaches 10 further presses do nothing.
	/// </summary>
	static int count = 1;

	public static void Init()
	{

	}
	public static void Testing()
	{
		if(Util.__DebugKeyUp(KeyCode.Keypad1))
		{
			// Page 1 is set first, then six entries are written at slots 0 to 5. Slot 0 gets 1 as
			// its second argument and the rest get 2.
			RankingMgr.SetRankingPage(1);
			RankingMgr.SetRanking(0, 1, 1004, "1004", 100);
			RankingMgr.SetRanking(1, 2, 1004, "1004", 100);
			RankingMgr.SetRanking(2, 2, 1004, "1004", 100);
			RankingMgr.SetRanking(3, 2, 1004, "1004", 100);
			RankingMgr.SetRanking(4, 2, 1004, "1004", 100);
			RankingMgr.SetRanking(5, 2, 1004, "1004", 100);
		}

		if(Util.__DebugKeyUp(KeyCode.Keypad2))
		{
			if(count == 1)
			{
				Global.m_MyInfo.SetTutorialStep(eTutorialStep.eStep_3_1);
				TutorialMgr.Setting(eTutorialStep.eStep_3_1);
				count = 2;
				// Each stage branch returns from Testing, so the keys after Keypad2 are not
				// checked in that call.
				return;
			}
			else if(count == 2)
			{
				Global.m_MyInfo.SetTutorialStep(eTutorialStep.eStep_4_2);
				TutorialMgr.Setting(eTutorialStep.eStep_4_2);
				count = 3;
				return;
			}
			else if(count == 3)
			{
				Global.m_MyInfo.SetTutorialStep(eTutorialStep.eStep_4_3);
				TutorialMgr.Setting(eTutorialStep.eStep_4_3);
				count = 4;
				return;
			}
			else if(count == 4)
			{
				Global.m_MyInfo.SetTutorialStep(eTutorialStep.eStep_4_4);
				TutorialMgr.Setting(eTutorialStep.eStep_4_4);
				count = 5;
				return;
			}
			else if(count == 5)
			{
				Global.m_MyInfo.SetTutorialStep(eTutorialStep.eStep_4_5);
				TutorialMgr.Setting(eTutorialStep.eStep_4_5);
				count = 6;
				return;
			}
			else if(count == 6)
			{
				Global.m_MyInfo.SetTutorialStep(eTutorialStep.eStep_4_6);
				TutorialMgr.Setting(eTutorialStep.eStep_4_6);
				count = 7;
				return;
			}
			else if(count == 7)
			{
				Global.m_MyInfo.SetTutorialStep(eTutorialStep.eStep_4_7);
				TutorialMgr.Setting(eTutorialStep.eStep_4_7);
				count = 8;
				return;
			}
			else if(count == 8)
			{
				Global.m_MyInfo.SetTutorialStep(eTutorialStep.eStep_4_8);
				TutorialMgr.Setting(eTutorialStep.eStep_4_8);
				count = 9;
				return;
			}
			else if(count == 9)
			{
				Global.m_MyInfo.SetTutorialStep(eTutorialStep.eStep_5_1);
				TutorialMgr.Setting(eTutorialStep.eStep_5_1);
				count = 10;
				return;
			}
		}

		if(Util.__DebugKeyUp(KeyCode.Keypad3))
		{
			UiMain.OpenKakaoLogin(C_ui_kakaoLogin.OpenType.Social_OpenType);
		}
		if(Util.__DebugKeyUp(KeyCode.Keypad4))
		{
			UiMain.DelItemInven(0, 100, 30000002, 100);
		}
		if(Util.__DebugKeyUp(KeyCode.Keypad5))
		{
		}
		if(Util.__DebugKeyUp(KeyCode.Keypad6))
		{
			// Sends the player's current experience with the other two values set to zero. Keypad8
			// and Keypad9 send fixed values instead.
			PacketSendMgr.Send_PK_CM_TEST_SETINFO(Global.m_MyInfo.GetExp(), 0, 0);
		}
		if(Util.__DebugKeyUp(KeyCode.Keypad7))
		{
		}
		if(Util.__DebugKeyUp(KeyCode.Keypad8))
		{
			PacketSendMgr.Send_PK_CM_TEST_SETINFO(1150, 1000, 1000);
		}
		if(Util.__DebugKeyUp(KeyCode.Keypad9))
		{
			PacketSendMgr.Send_PK_CM_TEST_SETINFO(1470, 1000, 1000);

		}
	}
}
