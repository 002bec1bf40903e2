// The login exchanges: check login, login, sign-up of a new account, the sign-in ID overlap, the
// referrer check and the Facebook friends' states.
namespace StandInServer
{
	public sealed partial class GameServer
	{
		const byte SUCCESS = 0, NOT_EXIST_USER = 1, OVERLAP_ID = 2, OLD_VERSION = 3, OVERLAP_NICK = 4;

		void CM_CHECK_LOGIN(Client c, BodyReader r)
		{
			r.UserIndex();
			r.Str(64);
			string version = r.Str(16);
			Answer(c, PROTOCOL.MC_CHECK_LOGIN, new BodyWriter().Byte(World.IsOldVersion(version) ? OLD_VERSION : SUCCESS));
		}

		static BodyWriter Entered(byte ans, Account a)
		{
			return new BodyWriter().Byte(ans).Int(a != null ? a.UKey : 0).Str(a != null ? a.Nick : "", 13);
		}

		void CM_LOGIN(Client c, BodyReader r)
		{
			r.UserIndex();
			SignIn s = new SignIn { Lca = r.Byte(), Uuid = r.Str(64), GvId = r.Str(64), GpKey = r.Str(64), FbKey = r.Long() };
			string version = r.Str(16);
			c.LastSignIn = s;
			if (World.MuteLogin) return;
			if (World.IsOldVersion(version)) { Answer(c, PROTOCOL.MC_LOGIN, Entered(OLD_VERSION, null)); return; }

			Account a = World.BySignIn(s);
			if (a == null) { Answer(c, PROTOCOL.MC_LOGIN, Entered(NOT_EXIST_USER, null)); return; }
			Account onDevice = World.BySignIn(new SignIn { Lca = 1, Uuid = s.Uuid });
			if (s.Lca != 1 && onDevice != null && onDevice != a) { Answer(c, PROTOCOL.MC_LOGIN, Entered(OVERLAP_ID, null)); return; }

			World.Link(a, s);
			c.User = a;
			Log.Write("login: " + a.Nick + " (" + a.UKey + ")");
			Answer(c, PROTOCOL.MC_LOGIN, Entered(SUCCESS, a));
		}

		/// <summary>
		/// The player keeps the sign-in ID's account: this device moves to it. The request carries the
		/// game-account id only; after a Facebook or Google sign-in (its eLCA) the account is the one that
		/// this connection's login named and was answered "overlap" for.
		/// </summary>
		void CM_OVERLAP_RALRATIA_ID(Client c, BodyReader r)
		{
			r.UserIndex();
			SignIn s = new SignIn { Lca = r.Byte(), Uuid = r.Str(64), GvId = r.Str(64) };
			Account a = World.BySignIn(s.Lca != 4 && c.LastSignIn != null ? c.LastSignIn : new SignIn { Lca = 4, GvId = s.GvId });
			if (a == null) { Answer(c, PROTOCOL.MC_OVERLAP_RALRATIA_ID, Entered(NOT_EXIST_USER, null)); return; }
			World.Link(a, s);
			c.User = a;
			Answer(c, PROTOCOL.MC_OVERLAP_RALRATIA_ID, Entered(SUCCESS, a));
		}

		void CM_NEW_MAKE_ACCOUNT(Client c, BodyReader r)
		{
			r.UserIndex();
			byte lca = r.Byte();
			string uuid = r.Str(64), nick = r.Str(13);
			byte sex = r.Byte(), age = r.Byte();
			if (World.ByNick(nick) != null) { Answer(c, PROTOCOL.MC_MAKE_ACCOUNT, Entered(OVERLAP_NICK, null)); return; }

			SignIn s = c.LastSignIn ?? new SignIn();
			s.Lca = lca;
			s.Uuid = uuid;
			Account a = World.Create(nick, sex, age, s);
			c.User = a;
			Log.Write("new account: " + a.Nick + " (" + a.UKey + ")");
			Answer(c, PROTOCOL.MC_MAKE_ACCOUNT, Entered(SUCCESS, a));
		}

		void CM_RECOMMENDER_CHECK(Client c, BodyReader r)
		{
			r.UserIndex();
			Account a = World.ByNick(r.Str(13));
			Answer(c, PROTOCOL.MC_RECOMMENDER_CHECK, new BodyWriter().Byte(a != null ? SUCCESS : NOT_EXIST_USER).Str(a != null ? a.Nick : "", 13));
		}

		/// <summary>The player's Facebook friends (up to 10 a request): answers how many of them play here.</summary>
		void CM_REQ_FACEBOOK_FRIEND_STATE(Client c, BodyReader r)
		{
			r.UserIndex();
			byte count = r.Byte();
			int playing = 0;
			for (int i = 0; i < 10; i++)
			{
				long key = r.Long();
				if (i < count && Plays(World.BySignIn(new SignIn { Lca = 2, FbKey = key }))) playing++;
			}
			Answer(c, PROTOCOL.MC_REQ_FACEBOOK_FRIEND_STATE, new BodyWriter().Byte(SUCCESS).Byte(playing));
		}
	}
}
