using System;
using System.Diagnostics;
using System.Threading;
using StandInServer;
using UnityEngine;
using Xunit;

/// <summary>
/// Quests and level up: the givers' dialog, accepting, progress from the game's own actions,
/// the candy skip, the reward and the level-up popup, the time-limited quest and the social quest
/// manager; then the rules they rest on.
/// </summary>
public class QuestTests : IDisposable
{
	/// <summary>
	/// Hold picks a giver's slot from the fifth digit of these ids: 50000000 is slot 0, 50010000
	/// slot 1, 50020001 slot 2 and 50030000 slot 3.
	/// </summary>
	const int CHAMO_OVEN = 50000000, DARJE_HARVEST = 50010000, SAGE_OVEN_HARVEST = 50020001, THYME_COINS = 50030000;
	/// <summary>
	/// English text tables, so expected labels are built from the table text rather than copied
	/// into the tests.
	/// </summary>
	static readonly D_string_quest s_Quest = new D_string_quest("string_quest_en", true);
	static readonly D_string_common s_Common = new D_string_common("string_common_en");

	/// <summary>
	/// Field initializers run before the constructor, so these capture the static user key and
	/// level before a test changes them; Dispose writes them back.
	/// </summary>
	readonly int m_OldUKey = Global.m_MyUserIndex.m_UKey;
	readonly int m_OldLevel = Global.m_MyInfo.GetLevel();

	/// <summary>
	/// Starts the servers only when they are down, so the tests share one server world; each test
	/// keeps its own device and nick so their accounts stay apart.
	/// </summary>
	public QuestTests() { GameRun.Servers(); }

	/// <summary>
	/// Undoes what the in-process tests leave behind: the social test's connection and user key,
	/// the level it set, and the quest managers' static data, because all tests run one at a time
	/// in one process.
	/// </summary>
	public void Dispose()
	{
		NetMgr.DisConnect(0);
		NetMgr.m_pServer = null;
		Global.m_MyUserIndex.m_UKey = m_OldUKey;
		Global.m_MyInfo.SetLevel(m_OldLevel);
		QuestMgr.ReSet();
		TimeLimit_Constant_QuestMgr.Clear();
		PlayerLoop.Reset();
	}

	/// <summary>A label showing that text, as `show` prints it.</summary>
	static string Label(string text) { return "\"" + text.Replace("\n", "\\n") + "\""; }
	/// <summary>
	/// The label of a quest's description, used to tell which dialog page or end screen is showing.
	/// </summary>
	static string Quest(int id) { return Label(s_Quest.GetData(id).Desc); }

	/// <summary>A giver's slot on the server as the answers left it.</summary>
	static QuestSlot Slot(Account a, int giver) { lock (GameRun.World) return a.Quests[giver]; }

	/// <summary>
	/// Writes straight into the server's slot. It holds the World lock because the servers run in
	/// this process beside the test. As the tests below read them, state 1 is accepted and in
	/// progress and 2 is ready to claim.
	/// </summary>
	static void Hold(Account a, int quest, byte state, short count, short max)
	{
		lock (GameRun.World)
		{
			// Example: THYME_COINS is 50030000; 50030000 / 10000 = 5003, and 5003 % 10 = 3, so its
			// slot is 3.
			QuestSlot s = a.Quests[(quest / 10000) % 10];
			s.Id = quest;
			s.State = state;
			s.Count = count;
			s.Max = max;
		}
	}

