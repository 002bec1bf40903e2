// Each account's inventory: five categories (eInvenType: interior, exterior, globe, music, background),
// each a list of held items and a count of open slots.
using System;
using System.Collections.Generic;

namespace StandInServer
{
	/// <summary>One held item: its inventory key, item, when it came in (seconds), in use, new, scale step.</summary>
	public sealed class InvenItem
	{
		public int Key, Item;
		public long InputTime;
		public byte Equip, IsNew = 1, Scale = 3;
	}

	public sealed partial class Account
	{
		public const byte INTERIOR = 0, EXTERIOR = 1, GLOBE = 2, MUSIC = 3, BACKIMAGE = 4;
		/// <summary>Slots open in a new account and the most that can be opened, by category.</summary>
		public static readonly byte[] InvenBasic = { 5, 5, 3, 3, 3 }, InvenMaxOpen = { 50, 50, 20, 20, 20 };

		public readonly byte[] InvenOpen = (byte[])InvenBasic.Clone();
		List<InvenItem>[] m_Inven;
		int m_NextInvenKey = 1;

		/// <summary>
		/// The items of one category. The globe, background and music in use are held from the start,
		/// so each look category starts with the one in use.
		/// </summary>
		public List<InvenItem> Inven(byte type)
		{
			if (m_Inven == null)
			{
				m_Inven = new List<InvenItem>[5];
				for (int i = 0; i < m_Inven.Length; i++) m_Inven[i] = new List<InvenItem>();
				AddInven(GLOBE, Globe).Equip = 1;
				AddInven(MUSIC, BackMusic).Equip = 1;
				AddInven(BACKIMAGE, BackImage).Equip = 1;
				foreach (List<InvenItem> l in m_Inven) foreach (InvenItem it in l) it.IsNew = 0;
			}
			return m_Inven[type];
		}

		/// <summary>Puts an item into a category (new, not in use) and returns it.</summary>
		public InvenItem AddInven(byte type, int item, byte scale = 3)
		{
			List<InvenItem> list = Inven(type);
			InvenItem it = new InvenItem { Key = m_NextInvenKey++, Item = item, Scale = scale, InputTime = Clock.Now() };
			list.Add(it);
			return it;
		}

		public InvenItem FindInven(byte type, int key, int item)
		{
			return Inven(type).Find(it => it.Key == key && it.Item == item);
		}
	}
}
