// The quest state of an account beyond the givers' slots (World.cs QuestSlot, Account.Quests): the
// time-limited quest of giver 20000010 and the social quest, each a main quest with up to three tasks.
namespace StandInServer
{
	/// <summary>
	/// A main quest (slot 0) and its tasks (slots 1-3), as CAlways_LimitQuest / CSocial_LimitQuest carry
	/// them: ids, states (TimeLimit_Constant_State: 0 given, 1 running, 2 done, 3 reward taken, 4 time
	/// over), counts and targets, and when it started, ends and when the next one may come.
	/// </summary>
	public sealed class LimitQuest
	{
		public const byte GIVEN = 0, RUNNING = 1, DONE = 2, REWARDED = 3, TIMEOVER = 4;

		public readonly int[] Id = new int[4];
		public readonly byte[] State = new byte[4];
		public readonly short[] Count = new short[4], Max = new short[4];
		public long ActionTime, EndTime, NextTime;
		// The social quest's friend: key, nickname, picture flag and sex.
		public int FriendKey;
		public string FriendNick = "";
		public byte FriendPicture, FriendSex;

		/// <summary>The slot that holds this quest, or -1.</summary>
		public int SlotOf(int id)
		{
			for (int i = 0; i < 4; i++)
				if (id != 0 && Id[i] == id) return i;
			return -1;
		}

		public void Clear()
		{
			for (int i = 0; i < 4; i++) { Id[i] = 0; State[i] = 0; Count[i] = 0; Max[i] = 0; }
			ActionTime = EndTime = 0;
		}
	}

	public sealed partial class Account
	{
		public readonly LimitQuest AlwaysQuest = new LimitQuest();
		public readonly LimitQuest SocialQuest = new LimitQuest();
	}
}