	//============================================================
	// jobs
	//============================================================
	[Fact]
	public void GiverDialog_PagesThroughTheStartText_EndAccepts_CloseOnTheLastPageStaysOpen()
	{
		Account a = GameRun.Account("Pager", "dev-q-pager");
		// Clicking 20000006 opens the giver's dialog. The first close pages on to the last page,
		// and the second close on that page leaves the dialog open, so the second show still has
		// the end button.
		GameRun.Run run = GameRun.Play("dev-q-pager", GameRun.LogIn + "click 20000006\nwait 1\nshow\n"
			+ "click ui_quest_bt_close\nwait 1\nclick ui_quest_bt_close\nwait 1\nshow\nclick ui_quest_bt_end\nwait 2\nshow");

		Assert.Contains("ui_quest_txt_title  \"Chamo\"", run.Shown(0));
		Assert.Contains("ui_quest_img_cha  <20000006_01>", run.Shown(0));
		Assert.Contains(Quest(75000001), run.Shown(0));
		Assert.DoesNotContain("ui_quest_bt_end", run.Shown(0));
		Assert.Contains(Quest(75000002), run.Shown(1));
		Assert.Contains("ui_quest_bt_end  [button]", run.Shown(1));
		// After end, the dialog is gone and the main screen's counter shows the accepted quest at
		// 0 of 1.
		Assert.DoesNotContain("ui_quest_txt_data", run.Shown(2));
		Assert.Contains("ui_mainBt0_txt_quest0  \"0/1\"", run.Shown(2));
		// Given by level: Chamo's chain starts at level 1, Sage's at level 2.
		Assert.Equal(CHAMO_OVEN, Slot(a, 0).Id);
		Assert.Equal(1, Slot(a, 0).State);
		Assert.Equal(0, Slot(a, 2).Id);
	}

	[Fact]
	public void Progress_StartingTheOvenCountsForTheQuest_ItsEndPageOpens()
	{
		Account a = GameRun.Account("Baker", "dev-q-baker");
		// Accepted, nothing counted yet, a goal of one.
		Hold(a, CHAMO_OVEN, 1, 0, 1);
		// End closes the dialog, then clicking 30000006 starts the oven; the wait lets the
		// server's answer arrive before the end page is shown.
		GameRun.Run run = GameRun.Play("dev-q-baker", GameRun.LogIn + "click ui_mainBt0_bt_quest0\nwait 1\nshow\n"
			+ "click ui_quest_bt_end\nwait 1\nclick 30000006\nwait 6\nshow");

		Assert.Contains("ui_quest_txt_counter  " + Label(string.Format(s_Quest.GetData(75900006).Desc, 0, 1)), run.Shown(0));
		Assert.Contains(Quest(75000004), run.Shown(1));
		Assert.Contains("ui_quest_txt_reward0  \"30\"", run.Shown(1));
		// State 2 means the server counted the start and the quest is ready to claim.
		Assert.Equal(2, Slot(a, 0).State);
		Assert.Equal(1, Slot(a, 0).Count);
	}

	[Fact]
	public void Progress_HarvestingTheOvenCountsForTheHarvestQuest_ItsEndPageOpens()
	{
		Account a = GameRun.Account("Reaper", "dev-q-reaper");
		Hold(a, SAGE_OVEN_HARVEST, 1, 0, 1);
		lock (GameRun.World)
		{
			// BuildState 2 and a harvest time ten before Clock.Now() make the oven ready, so the
			// click below harvests it.
			Placed oven = a.Objects.Find(o => o.Item == World.COOP_OVEN);
			oven.BuildState = 2;
			oven.HarvestTime = Clock.Now() - 10;
		}
		GameRun.Run run = GameRun.Play("dev-q-reaper", GameRun.LogIn + "click " + World.COOP_OVEN + "\nwait 6\nshow");

		Assert.Contains(Quest(75000214), run.Shown());
		Assert.Equal(2, Slot(a, 2).State);
		Assert.Equal(1, Slot(a, 2).Count);
	}

	[Fact]
	public void CandySkip_EndsTheQuestForItsPrice_TooLittleCandyOpensTheShortfallPopup()
	{
		Account a = GameRun.Account("Skipper", "dev-q-skip");
		a.Candy = 30;
		Hold(a, DARJE_HARVEST, 1, 0, 1);
		Hold(a, THYME_COINS, 1, 0, 50);
		// The first skip, on slot 3's coin quest, fails for want of candy and is cancelled; the
		// second skips slot 1's harvest quest.
		GameRun.Run run = GameRun.Play("dev-q-skip", GameRun.LogIn
			+ "click ui_mainBt0_bt_quest3\nclick ui_quest_bt_cash\nwait 1\nclick ui_systemPopup_bt_ok\nwait 1\nshow\n"
			+ "click ui_systemPopup_bt_cancel\nclick ui_quest_bt_end\nclick ui_mainBt0_bt_quest1\nclick ui_quest_bt_cash\nwait 1\nclick ui_systemPopup_bt_ok\nwait 2\nshow");

		// 30 candy is short by the 20 this message is formatted with, and slot 3 stays in
		// progress.
		Assert.Contains(Label(string.Format(s_Common.GetName(70000005), 20)), run.Shown(0));
		Assert.Equal(1, Slot(a, 3).State);
		Assert.Contains(Quest(75000104), run.Shown(1));
		// The skip cost 2 candy: 30 went down to 28.
		Assert.Contains("ui_userInfo0_txt_candy  \"28\"", run.Shown(1));
		Assert.Equal(2, Slot(a, 1).State);
	}

