/*
 * Loads rows keyed by step, each with a pay type and a value, and returns them by step through
 * GetData. GetData logs an error and returns null when a step is missing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using System;

public class D_scale_price_attribute : csvLoadModule
{
	public class _Data : System.Object
	{
		public byte     step;
		public byte     payType;
		public short    value;
	}

	private Dictionary<int, _Data>		m_mapStr = new Dictionary<int, _Data>();
	
	public D_scale_price_attribute(string _filename) : base(_filename, false) 
	{
	}

	override protected void SetData(ref Queue<string> _convertedString)
	{
		int			nCount = _convertedString.Count;
		_Data		item = new _Data();
		

		string	s;
		for (int col=0; col<nCount; ++col) {
			s = _convertedString.Dequeue();
			
			switch( col ) {
			case 0:     ParseV(ref item.step, s);		break;
			case 1:     ParseV(ref item.payType, s);		break;
			case 2:     ParseV(ref item.value, s);		break;
			}
		}
		// A payType of 0 forces value to 0 whatever the column held, so such rows always carry
		// value 0.
		if( item.payType == 0 )	item.value = 0;

		// The byte step widens to the int key, so keys range from 0 to 255, and a repeated step
		// throws.
		m_mapStr.Add( item.step, item);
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
