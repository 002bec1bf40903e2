// Quests: the five givers' quests (given, accepted, counted, ended, skipped for candy, rewarded) and the
// level-ups that their exp brings; the time-limited quest of giver 20000010 (a main quest and up to three
// tasks against the clock); the social quest (a main quest and tasks that the game draws). Each answer is
// computed from the account's quests and balances, with the quest tables of the game.
using System;
using System.Collections.Generic;

namespace StandInServer
{
	public sealed partial class GameServer
	{
		/// <summary>Answer codes: the quest is not the one held (or not in a state for this); too little candy.</summary>
		const byte NOT_YOUR_QUEST = 40, QUEST_LACK_CANDY = 41;
		/// <summary>The giver quest's state bytes (QuestData.HaveQuestState).</summary>
		const byte QUEST_GIVEN = 0, QUEST_ACCEPTED = 1, QUEST_ENDED = 2;
		/// <summary>Reward types of the time-limited and social quests (C_ui_multiQuest's MultiQuestRewardType).</summary>
		const byte REWARD_COIN = 1, REWARD_CANDY = 2, REWARD_POWDER = 3, REWARD_HEART = 4, REWARD_EXP = 5;

		static D_quest_attribute s_QuestRows;
		static D_maxgrade s_LevelRows;
		static D_always_Limit_quest_attribute s_LimitQuestRows;
		static D_always_Limit_questList_attribute s_LimitTaskRows;
		static D_social_limit_quest_attribute s_SocialQuestRows;
		static D_social_quest_list_attribute s_SocialTaskRows;

		static D_quest_attribute._Data QuestRow(int id)
		{
			if (s_QuestRows == null) s_QuestRows = new D_quest_attribute("quest_attribute");
			return s_QuestRows.GetData(id);
		}

		static D_maxgrade LevelRows
		{
			get { if (s_LevelRows == null) s_LevelRows = new D_maxgrade("maxgrade"); return s_LevelRows; }
		}

		/// <summary>The giver of a quest: the 5th digit from the right of its id (Chamo 0 .. Mate 4).</summary>
		public static int GiverOf(int questId) { return (questId / 10000) % 10; }

		/// <summary>The level that this much exp gives (maxgrade: MaxExp is the exp a level starts at).</summary>
		public static int LevelOf(int exp) { return LevelRows.GetLevel_byExp(exp); }

		//============================================================
		// exp and level
		//============================================================
		/// <summary>
		/// Adds exp; each level it passes gives that level's Get_Gold in candy and, where IsFullOfMepa, fills
		/// the magic powder up; MC_SEND_LEVEL_UP tells the player, one a level, after the answer that gave it.
		/// </summary>
		List<BodyWriter> GainExp(Account a, int exp)
		{
			List<BodyWriter> ups = new List<BodyWriter>();
			int from = Math.Max(a.Level, LevelOf(a.Exp));
			a.Exp += exp;
			for (int level = from + 1; level <= LevelOf(a.Exp); level++)
			{
				a.Level = (byte)level;
				D_maxgrade._Data g = LevelRows.GetData(level);
				int candy = g != null ? g.Get_Gold : 0;
				int powder = g != null && g.IsFullOfMepa != 0 ? Math.Max(0, a.MaxPowder - a.Powder) : 0;
				a.Candy += candy;
				a.Powder += powder;
				Log.Write("level up: " + a.Nick + " " + a.Level + " (+" + candy + " candy, +" + powder + " powder)");
				ups.Add(new BodyWriter().Byte(SUCCESS).Byte(a.Level).Int(candy).Int(powder).Int(a.Candy).Int(a.Powder));
			}
			return ups;
		}

		static void SendLevelUps(Client c, List<BodyWriter> ups)
		{
			foreach (BodyWriter w in ups) Answer(c, PROTOCOL.MC_SEND_LEVEL_UP, w);
		}

		/// <summary>Takes a time-limited or social quest's reward of one type.</summary>
		void GiveReward(Account a, byte type, int value, List<BodyWriter> ups)
		{
			switch (type)
			{
				case REWARD_COIN: a.Coin += value; break;
				case REWARD_CANDY: a.Candy += value; break;
				case REWARD_POWDER: a.Powder += value; break;
				case REWARD_HEART: a.Heart += value; break;
				case REWARD_EXP: ups.AddRange(GainExp(a, value)); break;
			}
		}

		//============================================================
		// the givers' quests
		//============================================================
		/// <summary>The giver's slot, if it holds this quest.</summary>
		static QuestSlot Held(Account a, int type, int id)
		{
			if (a == null || type < 0 || type >= a.Quests.Length || id == 0) return null;
			QuestSlot s = a.Quests[type];
			return s.Id == id ? s : null;
		}

