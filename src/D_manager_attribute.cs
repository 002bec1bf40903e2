/*
 * Turns each row of column strings into a record keyed by ID and exposes it through GetData, which
 * logs an error and returns null for an unknown ID.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using System;

public class D_manager_attribute : csvLoadModule
{
	public class _Data : System.Object
	{
		public int      ID;
		public byte     Type;
		public byte     Grade;
		public int      Harvest_Time;
		public int      Count_Time;
		public byte     Harvest_Get_Exp;
		public byte     Harvest_Get_Coin;
		public byte     Is_Upgrade;
		public int      Upgrade_Item_ID;
		public int      DecoPointPocket;
	}

	private Dictionary<int, _Data>		m_mapStr = new Dictionary<int, _Data>();
	
	/// <summary>
	/// Passes the caller's collect flag through to the base loader, while the single-argument
	/// constructor below always passes false.
	/// </summary>
	public D_manager_attribute(string _filename, bool _needCollect_AllCode) : base(_filename, _needCollect_AllCode) 
	{
	}

	public D_manager_attribute(string _filename) : base(_filename, false) 
	{
	}

	/// <summary>
	/// Fills fields in column order from 0 (ID) to 9 (DecoPointPocket). Extra columns are dequeued
	/// and ignored, and missing ones leave fields at their defaults.
	/// </summary>
	override protected void SetData(ref Queue<string> _convertedString)
	{
		int			nCount = _convertedString.Count;
		_Data		item = new _Data();
		

		string	s;
		for (int col=0; col<nCount; ++col) {
			s = _convertedString.Dequeue();
			
			switch( col ) {
			case 0:     ParseV(ref item.ID, s);		break;
			case 1:     ParseV(ref item.Type, s);		break;
			case 2:     ParseV(ref item.Grade, s);		break;
			case 3:     ParseV(ref item.Harvest_Time, s);		break;
			case 4:     ParseV(ref item.Count_Time, s);		break;
			case 5:     ParseV(ref item.Harvest_Get_Exp, s);		break;
			case 6:     ParseV(ref item.Harvest_Get_Coin, s);		break;
			case 7:     ParseV(ref item.Is_Upgrade, s);		break;
			case 8:     ParseV(ref item.Upgrade_Item_ID, s);		break;
			case 9:     ParseV(ref item.DecoPointPocket, s);		break;
			}
		}
		// A repeated ID makes Dictionary.Add throw ArgumentException for that row.
		m_mapStr.Add( item.ID, item);
	}

	public _Data GetData(int _ID)
	{
		if( !m_mapStr.ContainsKey( _ID ) ) {
			Util.LogError( this.GetType().ToString() + " <-- Not Found Code :: " + _ID );
			return null;
		}

		return m_mapStr[ _ID ];
	}
}