	[Fact]
	public void Claim_GivesExpCoinsAndCandy_TheLevelUpPopupListsBonusesAndUnlocks_NextQuestsCome()
	{
		Account a = GameRun.Account("Claimer", "dev-q-claim");
		// 2 exp plus the quest's exp gives 22 (asserted below), which passes the level-2 mark of
		// 20 in maxgrade, so claiming opens the level-up popup.
		a.Exp = 2;
		Hold(a, CHAMO_OVEN, 2, 1, 1);
		Hold(a, THYME_COINS, 1, 0, 50);
		GameRun.Run run = GameRun.Play("dev-q-claim", GameRun.LogIn + "click ui_mainBt0_bt_quest0\nwait 1\nshow\n"
			+ "click ui_quest_bt_end\nwait 3\nshow\nclick ui_lvUpPopup_bt_close\nwait 6\nclick ui_mainBt0_bt_quest3\nwait 1\nshow");

		Assert.Contains(Quest(75000004), run.Shown(0));
		Assert.Contains("ui_quest_icon_reward1  <quest_icon_exp>", run.Shown(0));
		string popup = run.Shown(1);
		Assert.Contains("ui_lvUpPopup_txt_lvNum  \"2\"", popup);
		Assert.Contains(Label(string.Format(s_Common.GetName(70000324), 1)), popup);
		Assert.Contains(Label(string.Format(s_Common.GetName(70000325), 200)), popup);
		Assert.Contains("ui_lvUpPopup_scroll_txt_data  \"Juicer\"", popup);
		Assert.Contains("ui_userInfo0_txt_lv  \"2\"", popup);
		// 1000 starting coins plus the quest's 30.
		Assert.Contains("ui_userInfo0_txt_coin  \"1030\"", popup);
		// The reward's coins count for Thyme's coin quest.
		Assert.Contains(Label(string.Format(s_Quest.GetData(75900007).Desc, 30, 50)), run.Shown(2));
		lock (GameRun.World)
		{
			Assert.Equal(22, a.Exp);
			Assert.Equal(2, a.Level);
			// 30 starting candy plus the 1 that the level-up line is formatted with.
			Assert.Equal(31, a.Candy);
			Assert.Equal(CHAMO_OVEN, a.Quests[0].FinishedId);
			Assert.Equal(CHAMO_OVEN + 1, a.Quests[0].Id);
			// Reaching level 2 lets the slot-2 giver hand out its first quest, 50020000.
			Assert.Equal(50020000, a.Quests[2].Id);
			Assert.Equal(30, a.Quests[3].Count);
		}
	}

	[Fact]
	public void HarvestExp_CrossingALevel_ShowsTheLevelUpPopupWithItsCandy()
	{
		Account a = GameRun.Account("Harvester", "dev-q-harvestlv");
		lock (GameRun.World)
		{
			// At 18 exp, the harvest's exp crosses 20, the level-2 mark, so the popup shows while
			// the game is running.
			a.Exp = 18;
			Placed oven = a.Objects.Find(o => o.Item == World.COOP_OVEN);
			oven.BuildState = 2;
			oven.HarvestTime = Clock.Now() - 10;
		}
		GameRun.Run run = GameRun.Play("dev-q-harvestlv", GameRun.LogIn + "click " + World.COOP_OVEN + "\nwait 5\nshow");
		string popup = run.Shown();
		Assert.Contains("ui_lvUpPopup_txt_lvNum  \"2\"", popup);
		Assert.Contains(Label(string.Format(s_Common.GetName(70000324), 1)), popup);
		Assert.Contains("ui_userInfo0_txt_lv  \"2\"", popup);
		lock (GameRun.World)
		{
			Assert.Equal(2, a.Level);
			Assert.InRange(a.Candy, 31, 32);		// a harvest may also give one (5 %)
		}
	}

