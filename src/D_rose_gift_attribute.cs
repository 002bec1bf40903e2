/*
 * Stores rows keyed by mIndex, each with a low and high pair and two type and value give slots.
 * Rows are returned by key, and GetCount reports how many were loaded.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using System;

public class D_rose_gift_attribute : csvLoadModule
{
	public class _Data : System.Object
	{
		public int mIndex;
		public int mGetLow;
		public int mGetHigh;

		/// <summary>
		/// These arrays are fixed at two slots. SetData writes columns 3 and 4 into slot 0 and
		/// columns 5 and 6 into slot 1.
		/// </summary>
		public int[] mGiveTypes = new int[2];
		public int[] mGiveValues = new int[2];
	}

	public Dictionary<int, _Data> mDic = new Dictionary<int, _Data>();

	public D_rose_gift_attribute(string _filename) : base(_filename, false) { }

	override protected void SetData(ref Queue<string> _convertedString)
	{
		int nCount = _convertedString.Count;
		_Data data = new _Data();
		string str = null;
		for (int nIndex = 0; nIndex < nCount; ++nIndex)
		{
			str = _convertedString.Dequeue();
			switch (nIndex)
			{
				case 0: ParseV(ref data.mIndex, str); break;
				case 1: ParseV(ref data.mGetLow, str); break;
				case 2: ParseV(ref data.mGetHigh, str); break;
				case 3: ParseV(ref data.mGiveTypes[0], str); break;
				case 4: ParseV(ref data.mGiveValues[0], str); break;
				case 5: ParseV(ref data.mGiveTypes[1], str); break;
				case 6: ParseV(ref data.mGiveValues[1], str); break;
			}
		}

		// A repeated mIndex makes Dictionary.Add throw ArgumentException.
		mDic.Add(data.mIndex, data);
	}

	public int GetCount()
	{
		return mDic.Count;
	}

	public _Data GetData(int nIndex)
	{
		// Uses the indexer directly, so an unknown index throws KeyNotFoundException instead of
		// returning null.
		return mDic[nIndex];
	}
}
