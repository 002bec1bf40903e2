// The inventory: load a category by pages of 10, clear its new marks, use (equip) a globe, music or
// background, sell an item, open one more slot for candy, store a placed building and place a stored one.
// Each answer is computed from the account's inventory and shop.
using System.Collections.Generic;

namespace StandInServer
{
	public sealed partial class GameServer
	{
		const byte NOT_EXIST_ITEM = 5, NOT_ENOUGH_CANDY = 6, INVEN_FULL = 7;
		/// <summary>The candy that one more slot costs (the inventory panel asks the same).</summary>
		const int SIZEUP_CANDY = 5;

		/// <summary>What selling the item pays: Sale_Coin_Value of item_i (buildings) or item_sg (looks); 0 for an item the tables lack.</summary>
		static int SaleCoin(byte type, int item)
		{
			string[] row = type <= Account.EXTERIOR ? ShopTables.Row("item_i_attribute", item) : ShopTables.Row("item_sg_attribute", item);
			return row == null ? 0 : ShopTables.Int(row, type <= Account.EXTERIOR ? 6 : 2);
		}

		/// <summary>The inventory an item of item_i is kept in: coop and shared-menu objects with the interior, the rest with the exterior.</summary>
		static byte InvenOf(int item)
		{
			int dbType = ShopTables.Int(ShopTables.Row("item_i_attribute", item), 2);
			return dbType == Placed.COOP || dbType == Placed.MEPA ? Account.INTERIOR : Account.EXTERIOR;
		}

		/// <summary>A page: the category, the page, the slots open, how many items, then 10 item slots.</summary>
		void CM_INVEN_LOAD(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			byte type = r.Byte();
			byte page = r.Byte();
			Account me = Me(c, ukey);
			List<InvenItem> items = me == null ? new List<InvenItem>() : PageOf(me.Inven(type), page);
			BodyWriter w = new BodyWriter().Byte(me == null ? NOT_EXIST_USER : SUCCESS).Byte(type).Byte(page)
				.Byte(me != null ? me.InvenOpen[type] : 0).Byte(items.Count);
			foreach (InvenItem it in items)
				w.Int(it.Key).Int(it.Item).Long(it.InputTime).Byte(it.Equip).Byte(it.IsNew).Byte(it.Scale);
			Empty(w, items.Count, 19);
			Answer(c, PROTOCOL.MC_INVEN_LOAD, w);
		}

		void CM_RESETNEW_INVEN(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			byte type = r.Byte();
			Account me = Me(c, ukey);
			if (me != null)
				foreach (InvenItem it in me.Inven(type)) it.IsNew = 0;
			Answer(c, PROTOCOL.MC_RESETNEW_INVEN, new BodyWriter().Byte(me == null ? NOT_EXIST_USER : SUCCESS).Byte(type));
		}

		/// <summary>The item becomes the shop's globe, music or background; the others of its category are put off.</summary>
		void CM_EQUIP_INVENITEM(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			byte type = r.Byte();
			int key = r.Int();
			int item = r.Int();
			Account me = Me(c, ukey);
			InvenItem it = me != null ? me.FindInven(type, key, item) : null;
			if (it != null)
			{
				foreach (InvenItem other in me.Inven(type)) other.Equip = 0;
				it.Equip = 1;
				if (type == Account.GLOBE) me.Globe = item;
				else if (type == Account.MUSIC) me.BackMusic = item;
				else if (type == Account.BACKIMAGE) me.BackImage = item;
			}
			Answer(c, PROTOCOL.MC_EQUIP_INVENITEM, new BodyWriter().Byte(me == null ? NOT_EXIST_USER : it == null ? NOT_EXIST_ITEM : SUCCESS)
				.Byte(type).Int(key).Int(item));
		}

		/// <summary>Sells the item for its sale price; the answer carries the coins held after.</summary>
		void CM_DELETE_INVENITEM(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			byte type = r.Byte();
			int key = r.Int();
			int item = r.Int();
			Account me = Me(c, ukey);
			InvenItem it = me != null ? me.FindInven(type, key, item) : null;
			if (it != null)
			{
				me.Inven(type).Remove(it);
				me.Coin += SaleCoin(type, item);
			}
			Answer(c, PROTOCOL.MC_DELETE_INVENITEM, new BodyWriter().Byte(me == null ? NOT_EXIST_USER : it == null ? NOT_EXIST_ITEM : SUCCESS)
				.Byte(type).Int(key).Int(item).Int(me != null ? me.Coin : 0));
		}

		/// <summary>One more open slot for SIZEUP_CANDY candy, up to the category's most; the answer carries the slots and the candy after.</summary>
		void CM_INVEN_SIZEUP(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			byte type = r.Byte();
			Account me = Me(c, ukey);
			byte ans = me == null ? NOT_EXIST_USER : me.Candy < SIZEUP_CANDY ? NOT_ENOUGH_CANDY : me.InvenOpen[type] >= Account.InvenMaxOpen[type] ? INVEN_FULL : SUCCESS;
			if (ans == SUCCESS)
			{
				me.Candy -= SIZEUP_CANDY;
				me.InvenOpen[type]++;
			}
			Answer(c, PROTOCOL.MC_INVEN_SIZEUP, new BodyWriter().Byte(ans).Byte(type)
				.Byte(me != null ? me.InvenOpen[type] : 0).Int(me != null ? me.Candy : 0));
		}

		/// <summary>A placed building leaves the shop for the category named, while it has a free slot.</summary>
		void CM_INVEN_INTERIOR_INPUT(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			int objectKey = r.Int();
			byte dbType = r.Byte();
			byte type = r.Byte();
			int item = r.Int();
			byte scale = r.Byte();
			Account me = Me(c, ukey);
			Placed p = me != null ? me.Objects.Find(o => o.UKey == objectKey && o.DbType == dbType && o.Item == item) : null;
			byte ans = me == null ? NOT_EXIST_USER : p == null ? NOT_EXIST_ITEM : me.Inven(type).Count >= me.InvenOpen[type] ? INVEN_FULL : SUCCESS;
			int key = 0;
			if (ans == SUCCESS)
			{
				me.Objects.Remove(p);
				key = me.AddInven(type, item, scale).Key;
			}
			Answer(c, PROTOCOL.MC_INVEN_INTERIOR_INPUT, new BodyWriter().Byte(ans)
				.Int(objectKey).Byte(dbType).Byte(type).Int(item).Byte(scale).Int(key));
		}

		/// <summary>A stored building is placed on the tiles sent; the answer carries its new object key.</summary>
		void CM_INVEN_INTERIOR_OUTPUT(Client c, BodyReader r)
		{
			int ukey = r.UserIndex();
			int key = r.Int();
			byte dbType = r.Byte();
			byte type = r.Byte();
			int item = r.Int();
			r.Int();
			short x = r.Short(), y = r.Short();
			byte dir = r.Byte();
			byte scale = r.Byte();
			Account me = Me(c, ukey);
			InvenItem it = me != null ? me.FindInven(type, key, item) : null;
			Placed p = null;
			if (it != null)
			{
				me.Inven(type).Remove(it);
				p = me.Place(dbType, item, x, y, dir, scale);
			}
			Answer(c, PROTOCOL.MC_INVEN_INTERIOR_OUTPUT, new BodyWriter().Byte(me == null ? NOT_EXIST_USER : it == null ? NOT_EXIST_ITEM : SUCCESS)
				.Int(key).Byte(dbType).Byte(type).Int(p != null ? p.UKey : 0).Int(item).Short(x).Short(y).Byte(dir).Byte(scale));
		}
	}
}