	[Fact]
	public void TimeLimitedQuest_IntroStartsTheClock_TasksEndForCandy_EndScreensGiveRewards_AClosedIntroReopens()
	{
		Account a = GameRun.Account("Hurrier", "dev-q-limit");
		a.Exp = 20;
		a.Level = 2;
		// The intro is closed and reopened (Shown 0), and two nexts start the clock (Shown 1,
		// 23h59m left). Then each of the three tasks is skipped with cash0 to cash2 and its end
		// screen closed, and after the last one the main end screen shows.
		GameRun.Run run = GameRun.Play("dev-q-limit", GameRun.LogIn
			+ "click ui_mainBt0_bt_questLimit\nclick ui_multiQuest_bt_close0\nwait 1\nclick ui_mainBt0_bt_questLimit\nwait 1\nshow\n"
			+ "click ui_multiQuest_bt_next\nclick ui_multiQuest_bt_next\nwait 2\nclick ui_mainBt0_bt_questLimit\nwait 1\nshow\n"
			+ "click ui_multiQuest_bt_cash0\nwait 2\nshow\nclick ui_multiQuest_bt_close1\nwait 2\n"
			+ "click ui_mainBt0_bt_questLimit\nclick ui_multiQuest_bt_cash1\nwait 2\nclick ui_multiQuest_bt_close1\nwait 2\n"
			+ "click ui_mainBt0_bt_questLimit\nclick ui_multiQuest_bt_cash2\nwait 2\nclick ui_multiQuest_bt_close1\nwait 3\nshow\nclick ui_questEnd_bt_close\nwait 2");

		Assert.Contains(Quest(75100001), run.Shown(0));
		Assert.Contains("ui_multiQuest_txt_time  \"23h59m\"", run.Shown(1));
		Assert.Contains("ui_multiQuest_txt_counter0  " + Label(string.Format(s_Quest.GetData(75110001).Desc, 0, 1)), run.Shown(1));
		Assert.Contains(Quest(75110002), run.Shown(2));
		Assert.Contains("ui_multiQuest_txt_reward0  \"50\"", run.Shown(2));
		Assert.Contains(Quest(75100004), run.Shown(3));
		Assert.Contains("ui_quest_txt_reward0  \"300 coins\"", run.Shown(3));
		lock (GameRun.World)
		{
			LimitQuest q = a.AlwaysQuest;
			Assert.Equal(new[] { 51000001, 51100001, 51100002, 51100003 }, q.Id);
			Assert.Equal(new byte[] { 3, 3, 3, 3 }, q.State);
			// Coins are 1000 plus the tasks' 50, 60 and 70 and the main goal's 300. Candy reads as
			// 30, less three skips of 2 each, plus 3.
			Assert.Equal(1000 + 50 + 60 + 70 + 300, a.Coin);
			Assert.Equal(30 - 3 * 2 + 3, a.Candy);
		}
	}

	[Fact]
	public void TimeLimitedQuest_Load_ReachesTheMainGoalOnlyWhenEveryTaskIsRewarded()
	{
		Account a = GameRun.Account("Loaded", "dev-q-load");
		LimitQuest q = a.AlwaysQuest;
		lock (GameRun.World)
		{
			// The main goal is in progress, the first two tasks are rewarded (3) and the third is
			// only in progress, so logging in must not end the main goal.
			new[] { 51000001, 51100001, 51100002, 51100003 }.CopyTo(q.Id, 0);
			new byte[] { 1, 3, 3, 1 }.CopyTo(q.State, 0);
		}
		GameRun.Run run = GameRun.Play("dev-q-load", GameRun.LogIn + "wait 2");
		Assert.DoesNotContain("OpenEndAlway_Limit_Quest : 51000001", run.Log);
		// Marking the last task rewarded makes the next login end the main goal: the log line
		// appears and its state becomes 2.
		lock (GameRun.World) { Assert.Equal(1, q.State[0]); q.State[3] = 3; }

		run = GameRun.Play("dev-q-load", GameRun.LogIn + "wait 2");
		Assert.Contains("OpenEndAlway_Limit_Quest : 51000001", run.Log);
		lock (GameRun.World) Assert.Equal(2, q.State[0]);
	}

