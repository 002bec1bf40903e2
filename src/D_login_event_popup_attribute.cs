/*
 * Builds a lookup of per-day records from the column strings handed to SetData, keyed by Day, and
 * serves them through GetData. Each record holds three slots, and each slot has a start time, an
 * end time, a type and a value read from fixed column positions.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using System;

public class D_login_event_popup_attribute : csvLoadModule
{
	public class _Data : System.Object
	{
		public byte     Day;
		public byte     Start_Time_01;
		public byte     End_Time_01;
		public byte     Type_01;
		public int      Value_01;
		public byte     Start_Time_02;
		public byte     End_Time_02;
		public byte     Type_02;
		public int      Value_02;
		public byte     Start_Time_03;
		public byte     End_Time_03;
		public byte     Type_03;
		public int      Value_03;
	}

	private Dictionary<int, _Data>		m_mapStr = new Dictionary<int, _Data>();
	
	public D_login_event_popup_attribute(string _filename) : base(_filename, false) 
	{
	}

	/// <summary>
	/// Reads columns by position: column 0 is Day, then four columns per slot for slots 01 to 03.
	/// Every queued string is dequeued, so any column past 12 is discarded, and a row with fewer
	/// columns leaves the remaining fields at zero.
	/// </summary>
	override protected void SetData(ref Queue<string> _convertedString)
	{
		int			nCount = _convertedString.Count;
		_Data		item = new _Data();
		

		string	s;
		for (int col=0; col<nCount; ++col) {
			s = _convertedString.Dequeue();
			
			switch( col ) {
			case 0:     ParseV(ref item.Day, s);		break;
			case 1:     ParseV(ref item.Start_Time_01, s);		break;
			case 2:     ParseV(ref item.End_Time_01, s);		break;
			case 3:     ParseV(ref item.Type_01, s);		break;
			case 4:     ParseV(ref item.Value_01, s);		break;
			case 5:     ParseV(ref item.Start_Time_02, s);		break;
			case 6:     ParseV(ref item.End_Time_02, s);		break;
			case 7:     ParseV(ref item.Type_02, s);		break;
			case 8:     ParseV(ref item.Value_02, s);		break;
			case 9:     ParseV(ref item.Start_Time_03, s);		break;
			case 10:     ParseV(ref item.End_Time_03, s);		break;
			case 11:     ParseV(ref item.Type_03, s);		break;
			case 12:     ParseV(ref item.Value_03, s);		break;
			}
		}
		// Dictionary.Add throws ArgumentException if the same Day is loaded twice.
		m_mapStr.Add( item.Day, item);
	}

	public _Data GetData(int _Day)
	{
		// An unknown day logs an error and yields null, so callers must check the result before
		// use.
		if( !m_mapStr.ContainsKey( _Day ) ) {
			Util.LogError( this.GetType().ToString() + " <-- Not Found Code :: " + _Day );
			return null;
		}

		return m_mapStr[ _Day ];
	}
}
