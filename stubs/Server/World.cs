// The game server's state, in memory: the accounts and what each holds.
using System;
using System.Collections.Generic;

namespace StandInServer
{
	/// <summary>How a client signed in: the account type (eLCA) and the ids of each service.</summary>
	public sealed class SignIn
	{
		public byte Lca;			// eLCA: 0 none, 1 guest, 2 facebook, 3 google, 4 ralratia
		public string Uuid = "", GvId = "", GpKey = "";
		public long FbKey;
	}

	public sealed class Account
	{
		public int UKey;
		public string Nick = "";
		public byte Sex, Age;
		public string Uuid = "", GvId = "", GpKey = "";
		public long FbKey;
		public string Recommender = "";
	}

	public sealed class World
	{
		public readonly List<Account> Accounts = new List<Account>();
		/// <summary>The oldest client version that may log in.</summary>
		public string MinVersion = "1.0.0";
		int m_NextKey = 100;

		public Account ByKey(int ukey) { return Accounts.Find(a => a.UKey == ukey); }
		public Account ByNick(string nick) { return Accounts.Find(a => string.Equals(a.Nick, nick, StringComparison.OrdinalIgnoreCase)); }

		/// <summary>The account that this sign-in names: by the id of the service it signed in with.</summary>
		public Account BySignIn(SignIn s)
		{
			switch (s.Lca)
			{
				case 2: return s.FbKey != 0 ? Accounts.Find(a => a.FbKey == s.FbKey) : null;
				case 3: return s.GpKey.Length > 0 && s.GpKey != "0" ? Accounts.Find(a => a.GpKey == s.GpKey) : null;
				case 4: return s.GvId.Length > 0 && s.GvId != "0" ? Accounts.Find(a => a.GvId == s.GvId) : null;
				default: return s.Uuid.Length > 0 ? Accounts.Find(a => a.Uuid == s.Uuid) : null;
			}
		}

		public Account Create(string nick, byte sex, byte age, SignIn s)
		{
			Account a = new Account { UKey = m_NextKey++, Nick = nick, Sex = sex, Age = age };
			Link(a, s);
			Accounts.Add(a);
			return a;
		}

		/// <summary>The sign-in's ids name this account from now on (a device moves to it).</summary>
		public void Link(Account a, SignIn s)
		{
			foreach (Account other in Accounts)
				if (other != a && other.Uuid == s.Uuid) other.Uuid = "";
			a.Uuid = s.Uuid;
			if (s.Lca == 2 && s.FbKey != 0) a.FbKey = s.FbKey;
			if (s.Lca == 3 && s.GpKey != "0") a.GpKey = s.GpKey;
			if (s.Lca == 4 && s.GvId != "0") a.GvId = s.GvId;
		}

		public bool IsOldVersion(string version)
		{
			return Version.TryParse(version, out Version v) && Version.TryParse(MinVersion, out Version min) && v < min;
		}
	}
}