	[Fact]
	public void SocialQuest_AskedForAtLevel200_TheGameDrawsOneAndTheServerKeepsIt()
	{
		Account a = GameRun.Account("Socialite", "dev-q-social");
		// The managers read these tables from csvLoader. The user key makes the in-process
		// connection act for this account on the game port.
		csvLoader.m_Social_Limit_Quest_attribute = new D_social_limit_quest_attribute("social_limit_quest_attribute");
		csvLoader.m_Social_Limit_Quest_list_attribute = new D_social_quest_list_attribute("social_quest_list_attribute");
		Global.m_MyUserIndex.m_UKey = a.UKey;
		Assert.True(NetMgr.Connect_ReTry("127.0.0.1", Servers.GamePort, eSortOfServer.Game));

		// At level 199 nothing is asked for: after 300 ms of pumping, the server still has no main
		// quest.
		Global.m_MyInfo.SetLevel(199);
		Social_Constant_QuestMgr.Init();
		Pump(() => false, 300);
		lock (GameRun.World) Assert.Equal(0, a.SocialQuest.Id[0]);

		// This draw picks the one-point task twice before it may end: the repeat adds no points.
		UnityEngine.Random.seed = 35;
		Global.m_MyInfo.SetLevel(200);
		Social_Constant_QuestMgr.CheckingLevel();
		// Waits up to 3 s for the server's answer to set the main quest id.
		Pump(() => Social_Constant_QuestMgr.m_MainQuestID != 0, 3000);
		lock (GameRun.World)
		{
			LimitQuest q = a.SocialQuest;
			int points = 0;
			for (int i = 1; i < 4; i++)
				if (q.Id[i] != 0) points += csvLoader.m_Social_Limit_Quest_list_attribute.GetData(q.Id[i]).m_Point;
			// The drawn tasks' points, from slots 1 to 3 with 0 meaning empty, must reach the main
			// quest's start point.
			Assert.True(points >= csvLoader.m_Social_Limit_Quest_attribute.GetData(q.Id[0]).m_Start_Point, "points " + points);
			Assert.Equal(q.Id[0], Social_Constant_QuestMgr.m_MainQuestID);
			Assert.NotNull(csvLoader.m_Social_Limit_Quest_attribute.GetData(q.Id[0]));
			Assert.Equal(q.Id[1], Social_Constant_QuestMgr.m_SubQuestID_1);
			Assert.NotNull(csvLoader.m_Social_Limit_Quest_list_attribute.GetData(q.Id[1]));
			Assert.Equal(1, q.State[0]);
		}
	}

	/// <summary>
	/// Calls NetMgr.Process every 5 ms until done is true or ms milliseconds pass. On timeout it
	/// returns quietly, so it is the asserts after it that fail.
	/// </summary>
	static void Pump(Func<bool> done, int ms)
	{
		Stopwatch sw = Stopwatch.StartNew();
		while (!done() && sw.ElapsedMilliseconds < ms)
		{
			NetMgr.Process();
			Thread.Sleep(5);
		}
	}


