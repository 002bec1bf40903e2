// The events: the login-hour reward, event amounts (the daily check's reward, the debug grant), the
// daily check, the mystery letter and its recommended user, the manager's middle settlement and its harvest.
using System;
using System.Collections.Generic;

namespace StandInServer
{
	public sealed partial class GameServer
	{
		/// <summary>eRewardsType of the event rewards.</summary>
		const byte EVENT_COIN = 1, EVENT_CANDY = 2, EVENT_HEART = 4;
		/// <summary>A mystery letter every 12 hours; its states.</summary>
		const long LETTER_GAP = 43200;
		const byte LETTER_READ = 1, LETTER_ARRIVED = 2, LETTER_NOBODY = 3;

		/// <summary>The login-hour reward of a slot (the game's table names type and value), once a day for
		/// each slot, in slot order: the currency grows by the value. The answer carries what was given
		/// (0 for a slot already taken) and the currency's total.</summary>
		void CM_CONNECT_EVENT_UP(Client c, BodyReader r)
		{
			Account a = Me(c, r.UserIndex());
			byte slot = r.Byte(), type = r.Byte();
			int value = r.Int();
			if (a == null) { Answer(c, PROTOCOL.MC_CONNECT_EVENT_UP, new BodyWriter().Byte(NOT_EXIST_USER).Byte(slot).Byte(type).Int(0).Int(0)); return; }
			if (a.LoginEventDay != Account.Today()) { a.LoginEventDay = Account.Today(); a.LoginEventSlot = 0; }
			if (slot <= a.LoginEventSlot) value = 0;
			else a.LoginEventSlot = slot;
			int total = 0;
			switch (type)
			{
				case EVENT_COIN: total = a.Coin += value; break;
				case EVENT_CANDY: total = a.Candy += value; break;
				case EVENT_HEART: total = a.Heart += value; break;
			}
			Log.Write("login-hour reward: " + a.Nick + " slot " + slot + ", type " + type + " +" + value);
			Answer(c, PROTOCOL.MC_CONNECT_EVENT_UP, new BodyWriter().Byte(SUCCESS).Byte(slot).Byte(type).Int(value).Int(total));
		}

		void CM_EVENT_UP_VALUE(Client c, BodyReader r)
		{
			Account a = Me(c, r.UserIndex());
			byte type = r.Byte();
			int candy = r.Int(), coin = r.Int();
			if (a == null) { Answer(c, PROTOCOL.MC_EVENT_UP_VALUE, new BodyWriter().Byte(NOT_EXIST_USER).Byte(type).Int(0).Int(0)); return; }
			a.Candy += candy;
			a.Coin += coin;
			Answer(c, PROTOCOL.MC_EVENT_UP_VALUE, new BodyWriter().Byte(SUCCESS).Byte(type).Int(a.Candy).Int(a.Coin));
		}

		/// <summary>The first check of a day counts the day.</summary>
		void CM_DAILY_CHECK_EVENT(Client c, BodyReader r)
		{
			Account a = Me(c, r.UserIndex());
			if (a == null) { Answer(c, PROTOCOL.MC_DAILY_CHECK_EVENT, new BodyWriter().Byte(NOT_EXIST_USER).Byte(0).Byte(0)); return; }
			bool isNew = a.LastDailyCheck != Account.Today();
			if (isNew)
			{
				a.LastDailyCheck = Account.Today();
				a.DailyEventCount++;
			}
			Answer(c, PROTOCOL.MC_DAILY_CHECK_EVENT, new BodyWriter().Byte(SUCCESS).Byte(a.DailyEventCount).Bool(isNew));
		}

		/// <summary>
		/// The game asks when it starts and whenever its 12-hour timer has run. A letter comes when none
		/// came yet or 12 hours have passed on the server's clock; a connection asking again asks
		/// because the game's timer ran: it gets the letter 12 hours after the last one.
		/// </summary>
		void CM_SHOW_MYSTERY_LETTER(Client c, BodyReader r)
		{
			Account a = Me(c, r.UserIndex());
			if (a == null) { Answer(c, PROTOCOL.MC_SHOW_MYSTERY_LETTER, new BodyWriter().Byte(NOT_EXIST_USER).Byte(0).Long(0)); return; }
			long now = Now();
			if (a.LetterTime != 0 && a.LetterAskedBy == c)
			{
				a.LetterTime += LETTER_GAP;
				a.LetterState = LETTER_ARRIVED;
			}
			else if (a.LetterTime == 0 || now - a.LetterTime >= LETTER_GAP)
			{
				a.LetterTime = now;
				a.LetterState = LETTER_ARRIVED;
			}
			a.LetterAskedBy = c;
			Log.Write("mystery letter: " + a.Nick + " state " + a.LetterState + " at " + a.LetterTime);
			Answer(c, PROTOCOL.MC_SHOW_MYSTERY_LETTER, new BodyWriter().Byte(SUCCESS).Byte(a.LetterState).Long(a.LetterTime));
		}

