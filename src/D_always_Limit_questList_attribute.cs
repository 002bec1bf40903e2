/*
 * Builds an ID-keyed table of quest-list rows from CSV data. The csvLoadModule base passes each
 * row to SetData as a queue of column strings. SetData turns the row into one _Data and stores it.
 * GetData and GetDataIndex then read only rows already stored.
 */
using UnityEngine;
using System.Collections.Generic;

public class D_always_Limit_questList_attribute : csvLoadModule
{
	public class _Data
	{
		public int	m_ID;
		public int 	m_Type;
		public int 	m_Start_Lv;
		public int 	m_Point;
		public int 	m_Misson_Type;
		public int	m_Misson_ID;	
		public int	m_Misson_Value;	
		public byte m_Reward_Type_1;
		public int 	m_Reward_Value_1;
		public byte m_Reward_Type_2;
		public int 	m_Reward_Value_2;
		public byte m_Pass_Check;
		public int 	m_Pass_Value;
		public string m_Step_Img;	
		public int 	m_Condition_Stirng_ID;
		public string m_Step_End_Img;
		public int 	m_Step_End_String_ID;	
	};
	
	
	//		int구조체
	public Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>();
	
	public D_always_Limit_questList_attribute(string _filename) : base(_filename, false){}
	
	/// <summary>
	/// Drains the whole queue and sends column i to the field named in case i. Columns after 16 are
	/// dequeued and dropped, and a short row leaves the remaining fields at 0 or null.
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
				case 1:	ParseV(ref _data.m_Type, str);
					break;
				case 2:	ParseV(ref _data.m_Start_Lv, str);
					break;
				case 3:	ParseV(ref _data.m_Point, str);
					break;
				case 4:	ParseV(ref _data.m_Misson_Type, str);
					break;
				case 5:	ParseV(ref _data.m_Misson_ID, str);
					break;
				case 6:	ParseV(ref _data.m_Misson_Value, str);
					break;
				case 7:	ParseV(ref _data.m_Reward_Type_1, str);
					break;
				case 8:	ParseV(ref _data.m_Reward_Value_1, str);
					break;
				case 9:	ParseV(ref _data.m_Reward_Type_2, str);
					break;
				case 10:	ParseV(ref _data.m_Reward_Value_2, str);
					break;
				case 11:	ParseV(ref _data.m_Pass_Check, str);
					break;
				case 12:	ParseV(ref _data.m_Pass_Value, str);
					break;
				case 13:	_data.m_Step_Img = Parsing(str);
					break;
				case 14:	ParseV(ref _data.m_Condition_Stirng_ID, str);
					break;
				case 15:	_data.m_Step_End_Img = Parsing(str);
					break;
				case 16:	ParseV(ref _data.m_Step_End_String_ID, str);
					break;
			}			    
		}
		// Dictionary.Add throws on a repeated m_ID, so every ID must be unique across rows.
		m_mapStr.Add(_data.m_ID, _data);
	}
	
	/// <summary>
	/// A missing ID is logged with the type name and gives null rather than an exception, so
	/// callers must check for null.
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
	/// Index is a position in the dictionary's enumeration order, not an ID. Index 0 gives the
	/// first entry walked, and a negative or too-large Index gives null.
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
