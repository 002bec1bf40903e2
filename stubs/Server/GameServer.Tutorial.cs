// The tutorial's end: its flag, the rewards it gives (deltas) and the building it placed.
namespace StandInServer
{
	public sealed partial class GameServer
	{
		/// <summary>Answer code: the account has finished the tutorial already.</summary>
		const byte TUTORIAL_DONE = 30;

		/// <summary>
		/// The tutorial is finished or skipped: the account takes the flag and the deltas, and the
		/// tutorial's building (bought within the tutorial) is placed on its tile.
		/// A finished tutorial is not taken twice. Answer: the flag, the totals, the building's key and tile.
		/// </summary>
		void CM_UPDATE_TUTORIAL(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			byte flag = r.Byte();
			int coin = r.Int(), candy = r.Int(), exp = r.Int(), powder = r.Int();
			int item = r.Int();
			short x = r.Short(), y = r.Short();
			byte dir = r.Byte();
			Account a = Me(c, ukey);
			byte ans = a == null ? NOT_EXIST_USER : a.TutorialFlag == 0 ? TUTORIAL_DONE : SUCCESS;
			Placed p = new Placed();
			System.Collections.Generic.List<BodyWriter> ups = new System.Collections.Generic.List<BodyWriter>();
			if (ans == SUCCESS)
			{
				a.TutorialFlag = flag;
				a.Coin += coin;
				a.Candy += candy;
				ups = GainExp(a, exp);
				a.Powder = System.Math.Max(0, a.Powder + powder);
				p = a.Place(ItemData(item).DB_Type, item, x, y, dir);
				Log.Write("tutorial done: " + a.Nick + ", building " + p.UKey + " at " + x + "," + y);
			}
			if (a == null) a = new Account();
			Answer(c, PROTOCOL.MC_UPDATE_TUTORIAL, Tile(new BodyWriter().Byte(ans).Byte(a.TutorialFlag)
				.Int(a.Coin).Int(a.Candy).Int(a.Exp).Int(a.Powder), p));
			SendLevelUps(c, ups);
		}
	}
}
