/*
 * Loads quest description text, one ID and one '#'-separated description per row, and returns
 * records by ID.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class D_string_quest :csvLoadModule
{
	public class _Data
	{
		public int 		ID ;
		public string 	Desc ;
	}
	
	//=========================================================
	private Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>() ;
	//=========================================================

	public D_string_quest(string _filename, bool _needCollect_AllCode):
		base(_filename, _needCollect_AllCode)
	{
	}
	
	protected override char GetReserveCharacter()
	{
		return '#';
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
			case 0: data.ID = int.Parse( value ); break;
			// Parsing turns each '|' into a newline, so 'Go|Now' is stored as two lines.
			case 1: data.Desc = Parsing( value ); break;
			}
		}
		
		// A repeated ID is logged here with its value; the Add below then throws ArgumentException
		// for the same key.
		if(m_mapStr.ContainsKey(data.ID)){
			Util.LogError("[ string_quest.cs ]!!!! Already Added ID ---> " + data.ID);
		}

		m_mapStr.Add(data.ID  , data);
	}
	
	public _Data GetData(int _ID){
		if( !m_mapStr.ContainsKey( _ID )){ Util.LogError(this.m_FileName + " <-- Not Found Code :: " + _ID);  return null;  }
		return m_mapStr[_ID];
	}
}
