/*
 * Loads one record per level, keyed by Level, and answers level questions from it: the level
 * reached for an experience total, the experience needed for the next level, and per-level
 * purchase counts. SetData also writes the shared CDefine.maxLevel, which GetLevel_byExp and
 * GetExp_forLevelUp read, so those queries assume loading has finished.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using System;

public class D_maxgrade : csvLoadModule
{
	public class _Data : System.Object
	{
		public int      Level;
		public int      MaxExp;
		public byte     Get_Gold;
		public byte     Buy_Floor_Count;
		public byte     Buy_Table_Count;
		public byte     Magic_Count;
		public byte     Coop_Basic_Count;
		public int      Podwer_Expand;
		public byte     IsFullOfMepa;
		public byte     __No_Using__;
		public byte     Buy_Cash_Table_Count;
	}

	public Dictionary<int, _Data>		m_mapStr = new Dictionary<int, _Data>();
	
	public D_maxgrade(string _filename) : base(_filename, false) 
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
			case 0:     ParseV(ref item.Level, s);		break;
			case 1:     ParseV(ref item.MaxExp, s);		break;
			case 2:     ParseV(ref item.Get_Gold, s);		break;
			case 3:     ParseV(ref item.Buy_Floor_Count, s);		break;
			case 4:     ParseV(ref item.Buy_Table_Count, s);		break;
			case 5:     ParseV(ref item.Magic_Count, s);		break;
			case 6:     ParseV(ref item.Coop_Basic_Count, s);		break;
			case 7:     ParseV(ref item.Podwer_Expand, s);		break;
			case 8:     ParseV(ref item.IsFullOfMepa, s);		break;
			case 9:     ParseV(ref item.__No_Using__, s);		break;
			case 10:     ParseV(ref item.Buy_Cash_Table_Count, s);		break;
			}
		}
		m_mapStr.Add( item.Level, item);

		// This is overwritten on every row, so after loading it holds the Level of the last row
		// read.
		CDefine.maxLevel = item.Level;

	}

	public int GetFloorNextlevel( int _level )
	{
		// An unknown level makes GetData return null, so this dereference throws
		// NullReferenceException.
		int nCurFloorCount = GetData( _level ).Buy_Floor_Count;

		// Returns the Level of the first entry met in enumeration order whose floor count is
		// larger than the current one, or 0 when none is larger.
		foreach( KeyValuePair<int, _Data> ele in m_mapStr ) {
			if( ele.Value.Buy_Floor_Count > nCurFloorCount ) {
				return ele.Value.Level;
			}
		}

		return 0;
	}

	public _Data GetData(int _level)
	{
		if( !m_mapStr.ContainsKey( _level ) ) {
			Util.LogError( this.GetType().ToString() + " <-- Not Found Code :: " + _level );
			return null;
		}

		return m_mapStr[ _level ];
	}

	public int GetLevel_byExp( int _exp )
	{
		int result = CDefine.maxLevel;
		// MaxExp acts as the threshold for reaching a level. With MaxExp 0, 100 and 250 for levels
		// 1 to 3, exp 120 first falls short at level 3 and yields 2, while exp 300 passes them all
		// and keeps maxLevel.
		foreach( KeyValuePair<int,_Data> ele in m_mapStr ) {
			if( _exp < ele.Value.MaxExp ) {
				result = ele.Value.Level - 1;
				break;
			}
		}
		return result;
	}

	public int GetExp_forLevelUp( int _level )
	{
		// Clamps the level so that the lookup of _level + 1 stays in the table. At maxLevel 50,
		// level 50 becomes 49 and returns the MaxExp of level 50, while a level below the table
		// still throws KeyNotFoundException.
		if( _level > CDefine.maxLevel - 1 ) {
			_level = CDefine.maxLevel - 1;
		}

		return m_mapStr[ _level + 1 ].MaxExp;
	}

	public byte GetBuy_Mepa_Count( int _level )
	{
		// GetData returns null for an unknown level, so the next line would then throw.
		_Data mData = GetData( _level );
		return mData.Buy_Table_Count;
	}

	public byte GetBuy_Floor_Count( int _level )
	{
		return GetData( _level ).Buy_Floor_Count;
	}

	public int GetBuy_Floor_Next_Level( int _level )
	{
		return GetFloorNextlevel( _level );
	}
}