		/// <summary>
		/// Opens an arrived letter: it recommends one user as CM_RECOMMEND_FRIEND does and is read until the
		/// next one comes; with nobody to recommend it stays empty. Answer: the result, the letter's state,
		/// the user's key, nickname and introduction.
		/// </summary>
		void CM_LOAD_MYSTERY_LETTER(Client c, BodyReader r)
		{
			Account a = Me(c, r.UserIndex());
			r.Byte();
			byte ans = a == null ? NOT_EXIST_USER : a.LetterState != LETTER_ARRIVED ? BAD_STATE : SUCCESS;
			List<Account> users = ans == SUCCESS ? Recommended(a, a.Level, 1) : new List<Account>();
			Account user = users.Count > 0 ? users[0] : null;
			if (ans == SUCCESS)
			{
				a.LetterState = user != null ? LETTER_READ : LETTER_NOBODY;
				Log.Write("mystery letter: " + a.Nick + " read, state " + a.LetterState + (user != null ? ", " + user.Nick : ""));
			}
			Answer(c, PROTOCOL.MC_LOAD_MYSTERY_LETTER, new BodyWriter().Byte(ans).Byte(a != null ? a.LetterState : (byte)0)
				.Int(user != null ? user.UKey : 0).Str(user != null ? user.Nick : "", 13).Str(user != null ? user.Introduce : "", 121));
		}

		/// <summary>The manager's harvest so far: the sums and the time since its harvest time they cover.</summary>
		void CM_MANAGER_MIDDLE_CALC(Client c, BodyReader r)
		{
			Account a = Me(c, r.UserIndex());
			int coin = r.Int(), exp = r.Int();
			long time = r.Long();
			if (a == null) { Answer(c, PROTOCOL.MC_MANAGER_MIDDLE_CALC, new BodyWriter().Byte(NOT_EXIST_USER).Int(0).Int(0).Long(0)); return; }
			a.MiddleSumCoin = coin;
			a.MiddleSumExp = exp;
			a.ManagerMiddleTime = time;
			Log.Write("manager settlement: " + a.Nick + " coin " + coin + ", exp " + exp + " over " + time + " s");
			Answer(c, PROTOCOL.MC_MANAGER_MIDDLE_CALC, new BodyWriter().Byte(SUCCESS).Int(a.MiddleSumCoin).Int(a.MiddleSumExp).Long(a.ManagerMiddleTime));
		}

		/// <summary>The finished manager's harvest: the settled sums go to the account once its harvest time
		/// has passed, and the next harvest counts from now. Answer: the result, coins, exp, the new harvest time.</summary>
		void CM_MANAGER_HARVEST(Client c, BodyReader r)
		{
			Account a = Me(c, r.UserIndex());
			string[] row = a != null ? ShopTables.Row("manager_attribute", a.ManagerId) : null;
			byte ans = a == null ? NOT_EXIST_USER : row == null || Now() - a.ManagerHarvestTime < ShopTables.Int(row, 3) ? BAD_STATE : SUCCESS;
			List<BodyWriter> ups = new List<BodyWriter>();
			if (ans == SUCCESS)
			{
				a.Coin += a.MiddleSumCoin;
				ups = GainExp(a, a.MiddleSumExp);
				Log.Write("manager harvest: " + a.Nick + " coin " + a.MiddleSumCoin + ", exp " + a.MiddleSumExp);
				a.ManagerHarvestTime = Now();
				a.ManagerMiddleTime = 0;
				a.MiddleSumCoin = a.MiddleSumExp = 0;
			}
			Answer(c, PROTOCOL.MC_MANAGER_HARVEST, new BodyWriter().Byte(ans).Int(a != null ? a.Coin : 0).Int(a != null ? a.Exp : 0).Long(a != null ? a.ManagerHarvestTime : 0));
			SendLevelUps(c, ups);
		}
	}
}
