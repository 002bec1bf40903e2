/*
 * Keeps rows keyed by mId, each with a purchase type, a price and two counts. A row can be looked
 * up as the first Free row or by its position in enumeration order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using System;

public class D_rose_item_attribute : csvLoadModule
{
	public class _Data : System.Object
	{
		public int mId;
		public BuyType mBuyType;
		public int mPrice;
		public int mGetRoseCount;
		public int mGiveRoseCount;
	}

	public enum BuyType
	{
		Free,
		Coin,
		Candy,
		Cash,
		Heart,
		Cook,

		/// <summary>
		/// This member sits after the six real members, so its value, 6, equals their count.
		/// </summary>
		Count
	}

	public Dictionary<int, _Data> mDic = new Dictionary<int, _Data>();

	public D_rose_item_attribute(string _filename) : base(_filename, false) { }

	override protected void SetData(ref Queue<string> _convertedString)
	{
		int nCount = _convertedString.Count;
		_Data data = new _Data();
		string str = null;
		for (int nIndex = 0; nIndex < nCount; ++nIndex)
		{
			str = _convertedString.Dequeue();
			int nParse = 0;
			switch (nIndex)
			{
				case 0: ParseV(ref data.mId, str); break;
				// The integer column is cast straight to BuyType, so a value outside 0 to 6
				// becomes an unnamed enum value rather than an error.
				case 1: ParseV(ref nParse, str); data.mBuyType = (BuyType)nParse; break;
				case 2: ParseV(ref data.mPrice, str); break;
				case 3: ParseV(ref data.mGetRoseCount, str); break;
				case 4: ParseV(ref data.mGiveRoseCount, str); break;
			}
		}

		mDic.Add(data.mId, data);
	}

	public int GetCount()
	{
		return mDic.Count;
	}

	public _Data GetFree()
	{
		// Returns the first Free row met in enumeration order, or null when no row is Free.
		foreach (KeyValuePair<int, _Data> d in mDic)
		{
			if (d.Value.mBuyType == BuyType.Free)
			{
				return d.Value;
			}
		}

		return null;
	}

	/// <summary>
	/// Walks the entries counting from 0, so index 2 returns the third entry met. A negative or
	/// too-large index returns null.
	/// </summary>
	public _Data GetByIndex(int nIndex)
	{
		int nCount = 0;
		foreach (KeyValuePair<int, _Data> d in mDic)
		{
			if (nCount++ == nIndex)
			{
				return d.Value;
			}
		}

		return null;
	}
}
