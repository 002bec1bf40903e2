/*
 * Loads tutorial rows and sorts each one into one of two lists by its type column, keeping file
 * order within each list. Lookups take a position in the chosen list, not the row's Tutorial_ID.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class D_tutorial_attribute:csvLoadModule
{
	public class _Data
	{
		public byte 	Tutorial_Type 	;
		public byte		Tutorial_ID 	;
		public byte 	Must_Type		;
		public int[]	String_ID 		;
		public byte 	Place_Type		;
	}
	
	//=========================================================
	private List<_Data> 	m_List_Normal		= new List<_Data>();
	private List<_Data> 	m_List_Social	= new List<_Data>();
	//=========================================================
	
	public static int 	m_StringMax = 3 ;
	
	public D_tutorial_attribute (string _filename):
	base(_filename, false)
	{
	}
	
	protected override void SetData(ref Queue<string> _convertedString)
	{
		int count = _convertedString.Count ;
		
		_Data data = new _Data();
		// The array length comes from m_StringMax. Columns 3 to 5 write indices 0 to 2, so that
		// value must stay at least 3, and any larger value leaves the extra slots at 0.
		data.String_ID = new int[m_StringMax] ;
		
		int				i;
		string			value;
		
		for( i = 0; i<count; i++ )
		{
			value = _convertedString.Dequeue();
			switch(i)
			{
				case 0: ParseV ( ref data.Tutorial_Type, value ); break;
				case 1: ParseV ( ref data.Tutorial_ID, value ); break;
				case 2: ParseV ( ref data.Must_Type	, value ); break;
				case 3: ParseV ( ref data.String_ID[0], value ); break;
				case 4: ParseV ( ref data.String_ID[1], value ); break;
				case 5: ParseV ( ref data.String_ID[2], value ); break;
				case 6: ParseV ( ref data.Place_Type, value ); break;
			}
		}
		
		// Type 0 rows go to the normal list; every other value goes to the social list.
		if(data.Tutorial_Type == 0)
		{
			m_List_Normal.Add(data  );
		}
		else
		{
			m_List_Social.Add(data  );
		}
	}
	
	/// <summary>
	/// _ID is a zero-based position in the normal list and must be non-negative, because only the
	/// upper bound is checked before indexing.
	/// </summary>
	public _Data Get_Normal_Data(int _ID){
		
		
		if(_ID >= m_List_Normal.Count)
		{ 
			Util.LogError(this.GetType().ToString() + " <-- Not Found Code :: " + _ID);  
			return null;  
		}
		
		_Data getData = m_List_Normal[_ID] ;
		return  m_List_Normal[_ID];
	}

	public _Data Get_Social_Data(int _ID){
		
		
		if(_ID >= m_List_Social.Count)
		{ 
			Util.LogError(this.GetType().ToString() + " <-- Not Found Code :: " + _ID);  
			return null;  
		}
		
		_Data getData = m_List_Social[_ID] ;
		return  m_List_Social[_ID];
	}
}
