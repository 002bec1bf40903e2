// The chef draw: the free draws left, and a draw from a deck of item_roulette_attribute (Index, Buy_Type,
// Price, Continue_Price, Low_Price, then ten prizes of reward type, value and weight).
using System;
using System.Linq;

namespace StandInServer
{
	public sealed partial class GameServer
	{
		const byte PRIZE_COIN = 1, PRIZE_CANDY = 2, PRIZE_HEART = 4, PRIZE_POWDER = 5, PRIZE_ITEM = 7, NO_INVEN = 255;

		/// <summary>Answer: the result and the free draws left.</summary>
		void CM_LOAD_FREE_GOTCHA(Client c, BodyReader r)
		{
			Account me = Me(c, r.UserIndex());
			Answer(c, PROTOCOL.MC_LOAD_FREE_GOTCHA, new BodyWriter().Byte(me == null ? NOT_EXIST_USER : SUCCESS).Byte(me != null ? me.FreeGotcha() : 0));
		}

		/// <summary>
		/// A draw from the deck sent. A free draw left is used first, at no cost; otherwise it costs the deck's
		/// Price, or its Continue_Price for a draw in a row, paid in its Buy_Type (1 coins, 2 candy, 4 hearts).
		/// One of the ten prizes is drawn by its weight and granted: coins, candy, hearts, magic powder, or an
		/// item into its inventory. Answer: the result, the deck, the prize's type and value, the inventory it
		/// went to (255 none) and its key, coins, candy, hearts, powder, the free draws left.
		/// </summary>
		void CM_ACTION_GOTCHA(Client c, BodyReader r)
		{
			Account me = Me(c, r.UserIndex());
			byte deck = r.Byte();
			bool inRow = r.Byte() != 0;
			string[] row = ShopTables.Row("item_roulette_attribute", deck);
			bool free = me != null && me.FreeGotcha() > 0;
			ShopRow price = row == null ? null : new ShopRow { IsSale = 1, PayType = ShopTables.Int(row, 1), Price = free ? 0 : ShopTables.Int(row, inRow ? 3 : 2) };
			byte ans = me == null ? NOT_EXIST_USER : Refusal(me, price);
			byte type = 0, invenType = NO_INVEN;
			int value = 0, invenKey = 0;
			if (ans == SUCCESS)
			{
				Pay(me, price);
				if (free) me.FreeGotchaDay = Account.Today();
				int[] weights = Enumerable.Range(0, 10).Select(i => ShopTables.Int(row, 7 + 3 * i)).ToArray();
				int roll = Random.Shared.Next(weights.Sum()), seq = 0;
				while (seq < 9 && roll >= weights[seq]) roll -= weights[seq++];
				type = (byte)ShopTables.Int(row, 5 + 3 * seq);
				value = ShopTables.Int(row, 6 + 3 * seq);
				switch (type)
				{
					case PRIZE_COIN: me.Coin += value; break;
					case PRIZE_CANDY: me.Candy += value; break;
					case PRIZE_HEART: me.Heart += value; break;
					case PRIZE_POWDER: me.Powder += value; break;
					case PRIZE_ITEM:
						invenType = InvenOf(value);
						invenKey = me.AddInven(invenType, value).Key;
						break;
				}
				Log.Write("gotcha: " + me.Nick + " drew slot " + seq + " of deck " + deck + " (type " + type + ", " + value + ")" + (free ? ", free" : ""));
			}
			BodyWriter w = new BodyWriter().Byte(ans).Byte(deck).Byte(type).Int(value).Byte(invenType).Int(invenKey);
			Answer(c, PROTOCOL.MC_ACTION_GOTCHA, Balances(w, me).Int(me != null ? me.Powder : 0).Byte(me != null ? me.FreeGotcha() : 0));
		}
	}
}
