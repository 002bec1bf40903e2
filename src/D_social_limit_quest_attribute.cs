/*
 * Loads the social limit quest table into a dictionary of records keyed by each row's first
 * column. The base constructor reads the file and calls SetData once per line, with that line's
 * fields queued in column order, and SetData parses them by position into a new record. Callers
 * read records by ID through GetData, or by position through GetDataIndex.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class D_social_limit_quest_attribute:csvLoadModule
{
	public class _Data
	{
		public int	m_ID ;

		public long	m_Time ;

		public int m_Start_Point ;
		public int m_End_Point ;


		public byte	m_Reward_Type_1 ;
		public int m_Reward_Value_1 ;

		
		public byte	m_Reward_Type_2 ;
		public int m_Reward_Value_2 ;

		
		public byte	m_Friend_Reward_Type ;
		public int m_Friend_Reward_Value ;

		public int m_Step_Start_String_ID_01;
		public int m_Step_Start_String_ID_02;
		public int m_Step_Start_String_ID_03;
		public int m_Step_Start_String_ID_04;
		public int m_Step_Start_String_ID_05;
		public int m_Step_Start_String_ID_06;

		public int m_Step_Ing_String_ID;
		public int m_Step_End_String_ID;
	}
	
	
	//=========================================================
	public Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data> () ;
	//=========================================================

	
	public D_social_limit_quest_attribute (string _filename):
	base(_filename, false)
	{
	}
	
	/// <summary>
	/// Fields are assigned by column position, so columns past 17 are dequeued and dropped, and a
	/// short row leaves its later fields at 0. A repeated ID makes Dictionary.Add throw
	/// ArgumentException.
	/// </summary>
	protected override void SetData(ref Queue<string> _convertedString)
	{
		// Count is read once before the loop because every Dequeue shrinks the queue; testing
		// Count in the loop header would stop after about half the fields.
		int count = _convertedString.Count ;
		
		_Data data = new _Data();

		int				i;
		string			value;

		for( i = 0; i<count; i++ )
		{
			value = _convertedString.Dequeue();
			switch(i)
			{
				case 0: { ParseV ( ref data.m_ID    , value ); break; }
								
				case 1: {  ParseV ( ref data.m_Time    , value ); break; }
				
				case 2: {  ParseV ( ref data.m_Start_Point    , value ); break; }
				case 3: {  ParseV ( ref data.m_End_Point    , value ); break; }

					
				case 4: {  ParseV ( ref data.m_Reward_Type_1 , value ); break; }
				case 5: {  ParseV ( ref data.m_Reward_Value_1 , value ); break; }
					
				case 6: {  ParseV ( ref data.m_Reward_Type_2 , value ); break; }
				case 7: {  ParseV ( ref data.m_Reward_Value_2 , value ); break; }
				
				case 8: {  ParseV ( ref data.m_Friend_Reward_Type , value ); break; }
				case 9: {  ParseV ( ref data.m_Friend_Reward_Value , value ); break; }
					
				case 10: {  ParseV ( ref data.m_Step_Start_String_ID_01 , value ); break; }
				case 11: {  ParseV ( ref data.m_Step_Start_String_ID_02 , value ); break; }
				case 12: {  ParseV ( ref data.m_Step_Start_String_ID_03 , value ); break; }
				case 13: {  ParseV ( ref data.m_Step_Start_String_ID_04 , value ); break; }
				case 14: {  ParseV ( ref data.m_Step_Start_String_ID_05 , value ); break; }
				case 15: {  ParseV ( ref data.m_Step_Start_String_ID_06 , value ); break; }
				
				case 16: {  ParseV ( ref data.m_Step_Ing_String_ID , value ); break; }
				case 17: {  ParseV ( ref data.m_Step_End_String_ID , value ); break; }

			}
		}
		
		m_mapStr.Add(data.m_ID  , data);
	}
	
	
	public _Data GetData(int _ID){
		if( !m_mapStr.ContainsKey( _ID )){ Util.LogError(this.GetType().ToString() + " <-- Not Found Code :: " + _ID);  return null;  }
		return m_mapStr[_ID];
	}
	/// <summary>
	/// Walks the pairs and returns the Index-th one in dictionary enumeration order, which
	/// Dictionary does not promise to match file order. A negative Index, or one at or past the
	/// record count, returns null.
	/// </summary>
	public _Data GetDataIndex(int Index){
		int count = 0 ;
		foreach( KeyValuePair<int, _Data> pair in m_mapStr )
		{
			if( count == Index )
			{
				return pair.Value ;
			}
			count ++ ;
		}
		return null ;
	}
	
}
