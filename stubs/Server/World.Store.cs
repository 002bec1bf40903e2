// What an account holds of its cash purchases: the purchase codes issued before a store purchase,
// the store receipts already granted, the payment logs and the gift code sequences redeemed.
using System.Collections.Generic;

namespace StandInServer
{
	/// <summary>A purchase log as the game sends it after a purchase went through (CLog_LspPayment).</summary>
	public sealed class PaymentLog
	{
		public int UKey, ItemId, ItemCount;
		public byte Market;
		public short Currency;
		public float Amount;
		public string Transaction = "", PhoneNumber = "", PhoneModel = "", AppVersion = "";
	}

	public sealed partial class Account
	{
		/// <summary>Purchase codes issued for a store purchase (CM_REQUEST_AUTHENTICODE), to the shop code.</summary>
		public readonly Dictionary<string, int> PurchaseCodes = new Dictionary<string, int>();
		/// <summary>Purchase codes (Android) and receipts (iOS) whose purchase was granted.</summary>
		public readonly HashSet<string> GrantedPurchases = new HashSet<string>();
		public readonly List<PaymentLog> Payments = new List<PaymentLog>();
		/// <summary>The gift sequence numbers redeemed by gift codes.</summary>
		public readonly HashSet<int> GiftSequences = new HashSet<int>();
	}
}
