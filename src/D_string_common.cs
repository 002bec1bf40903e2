/*
 * Loads an ID-to-text table whose columns are separated by '#', and returns the text for an ID
 * through GetName.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class D_string_common :csvLoadModule
{
	public class _Data
	{
		public int 		ID ;		
		public string 	Name ;
	}
	
	//=========================================================
	public Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data> () ;
	//=========================================================

	public D_string_common(string _filename, bool _needCollect_AllCode):
	base(_filename, _needCollect_AllCode)
	{
	}
	
	public D_string_common (string _filename)
	:base(_filename, false)
	{
	}
	/// <summary>
	/// '#' replaces the default ',' as separator so names can contain commas. A '#' inside a name
	/// cuts it there, and the rest lands in an ignored third column.
	/// </summary>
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
			case 1: data.Name = Parsing( value ); break;
			}
		}
		
		m_mapStr.Add(data.ID  , data);
	}
	
	
	private _Data GetData(int _ID){
		if( !m_mapStr.ContainsKey( _ID )){ Util.LogError(this.m_FileName + " <-- Not Found Code :: " + _ID);  return null;  }
		return m_mapStr[_ID];
	}
	
	/// <summary>
	/// On a miss GetData has already logged, so the error is logged twice before null is returned.
	/// </summary>
	public string GetName ( int _ID )
	{
		_Data Data = GetData(_ID);
		if( Data == null ){ Util.LogError(this.m_FileName + " <-- Not Found Code :: " + _ID); return null; }
		
		return Data.Name ;
	}
}