		/// <summary>
		/// A giver takes the next quest of its chain: the quest must be that giver's, not finished before
		/// (chain ids grow), within the player's level (by exp, as the game reads it), and the giver must
		/// hold nothing else. Asking again
		/// for the quest it holds answers it as it is.
		/// </summary>
		void CM_GET_NEW_QUEST(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			byte type = r.Byte();
			int id = r.Int();
			byte state = r.Byte();
			short ing = r.Short(), max = r.Short();
			Account me = Me(c, ukey);
			D_quest_attribute._Data q = QuestRow(id);
			QuestSlot s = me != null && type < me.Quests.Length ? me.Quests[type] : null;
			byte ans = me == null ? NOT_EXIST_USER : s == null || q == null || GiverOf(id) != type || q.Start_Lv > LevelOf(me.Exp)
				|| id <= s.FinishedId || (s.Id != 0 && s.Id != id) ? NOT_YOUR_QUEST : SUCCESS;
			if (ans == SUCCESS && s.Id == 0)
			{
				s.Id = id;
				s.State = state;
				s.Count = ing;
				s.Max = max;
				Log.Write("quest given: " + me.Nick + " " + id);
			}
			if (ans != SUCCESS) s = new QuestSlot { Id = id };
			Answer(c, PROTOCOL.MC_GET_NEW_QUEST, new BodyWriter().Byte(ans).Byte(type).Int(s.Id).Byte(s.State).Short(s.Count).Short(s.Max));
		}

		/// <summary>A count of an accepted quest.</summary>
		void CM_UPDATE_INGQUEST_CURCOUNT(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			byte type = r.Byte();
			int id = r.Int();
			short count = r.Short();
			QuestSlot s = Held(Me(c, ukey), type, id);
			byte ans = s == null || s.State != QUEST_ACCEPTED ? NOT_YOUR_QUEST : SUCCESS;
			if (ans == SUCCESS) s.Count = count;
			Answer(c, PROTOCOL.MC_UPDATE_INGQUEST_CURCOUNT, new BodyWriter().Byte(ans).Byte(type).Int(id).Short(s != null ? s.Count : 0));
		}

		/// <summary>
		/// 1: a given quest is accepted; 2: an accepted quest's mission is done. A quest already in that
		/// state answers as it is.
		/// </summary>
		void CM_UPDATE_INGQUEST_STATE(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			byte type = r.Byte();
			int id = r.Int();
			byte state = r.Byte();
			short count = r.Short();
			QuestSlot s = Held(Me(c, ukey), type, id);
			bool ok = s != null && (s.State == state
				|| (state == QUEST_ACCEPTED && s.State == QUEST_GIVEN)
				|| (state == QUEST_ENDED && s.State == QUEST_ACCEPTED));
			if (ok && s.State != state)
			{
				s.State = state;
				s.Count = count;
				Log.Write("quest " + id + (state == QUEST_ENDED ? " done (" : " accepted (") + count + "/" + s.Max + ")");
			}
			Answer(c, PROTOCOL.MC_UPDATE_INGQUEST_STATE, new BodyWriter().Byte(ok ? SUCCESS : NOT_YOUR_QUEST).Byte(type).Int(id)
				.Byte(s != null ? s.State : 0).Short(s != null ? s.Count : 0));
		}

		/// <summary>
		/// An ended quest gives its reward (Reward_Exp, Reward_Coin, Reward_Gold in candy) and becomes the
		/// last finished quest of its giver. Answer: the totals after; then a level-up message for each
		/// level that the exp passed.
		/// </summary>
		void CM_COMPLETE_QUEST(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			byte type = r.Byte();
			int id = r.Int();
			Account me = Me(c, ukey);
			QuestSlot s = Held(me, type, id);
			D_quest_attribute._Data q = QuestRow(id);
			byte ans = me == null ? NOT_EXIST_USER : s == null || q == null || s.State != QUEST_ENDED ? NOT_YOUR_QUEST : SUCCESS;
			List<BodyWriter> ups = new List<BodyWriter>();
			if (ans == SUCCESS)
			{
				Log.Write("quest complete: " + me.Nick + " " + id + " (+" + q.Reward_Exp + " exp, +" + q.Reward_Coin + " coin, +" + q.Reward_Gold + " candy)");
				me.Coin += q.Reward_Coin;
				me.Candy += q.Reward_Gold;
				ups = GainExp(me, q.Reward_Exp);
				s.FinishedId = id;
				s.Id = 0;
				s.State = 0;
				s.Count = s.Max = 0;
			}
			if (me == null) me = new Account();
			Answer(c, PROTOCOL.MC_COMPLETE_QUEST, new BodyWriter().Byte(ans).Byte(type).Int(id).Int(me.Exp).Int(me.Coin).Int(me.Candy));
			SendLevelUps(c, ups);
		}

