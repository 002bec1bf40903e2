// The chef draw's state of an account: the day of its last free draw.
namespace StandInServer
{
	public sealed partial class Account
	{
		/// <summary>The server's day (yyyymmdd, UTC) of the last free draw: one free draw a day, from the day
		/// after the account was made, kept until it is used.</summary>
		public int FreeGotchaDay = Today();

		public byte FreeGotcha() { return (byte)(FreeGotchaDay != Today() ? 1 : 0); }
	}
}
