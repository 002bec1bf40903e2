/*
 * Loads the social quest list table, one record per line keyed by its first column, through the
 * same per-line SetData flow that csvLoadModule drives. Records are read by ID with GetData, which
 * logs and returns null on a miss, or by position with GetDataIndex.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class D_social_quest_list_attribute:csvLoadModule
{
	public class _Data
	{
		public int	m_ID ;
		
		public int	m_Type ;

		public int m_Start_Lv ;
		public int m_Point ;


		public int m_Misson_Type ;
		public int m_Misson_ID ;
		public int m_Misson_Value ;


		
		public byte	m_Reward_Type_1 ;
		public int m_Reward_Value_1 ;
		
		public byte	m_Reward_Type_2 ;
		public int m_Reward_Value_2 ;


		public byte	m_Pass_Check ;
		public int m_Pass_Value ;

		public string m_Step_Img;

		public int m_Condition_Stirng_ID;
		public int m_Step_End_String_ID;

	}
	
	
	//=========================================================
	public Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data> () ;
	//=========================================================
	
	
	public D_social_quest_list_attribute (string _filename)
		: base(_filename, false)
	{
	}
	
	protected override void SetData(ref Queue<string> _convertedString)
	{
		int count = _convertedString.Count ;
		
		_Data data = new _Data();
		
		int				i;
		string			value;
		
		for( i = 0; i<count; i++ )
		{
			value = _convertedString.Dequeue();
			switch(i)
			{
				case 0: { ParseV ( ref data.m_ID    , value ); break;}
								
				case 1: {  ParseV ( ref data.m_Type    , value ); break;}
				
				case 2: {  ParseV ( ref data.m_Start_Lv    , value ); break;}
				case 3: {  ParseV ( ref data.m_Point    , value ); break;}

					
				case 4: {  ParseV ( ref data.m_Misson_Type , value ); break; }
				case 5: {  ParseV ( ref data.m_Misson_ID , value ); break; }
				case 6: {  ParseV ( ref data.m_Misson_Value , value ); break; }

					
				// byte.Parse throws OverflowException for a value above 255, and SetData is called
				// outside the loader's try block, so such a value escapes the constructor.
				case 7: {  ParseV ( ref data.m_Reward_Type_1 , value ); break;}
				case 8: {  ParseV ( ref data.m_Reward_Value_1 , value ); break;}
					
				case 9: {  ParseV ( ref data.m_Reward_Type_2 , value ); break;}
				case 10: {  ParseV ( ref data.m_Reward_Value_2 , value ); break; }
				
				case 11: {  ParseV ( ref data.m_Pass_Check , value ); break; }
				case 12: {  ParseV ( ref data.m_Pass_Value , value ); break; }


				// Only this column goes through Parsing, which turns each '|' into a newline.
				// Because ',' separates this table's columns, the image value itself cannot
				// contain a comma.
				case 13: {  data.m_Step_Img = Parsing( value ); break; }
					
				case 14: {  ParseV ( ref data.m_Condition_Stirng_ID , value ); break; }
				case 15: {  ParseV ( ref data.m_Step_End_String_ID , value ); break; }
			}
		}
		
		m_mapStr.Add(data.m_ID  , data);
	}
	
	
	public _Data GetData(int _ID){
		if( !m_mapStr.ContainsKey( _ID )){ Util.LogError(this.GetType().ToString() + " <-- Not Found Code :: " + _ID);  return null;  }
		return m_mapStr[_ID];
	}
	/// <summary>
	/// Linear walk over the pairs: Index 0 returns the first pair enumerated, and any Index outside
	/// 0 to count minus 1 returns null.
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
