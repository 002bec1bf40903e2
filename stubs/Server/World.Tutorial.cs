// The model house that the social tutorial visits (CDefine.SocialTutorial_Model_House_User_UKey), and the
// editor's tester accounts.
namespace StandInServer
{
	public sealed partial class World
	{
		public const int MODEL_HOUSE = 1;

		/// <summary>
		/// The model house: user key 1, past the tutorial, with the starting shop; no device signs in to
		/// it. Made on the first call (ByKey asks for it when a visit needs it).
		/// </summary>
		public Account ModelHouse() { return Made(MODEL_HOUSE, "Model"); }

		/// <summary>The last of the editor's tester accounts (First_Loading): keys 2-22, after the model house's 1.</summary>
		const int LAST_TESTER = 22;

		/// <summary>
		/// A tester account of the editor's picker: key 2 is tester01 .. key 22 tester21, past the tutorial,
		/// with the starting shop; made on the first call, as the model house.
		/// </summary>
		Account Tester(int ukey) { return Made(ukey, "tester" + (ukey - 1).ToString("00")); }

		/// <summary>The account of that key, or a new one by that name, past the tutorial, with the starting shop.</summary>
		Account Made(int ukey, string nick)
		{
			Account a = Accounts.Find(x => x.UKey == ukey);
			if (a != null) return a;
			a = new Account { UKey = ukey, Nick = nick, TutorialFlag = 0 };
			StartingShop(a);
			Accounts.Add(a);
			return a;
		}
	}
}