		/// <summary>A quest not ended yet ends for its Pass_Value in candy. Answer: its state and the candy left.</summary>
		void CM_USE_CANDY_END_QUEST(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			byte type = r.Byte();
			int id = r.Int();
			byte state = r.Byte();
			Account me = Me(c, ukey);
			QuestSlot s = Held(me, type, id);
			D_quest_attribute._Data q = QuestRow(id);
			byte ans = me == null ? NOT_EXIST_USER : s == null || q == null || s.State == QUEST_ENDED ? NOT_YOUR_QUEST
				: me.Candy < q.Pass_Value ? QUEST_LACK_CANDY : SUCCESS;
			if (ans == SUCCESS)
			{
				me.Candy -= q.Pass_Value;
				s.State = state;
				s.Count = s.Max;
				Log.Write("quest " + id + " skipped for " + q.Pass_Value + " candy");
			}
			Answer(c, PROTOCOL.MC_USE_CANDY_END_QUEST, new BodyWriter().Byte(ans).Byte(type).Int(id)
				.Byte(s != null ? s.State : 0).Int(me != null ? me.Candy : 0));
		}

		//============================================================
		// the time-limited quest
		//============================================================
		static D_always_Limit_quest_attribute LimitQuestRows
		{
			get { if (s_LimitQuestRows == null) s_LimitQuestRows = new D_always_Limit_quest_attribute("always_limit_quest_attribute"); return s_LimitQuestRows; }
		}

		static D_always_Limit_questList_attribute LimitTaskRows
		{
			get { if (s_LimitTaskRows == null) s_LimitTaskRows = new D_always_Limit_questList_attribute("always_quest_list_attribute"); return s_LimitTaskRows; }
		}

		/// <summary>The quest layout of CAlways_LimitQuest (with the social one's friend before it, when asked).</summary>
		static BodyWriter LimitQuestBody(BodyWriter w, LimitQuest q)
		{
			for (int i = 0; i < 4; i++) w.Int(q.Id[i]);
			for (int i = 0; i < 4; i++) w.Byte(q.State[i]);
			for (int i = 0; i < 4; i++) w.Short(q.Count[i]);
			for (int i = 0; i < 4; i++) w.Short(q.Max[i]);
			return w.Long(q.ActionTime).Long(q.EndTime).Long(q.NextTime);
		}

		/// <summary>
		/// A new time-limited quest when none is held, or the last one is over and its wait has passed:
		/// the main quest after the last one among those of the player's level, and the tasks of the
		/// player's level in table order until their points reach the main quest's PointC (three at most).
		/// </summary>
		void DrawLimitQuest(Account a)
		{
			LimitQuest q = a.AlwaysQuest;
			if (q.Id[0] != 0 && (q.State[0] < LimitQuest.REWARDED || Now() < q.NextTime)) return;

			int level = LevelOf(a.Exp);
			List<D_always_Limit_quest_attribute._Data> mains = new List<D_always_Limit_quest_attribute._Data>();
			for (int i = 0; i < LimitQuestRows.m_mapStr.Count; i++)
			{
				D_always_Limit_quest_attribute._Data m = LimitQuestRows.GetDataIndex(i);
				if (m.m_StartLevel <= level && level <= m.m_EndLevel) mains.Add(m);
			}
			if (mains.Count == 0) return;
			D_always_Limit_quest_attribute._Data main = mains.Find(m => m.m_ID > q.Id[0]) ?? mains[0];

			q.Clear();
			q.Id[0] = main.m_ID;
			int points = 0, slot = 1;
			for (int i = 0; i < LimitTaskRows.m_mapStr.Count && slot < 4 && points < main.m_PointC; i++)
			{
				D_always_Limit_questList_attribute._Data t = LimitTaskRows.GetDataIndex(i);
				if (t.m_Start_Lv > level) continue;
				q.Id[slot] = t.m_ID;
				q.Max[slot] = (short)t.m_Misson_Value;
				points += t.m_Point;
				slot++;
			}
			Log.Write("time-limited quest given: " + a.Nick + " " + main.m_ID + " (" + q.Id[1] + ", " + q.Id[2] + ", " + q.Id[3] + ")");
		}

