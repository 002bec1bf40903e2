/*
 * Keeps rows keyed by mGrade, each with a rank low and high pair and a reward type and value. Rows
 * are reachable by grade or by their position in enumeration order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using System;

public class D_rose_rank_attribute : csvLoadModule
{
	public class _Data : System.Object
	{
		public int mGrade;
		public int mRankLow;
		public int mRankHigh;
		public int mRewardType;
		public int mRewardValue;
	}

	public Dictionary<int, _Data> mDic = new Dictionary<int, _Data>();

	public D_rose_rank_attribute(string _filename) : base(_filename, false) { }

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
				case 0: ParseV(ref data.mGrade, str); break;
				case 1: ParseV(ref data.mRankLow, str); break;
				case 2: ParseV(ref data.mRankHigh, str); break;
				case 3: ParseV(ref data.mRewardType, str); break;
				case 4: ParseV(ref data.mRewardValue, str); break;
			}
		}

		// A repeated grade makes Dictionary.Add throw ArgumentException.
		mDic.Add(data.mGrade, data);
	}

	public int GetCount()
	{
		return mDic.Count;
	}

	/// <summary>
	/// Counts entries from 0 in enumeration order. Because nCount++ compares before it increments,
	/// index 0 returns the first entry, and an out-of-range index returns null.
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

	public _Data GetData(int nGrade)
	{
		// Throws KeyNotFoundException for an unknown grade.
		return mDic[nGrade];
	}
}
