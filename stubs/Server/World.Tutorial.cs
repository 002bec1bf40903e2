// The model house that the social tutorial visits (CDefine.SocialTutorial_Model_House_User_UKey).
namespace StandInServer
{
	public sealed partial class World
	{
		public const int MODEL_HOUSE = 1;

		/// <summary>
		/// The model house: user key 1, past the tutorial, with the starting shop; no device signs in to
		/// it. Made on the first call (ByKey asks for it when a visit needs it).
		/// </summary>
		public Account ModelHouse()
		{
			Account a = Accounts.Find(x => x.UKey == MODEL_HOUSE);
			if (a != null) return a;
			a = new Account { UKey = MODEL_HOUSE, Nick = "Model", TutorialFlag = 0 };
			StartingShop(a);
			Accounts.Add(a);
			return a;
		}
	}
}
