/*
 * Builds an ID-keyed table of timed quest rows from CSV data. The csvLoadModule base passes one
 * row at a time to SetData as a queue of column strings. Each row becomes one _Data in m_mapStr,
 * and GetData and GetDataIndex read the stored rows.
 */
using UnityEngine;
using System.Collections.Generic;

public class D_always_Limit_quest_attribute : csvLoadModule
{
	/// <summary>
	/// Holds one row, with fields in column order 0 to 27. Six start-step pairs of string ID and
	/// image come first, then one in-progress pair, one end pair and the level range.
	/// </summary>
	public class _Data
	{
		public int 		m_ID;
		public int 		m_Char_ID;
		public long 	m_Time;
		public int 		m_PointA;
		public int 		m_PointB;
		public int 		m_PointC;
		public byte		m_Reward_Type_1;
		public int 		m_Reward_Value_1;
		public byte		m_Reward_Type_2;
		public int 		m_Reward_Value_2;
		public int 		m_Step_Start_String_ID_01;
		public string 	m_Step_Start_Img_01;	
		public int 		m_Step_Start_String_ID_02;
		public string 	m_Step_Start_Img_02;	
		public int 		m_Step_Start_String_ID_03;
		public string 	m_Step_Start_Img_03;	
		public int 		m_Step_Start_String_ID_04;
		public string 	m_Step_Start_Img_04;	
		public int 		m_Step_Start_String_ID_05;
		public string 	m_Step_Start_Img_05;	
		public int 		m_Step_Start_String_ID_06;
		public string 	m_Step_Start_Img_06;	
		public int 		m_Step_Ing_String_ID;
		public string 	m_Step_Ing_Img;	
		public int 		m_Step_End_String_ID;
		
		public string 	m_Step_End_Img;	
		
		public byte 	m_StartLevel;
		public byte 	m_EndLevel;
	};
	
	/// <summary>
	/// Keyed by m_ID and filled only through SetData.
	/// </summary>
	public Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>();
	public D_always_Limit_quest_attribute(string _filename) : base(_filename, false){}
	
	/// <summary>
	/// Reads exactly as many strings as the queue holds and matches them by position. A shifted
	/// column therefore moves every later value into the wrong field. Columns past 27 are
	/// discarded, and missing ones leave defaults of 0 or null.
	/// </summary>
	protected override void SetData(ref Queue<string> _convertedString)
	{
		int a_Iter = _convertedString.Count;
		
		_Data _data = new _Data();
		
		for (int i = 0; i < a_Iter; ++i) {    
			/// _ID			    
			string str = _convertedString.Dequeue();
			
			switch (i) {
				case 0:	ParseV(ref _data.m_ID, str);
					break;
				case 1:	ParseV(ref _data.m_Char_ID, str);
					break;
				// Column 2 fills a long and columns 26 and 27 fill bytes, so ParseV is resolved
				// for each field's own type.
				case 2:	ParseV(ref _data.m_Time, str);
					break;
				case 3:	ParseV(ref _data.m_PointA, str);
					break;
				case 4:	ParseV(ref _data.m_PointB, str);
					break;
				case 5:	ParseV(ref _data.m_PointC, str);
					break;
				case 6:	ParseV(ref _data.m_Reward_Type_1, str);
					break;
				case 7:	ParseV(ref _data.m_Reward_Value_1, str);
					break;
				case 8:	ParseV(ref _data.m_Reward_Type_2, str);
					break;
				case 9:	ParseV(ref _data.m_Reward_Value_2, str);
					break;
				case 10:	ParseV(ref _data.m_Step_Start_String_ID_01, str);
					break;
				case 11:	_data.m_Step_Start_Img_01 = Parsing(str);
					break;
				case 12:	ParseV(ref _data.m_Step_Start_String_ID_02, str);
					break;
				case 13:	_data.m_Step_Start_Img_02 = Parsing(str);
					break;
				case 14:	ParseV(ref _data.m_Step_Start_String_ID_03, str);
					break;
				case 15:	_data.m_Step_Start_Img_03 = Parsing(str);
					break;
				case 16:	ParseV(ref _data.m_Step_Start_String_ID_04, str);
					break;
				case 17:	_data.m_Step_Start_Img_04 = Parsing(str);
					break;
				case 18:	ParseV(ref _data.m_Step_Start_String_ID_05, str);
					break;
				case 19:	_data.m_Step_Start_Img_05 = Parsing(str);
					break;
				case 20:	ParseV(ref _data.m_Step_Start_String_ID_06, str);
					break;
				case 21:	_data.m_Step_Start_Img_06 = Parsing(str);
					break;
				case 22:	ParseV(ref _data.m_Step_Ing_String_ID, str);
					break;
				case 23:	_data.m_Step_Ing_Img = Parsing(str);
					break;
				case 24:	ParseV(ref _data.m_Step_End_String_ID, str);
					break;
				case 25:	_data.m_Step_End_Img = Parsing(str);
					break;
				case 26:	ParseV(ref _data.m_StartLevel, str);
					break;
				case 27:	ParseV(ref _data.m_EndLevel, str);
					break;
			}			    
		}
		// Add throws when m_ID is already stored, so IDs must be unique.
		m_mapStr.Add(_data.m_ID, _data);
	}
	
	/// <summary>
	/// Logs the type name and the missing ID and returns null, so callers must check for null.
	/// </summary>
	public _Data GetData(int _ID)
	{
		if(false == m_mapStr.ContainsKey(_ID))
		{
			string _str = this.GetType().ToString() + " <-- Not Found Code :: " + _ID;
			Util.LogError(_str);
			
			return null;
		}
		
		return m_mapStr[_ID];
	}
	
	/// <summary>
	/// Returns the entry at position Index in enumeration order, or null when Index is negative or
	/// not less than the entry count. Each call walks the map from the start.
	/// </summary>
	public _Data GetDataIndex(int Index)
	{
		int icnt = 0;
		foreach (KeyValuePair<int, _Data> _find in m_mapStr)
		{
			if (icnt == Index)
				return _find.Value;
			++icnt;
		}
		return null;
	}
}
