// The editor's test tools: the test-info request that sets a player's exp, coin and candy.
namespace StandInServer
{
	public sealed partial class GameServer
	{
		/// <summary>Sets the account's exp (its level follows), coin and candy to the values sent; answers the values it holds.</summary>
		void CM_TEST_SETINFO(Client c, BodyReader r)
		{
			Account a = Me(c, r.UserIndex());
			long exp = r.Long(), coin = r.Long(), candy = r.Long();
			if (a == null) { Answer(c, PROTOCOL.MC_TEST_SETINFO, new BodyWriter().Byte(NOT_EXIST_USER).Long(0).Long(0).Long(0)); return; }
			a.Exp = (int)exp;
			a.Level = (byte)System.Math.Max((int)a.Level, LevelOf(a.Exp));
			a.Coin = (int)coin;
			a.Candy = (int)candy;
			Log.Write("test info: " + a.Nick + " exp " + a.Exp + ", coin " + a.Coin + ", candy " + a.Candy);
			Answer(c, PROTOCOL.MC_TEST_SETINFO, new BodyWriter().Byte(SUCCESS).Long(a.Exp).Long(a.Coin).Long(a.Candy));
		}
	}
}