		/// <summary>The player's time-limited quest (a new one when due); a running one past its end is over.</summary>
		void CM_LOAD_ALWAYS_QUEST(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			Account me = Me(c, ukey);
			LimitQuest q = me != null ? me.AlwaysQuest : new LimitQuest();
			if (me != null)
			{
				if (q.State[0] == LimitQuest.RUNNING && q.EndTime != 0 && Now() >= q.EndTime)
					q.State[0] = LimitQuest.TIMEOVER;
				DrawLimitQuest(me);
			}
			Answer(c, PROTOCOL.MC_LOAD_ALWAYS_QUEST, LimitQuestBody(new BodyWriter().Byte(me == null ? NOT_EXIST_USER : SUCCESS), q));
		}

		/// <summary>
		/// The main quest (type 1) starts running after its intro, its clock with it (the table's Time), and
		/// its tasks with it; its goal is reached (once every task's reward is taken), or its time is over. A
		/// task (type 0) reaches its goal.
		/// </summary>
		void CM_UPDATE_ALWAYS_QUEST_STATE(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			byte type = r.Byte();
			int id = r.Int();
			byte state = r.Byte();
			Account me = Me(c, ukey);
			LimitQuest q = me != null ? me.AlwaysQuest : new LimitQuest();
			int slot = q.SlotOf(id);
			bool ok = slot >= 0 && (slot == 0) == (type == 1) && q.State[slot] < LimitQuest.REWARDED && state >= q.State[slot];
			for (int i = 1; i < 4 && slot == 0 && state == LimitQuest.DONE; i++)
				if (q.Id[i] != 0 && q.State[i] != LimitQuest.REWARDED) ok = false;
			if (ok && q.State[slot] != state)
			{
				q.State[slot] = state;
				if (slot == 0 && state == LimitQuest.RUNNING)
				{
					q.ActionTime = Now();
					q.EndTime = q.ActionTime + LimitQuestRows.GetData(id).m_Time;
					for (int i = 1; i < 4; i++)
						if (q.Id[i] != 0) q.State[i] = LimitQuest.RUNNING;
				}
				if (slot != 0 && state == LimitQuest.DONE) q.Count[slot] = q.Max[slot];
				Log.Write("time-limited quest " + id + " state " + state);
			}
			Answer(c, PROTOCOL.MC_UPDATE_ALWAYS_QUEST_STATE, new BodyWriter().Byte(ok ? SUCCESS : NOT_YOUR_QUEST).Byte(type).Int(id)
				.Byte(slot >= 0 ? q.State[slot] : 0));
		}

		/// <summary>
		/// A task or the main quest whose goal is reached gives its two rewards. Answer: the balances after;
		/// then the level-ups of its exp.
		/// </summary>
		void CM_COMPLETE_ALWAYS_QUEST(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			byte type = r.Byte();
			int id = r.Int();
			Account me = Me(c, ukey);
			LimitQuest q = me != null ? me.AlwaysQuest : new LimitQuest();
			int slot = q.SlotOf(id);
			bool ok = slot >= 0 && (slot == 0) == (type == 1) && q.State[slot] == LimitQuest.DONE;
			List<BodyWriter> ups = new List<BodyWriter>();
			if (ok)
			{
				q.State[slot] = LimitQuest.REWARDED;
				if (slot == 0)
				{
					D_always_Limit_quest_attribute._Data m = LimitQuestRows.GetData(id);
					GiveReward(me, m.m_Reward_Type_1, m.m_Reward_Value_1, ups);
					GiveReward(me, m.m_Reward_Type_2, m.m_Reward_Value_2, ups);
					q.NextTime = Now();
				}
				else
				{
					D_always_Limit_questList_attribute._Data t = LimitTaskRows.GetData(id);
					GiveReward(me, t.m_Reward_Type_1, t.m_Reward_Value_1, ups);
					GiveReward(me, t.m_Reward_Type_2, t.m_Reward_Value_2, ups);
				}
				Log.Write("time-limited quest complete: " + me.Nick + " " + id);
			}
			if (me == null) me = new Account();
			Answer(c, PROTOCOL.MC_COMPLETE_ALWAYS_QUEST, new BodyWriter().Byte(ok ? SUCCESS : NOT_YOUR_QUEST).Byte(type).Int(id)
				.Int(me.Exp).Int(me.Coin).Int(me.Candy).Int(me.Powder).Int(me.Heart));
			SendLevelUps(c, ups);
		}

