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

	/// <summary>One object placed in a shop: its type (eDbType), key, item, tile and direction, and the
	/// production state that coop and shared-menu objects carry.</summary>
	public sealed class Placed
	{
		public const byte FLOOR = 0, WALL = 1, NORMAL = 2, COOP = 3, MEPA = 4;

		public byte DbType;
		public int UKey, Item;
		public short X, Y;
		public byte Dir, Scale = 3;

		// Coop: the friend working on it, their level, eCoopState, eBS_ByServer, when it is done.
		public int CoopUserKey;
		public byte CoopLevel, CoopState, BuildState;
		public long HarvestTime;
		// Shared menu: the menu cooking (0 none), the friend who asked, its eCoopState.
		public int MenuId, MepaUserKey;
		public byte MepaState;
	}

	/// <summary>A held quest of one quest giver (Chamo 0 .. Mate 4).</summary>
	public sealed class QuestSlot
	{
		public int Id;
		public byte State;			// QuestData.HaveQuestState
		public short Count, Max;
		public int FinishedId;		// the last quest of the chain finished
	}

	/// <summary>A cooperation this account runs at a friend's shop, or one finished there.</summary>
	public sealed class CoopAtFriend
	{
		public int FriendKey, ObjectKey, Item;
		public byte State;
		public long FirstFailTime, SecondFailTime;
	}

	public sealed partial class Account
	{
		public int UKey;
		public string Nick = "";
		public byte Sex, Age;
		public string Uuid = "", GvId = "", GpKey = "";
		public long FbKey;
		public string Recommender = "";

		// Currencies and progress.
		public int Coin = 1000, Candy = 30, Powder = 100, MaxPowder = 300, DecoPoint, Heart;
		public int Exp;
		public byte Level = 1;
		// The tutorial flag: 0 done (eTutorialFlag.UnderWorking), anything else starts it at 1-1.
		public byte TutorialFlag = 1;
		public byte StarPopupFlag, MaxPowderUpgradeCount, OpeningFlag, PictureFlag, ShowPictureFlag = 1, FirstPaymentFlag, DailyEventCount;
		public int FreeRoseDay;				// the server's day (yyyymmdd, UTC) of the last free rose given
		public byte RoseSendAble { get { return (byte)(FreeRoseDay == Today() ? 1 : 0); } }	// 0: today's free rose is still there
		public int RoseCount;
		// Options (COptionFlag): coop request, coop reward, mepa request, new gift, new message,
		// add me, game connect, show picture.
		public byte[] Options = { 1, 1, 1, 1, 1, 1, 1, 1 };

		// The manager and its running settlement.
		public int ManagerId = 10000000;		// manager_attribute: the basic manager
		public long ManagerMiddleTime, ManagerHarvestTime;
		public int MiddleSumCoin, MiddleSumExp;

		// Look of the shop.
		public int BackImage = 32000001, BackMusic = 32000002, Globe = 32000000, GlobeScale = 32000008;
		public int LastPosUserUID;

		// Coop guests and hearts (the store base).
		public short MaxTotalCoop = 30, CurTotalCoop = 3, MaxCoopObject = 3, MaxMepaObject = 3;
		public long CoopRefillTime;
		public byte InsertHeartCount, ReceiveHeartCount, MaxHeartCount = 10;

		/// <summary>Chefs bought, by chef id; chef 0 comes with every shop.</summary>
		public readonly List<byte> Chefs = new List<byte> { 0 };
		/// <summary>Harvests of each recipe cooked, by cook id (its grade follows, cook_attribute).</summary>
		public readonly Dictionary<int, int> RecipeExp = new Dictionary<int, int>();
		public readonly List<Placed> Objects = new List<Placed>();
		public readonly QuestSlot[] Quests = { new QuestSlot(), new QuestSlot(), new QuestSlot(), new QuestSlot(), new QuestSlot() };
		public readonly List<int> Friends = new List<int>();
		public readonly List<CoopAtFriend> CoopStates = new List<CoopAtFriend>();
		public readonly List<CoopAtFriend> FinishedCoops = new List<CoopAtFriend>();
		int m_NextObjectKey = 1;

		public Placed Place(byte dbType, int item, int x, int y, byte dir = 0, byte scale = 3)
		{
			Placed p = new Placed { DbType = dbType, UKey = m_NextObjectKey++, Item = item, X = (short)x, Y = (short)y, Dir = dir, Scale = scale };
			Objects.Add(p);
			return p;
		}

		public List<Placed> ObjectsOf(byte dbType) { return Objects.FindAll(o => o.DbType == dbType); }
	}

	public sealed partial class World
	{
		public readonly List<Account> Accounts = new List<Account>();
		/// <summary>The oldest client version that may log in.</summary>
		public string MinVersion = "1.0.0";
		/// <summary>Takes logins and never answers them, as a stuck server would (a test's setting).</summary>
		public bool MuteLogin;
		int m_NextKey = 100;

		/// <summary>The account of this key; the model house and the tester accounts are made when first asked for.</summary>
		public Account ByKey(int ukey) { return ukey == MODEL_HOUSE ? ModelHouse() : ukey <= LAST_TESTER && ukey > MODEL_HOUSE ? Tester(ukey) : Accounts.Find(a => a.UKey == ukey); }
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
			StartingShop(a);
			Accounts.Add(a);
			return a;
		}

		// Items of the starting shop (Resources/Attribute/item_i_attribute.csv).
		public const int FLOOR_WOOD = 30000030, WALL_PLAIN = 30000040, COOP_OVEN = 30000006, TABLE_BASIC = 30000001, DECO_PUMPKIN = 30000004;

		/// <summary>
		/// A new shop: six 7x7 floor pieces in the middle of the grid (tiles 63-83 by 63-76; the grid is
		/// 140 tiles, its centre 70, and the first globe's circle 56 tiles wide), so that the tile where
		/// the tutorial's skip places its table (78,72) is on the floor too; two walls along the top row,
		/// and on the floor an oven (coop, 2x2), a basic table (shared menu, 2x2) and a pumpkin (normal,
		/// 1x1). An index is the centre tile of the piece.
		/// </summary>
		static void StartingShop(Account a)
		{
			a.Place(Placed.FLOOR, FLOOR_WOOD, 66, 66);
			a.Place(Placed.FLOOR, FLOOR_WOOD, 73, 66);
			a.Place(Placed.FLOOR, FLOOR_WOOD, 80, 66);
			a.Place(Placed.FLOOR, FLOOR_WOOD, 66, 73);
			a.Place(Placed.FLOOR, FLOOR_WOOD, 73, 73);
			a.Place(Placed.FLOOR, FLOOR_WOOD, 80, 73);
			a.Place(Placed.WALL, WALL_PLAIN, 66, 63);
			a.Place(Placed.WALL, WALL_PLAIN, 73, 63);
			a.Place(Placed.COOP, COOP_OVEN, 68, 68);
			a.Place(Placed.MEPA, TABLE_BASIC, 72, 68);
			a.Place(Placed.NORMAL, DECO_PUMPKIN, 65, 72);
		}

		/// <summary>The sign-in's ids name this account from now on (a device or a sign-in key moves to it).</summary>
		public void Link(Account a, SignIn s)
		{
			// An overlap's request carries no Google key: the account keeps its own.
			bool fb = s.Lca == 2 && s.FbKey != 0, gp = s.Lca == 3 && s.GpKey.Length > 0 && s.GpKey != "0", gv = s.Lca == 4 && s.GvId != "0";
			foreach (Account other in Accounts)
				if (other != a)
				{
					if (other.Uuid == s.Uuid) other.Uuid = "";
					if (fb && other.FbKey == s.FbKey) other.FbKey = 0;
					if (gp && other.GpKey == s.GpKey) other.GpKey = "";
					if (gv && other.GvId == s.GvId) other.GvId = "";
				}
			a.Uuid = s.Uuid;
			if (fb) a.FbKey = s.FbKey;
			if (gp) a.GpKey = s.GpKey;
			if (gv) a.GvId = s.GvId;
		}

		public bool IsOldVersion(string version)
		{
			return Version.TryParse(version, out Version v) && Version.TryParse(MinVersion, out Version min) && v < min;
		}
	}
}