	//============================================================
	// rules
	//============================================================
	[Fact]
	public void Rules_TheQuestIdsFifthDigitNamesTheGiver_ServerStateBytesAreTheQuestStates()
	{
		csvLoader.m_quest_attribute = new D_quest_attribute("quest_attribute");
		// Makes sure a GameInfo object exists before QuestMgr.Init, reusing one left by an earlier
		// test.
		if (GameObject.Find("GameInfo") == null) new GameObject("GameInfo").AddComponent<GameInfo>();
		QuestMgr.Init();

		QuestMgr.SetHaveQuest(3, 0, THYME_COINS);
		QuestMgr.SetCurrent_Misson_Value(3, 7);
		// The lookup goes by the giver digit. 50030001 finds slot 3's value of 7, the Chamo quest
		// has no count yet (0), and giver digit 5 gives -1.
		Assert.Equal(7, QuestMgr.GetCurrent_Misson_Value(THYME_COINS + 1));
		Assert.Equal(0, QuestMgr.GetCurrent_Misson_Value(CHAMO_OVEN));
		Assert.Equal(-1, QuestMgr.GetCurrent_Misson_Value(50050000));
		Assert.Equal(THYME_COINS, QuestMgr.m_Thyme.GetHaveQuestID());

		Assert.Equal(QuestData.HaveQuestState.HaveQuest_NotAccept_State, QuestMgr.m_Thyme.GetHaveQuestState());
		// The server's state bytes cast straight to HaveQuestState: 1 is in progress, and
		// QuestMainState.End is the end state.
		QuestMgr.ChangeQuestState(3, (QuestData.HaveQuestState)1);
		Assert.Equal(QuestData.HaveQuestState.HaveQuest_Progress_State, QuestMgr.m_Thyme.GetHaveQuestState());
		QuestMgr.ChangeQuestState(3, (QuestData.HaveQuestState)QuestMainState.End);
		Assert.Equal(QuestData.HaveQuestState.HaveQuest_End_State, QuestMgr.m_Thyme.GetHaveQuestState());

		// A finished quest is behind its giver: asking for it again is a duplicate.
		QuestMgr.SetOldQuest(3, THYME_COINS);
		Assert.True(QuestMgr.CheckingDuplicate(THYME_COINS));
		Assert.False(QuestMgr.CheckingDuplicate(THYME_COINS + 1));
	}

	[Fact]
	public void Rules_TimeLimitedTasksCountTheirOwnMission_ReachingTheValueEndsThem()
	{
		csvLoader.m_always_Limit_quest_attribute = new D_always_Limit_quest_attribute("always_limit_quest_attribute");
		csvLoader.m_always_Limit_questList_attribute = new D_always_Limit_questList_attribute("always_quest_list_attribute");
		TimeLimit_Constant_QuestMgr.Clear();
		// Slot 0 is the main goal and slots 1 and 2 its tasks, each put in state 1 with nothing
		// counted.
		TimeLimit_Constant_QuestMgr.SetQuestID_A(0, 51000001, 1, 0);
		TimeLimit_Constant_QuestMgr.SetQuestID_A(1, 51100001, 1, 0);	// start the oven once
		TimeLimit_Constant_QuestMgr.SetQuestID_A(2, 51100002, 1, 0);	// cook tomato soup twice

		// Kind 43 with another item (30000007) does not count; with 30000006, the one-start task
		// ends at state 2.
		TimeLimit_Constant_QuestMgr.CheckingMisson(43, 30000007);
		Assert.Equal(0, TimeLimit_Constant_QuestMgr.m_SubQuestCount_1);
		TimeLimit_Constant_QuestMgr.CheckingMisson(43, 30000006);
		Assert.Equal(2, TimeLimit_Constant_QuestMgr.m_SubQuestState_1);

		// Kind 3 needs 40000000 twice: the first keeps state 1, and the second brings the count to
		// 2 and ends the task.
		TimeLimit_Constant_QuestMgr.CheckingMisson(3, 40000000);
		Assert.Equal(1, TimeLimit_Constant_QuestMgr.m_SubQuestState_2);
		TimeLimit_Constant_QuestMgr.CheckingMisson(3, 40000000);
		Assert.Equal(2, TimeLimit_Constant_QuestMgr.m_SubQuestCount_2);
		Assert.Equal(2, TimeLimit_Constant_QuestMgr.m_SubQuestState_2);
	}

	[Fact]
	public void Rules_TheLevelComesFromExpByMaxgrade()
	{
		D_maxgrade grades = new D_maxgrade("maxgrade");
		// 20 exp reaches level 2 and 60 reaches level 3; a huge exp stops at 20.
		Assert.Equal(1, grades.GetLevel_byExp(19));
		Assert.Equal(2, grades.GetLevel_byExp(20));
		Assert.Equal(2, grades.GetLevel_byExp(59));
		Assert.Equal(3, grades.GetLevel_byExp(60));
		Assert.Equal(20, grades.GetLevel_byExp(1000000));
	}
}