		/// <summary>A running task reaches its goal for its Pass_Value in candy. Answer: its state and the candy left.</summary>
		void CM_USE_CANDY_END_ALWAYS_QUEST(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			int id = r.Int();
			r.Byte();
			Account me = Me(c, ukey);
			LimitQuest q = me != null ? me.AlwaysQuest : new LimitQuest();
			int slot = q.SlotOf(id);
			D_always_Limit_questList_attribute._Data t = slot > 0 ? LimitTaskRows.GetData(id) : null;
			byte ans = me == null ? NOT_EXIST_USER : t == null || q.State[slot] >= LimitQuest.DONE ? NOT_YOUR_QUEST
				: me.Candy < t.m_Pass_Value ? QUEST_LACK_CANDY : SUCCESS;
			if (ans == SUCCESS)
			{
				me.Candy -= t.m_Pass_Value;
				q.State[slot] = LimitQuest.DONE;
				q.Count[slot] = q.Max[slot];
				Log.Write("time-limited task " + id + " skipped for " + t.m_Pass_Value + " candy");
			}
			Answer(c, PROTOCOL.MC_USE_CANDY_END_ALWAYS_QUEST, new BodyWriter().Byte(ans).Int(id)
				.Byte(slot >= 0 ? q.State[slot] : 0).Int(me != null ? me.Candy : 0));
		}

		//============================================================
		// the social quest
		//============================================================
		static D_social_limit_quest_attribute SocialQuestRows
		{
			get { if (s_SocialQuestRows == null) s_SocialQuestRows = new D_social_limit_quest_attribute("social_limit_quest_attribute"); return s_SocialQuestRows; }
		}

		static D_social_quest_list_attribute SocialTaskRows
		{
			get { if (s_SocialTaskRows == null) s_SocialTaskRows = new D_social_quest_list_attribute("social_quest_list_attribute"); return s_SocialTaskRows; }
		}

		static BodyWriter SocialQuestBody(byte ans, LimitQuest q)
		{
			BodyWriter w = new BodyWriter().Byte(ans).Int(q.FriendKey).Str(q.FriendNick, 13).Byte(q.FriendPicture).Byte(q.FriendSex);
			return LimitQuestBody(w, q);
		}

		/// <summary>The player's social quest; none (all ids 0) lets the game draw one.</summary>
		void CM_LOAD_SOCIAL_QUEST(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			Account me = Me(c, ukey);
			LimitQuest q = me != null ? me.SocialQuest : new LimitQuest();
			if (q.State[0] == LimitQuest.RUNNING && q.EndTime != 0 && Now() >= q.EndTime)
				q.State[0] = LimitQuest.TIMEOVER;
			Answer(c, PROTOCOL.MC_LOAD_SOCIAL_QUEST, SocialQuestBody(me == null ? NOT_EXIST_USER : SUCCESS, q));
		}

		/// <summary>
		/// The quest that the game drew: the main quest and its tasks, for the friend it names; it runs at
		/// once for the main quest's Time. A player holding a running one keeps it.
		/// </summary>
		void CM_GET_NEW_SOCIAL_QUEST(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			int friendKey = r.Int();
			byte sex = r.Byte();
			int[] ids = { r.Int(), r.Int(), r.Int(), r.Int() };
			Account me = Me(c, ukey);
			LimitQuest q = me != null ? me.SocialQuest : new LimitQuest();
			D_social_limit_quest_attribute._Data main = SocialQuestRows.GetData(ids[0]);
			byte ans = me == null ? NOT_EXIST_USER : main == null || (q.Id[0] != 0 && q.State[0] < LimitQuest.REWARDED) ? NOT_YOUR_QUEST : SUCCESS;
			if (ans == SUCCESS)
			{
				q.Clear();
				Account friend = World.ByKey(friendKey);
				q.FriendKey = friendKey;
				q.FriendNick = friend != null ? friend.Nick : "";
				q.FriendPicture = friend != null ? friend.PictureFlag : (byte)0;
				q.FriendSex = sex;
				for (int i = 0; i < 4; i++)
				{
					D_social_quest_list_attribute._Data t = i > 0 && ids[i] != 0 ? SocialTaskRows.GetData(ids[i]) : null;
					if (i > 0 && t == null) continue;
					q.Id[i] = ids[i];
					q.State[i] = LimitQuest.RUNNING;
					q.Max[i] = (short)(t != null ? t.m_Misson_Value : 0);
				}
				q.ActionTime = Now();
				q.EndTime = q.ActionTime + main.m_Time;
				Log.Write("social quest given: " + me.Nick + " " + ids[0] + " (" + q.Id[1] + ", " + q.Id[2] + ", " + q.Id[3] + ")");
			}
			Answer(c, PROTOCOL.MC_GET_NEW_SOCIAL_QUEST, SocialQuestBody(ans, q));
		}
	}
}
