// Stand-in for the GV ("Ralratia") SDK's iOS binding: profile data and the store's product list.
// It records what it is asked; PhonePlugin.PurchaseIOS reads the product list.
using System.Collections.Generic;
using UnityEngine;

public static class RalratiaBinding
{
	public enum GVCHostType { LOBBY }

	/// <summary>Products registered by addPurchasesItem: item_cash m_Index to m_Payment.</summary>
	internal static readonly Dictionary<int, string> s_Products = new Dictionary<int, string>();

	public static void addPurchasesItem(int index, string productId)
	{
		s_Products[index] = productId;
		PhonePlugin.Record("RalratiaBinding.addPurchasesItem", index, productId);
	}

	public static void initPurchases() { PhonePlugin.Record("RalratiaBinding.initPurchases"); }

	public static void sendProfileData(GVCHostType hostType) { PhonePlugin.Record("RalratiaBinding.sendProfileData", hostType); }
}
