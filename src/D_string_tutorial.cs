/*
 * Loads tutorial text as pairs of an ID and a '#'-separated string, and returns the string for an
 * ID.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class D_string_tutorial :csvLoadModule
{
	public class _Data
	{
		public int 		ID ;
		public string 	Name  ;
	}

	//=========================================================
	private Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>() ;
	//=========================================================

	public D_string_tutorial(string _filename)
	:base(_filename, false)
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
			case 1: data.Name = Parsing( value ); break;
			}
		}
		
		m_mapStr.Add(data.ID  , data);
	}
	
	public _Data GetData(int _ID){
		if( !m_mapStr.ContainsKey( _ID )){ Util.LogError(this.m_FileName + " <-- Not Found Code :: " + _ID);  return null;  }
		return m_mapStr[_ID];
	}
	
	/// <summary>
	/// ID 0 returns an empty string without a lookup or a log. Any other missing ID is logged
	/// twice, once in GetData and once here, and yields null.
	/// </summary>
	public string GetName ( int _ID ){
		if(_ID == 0)
		{
			return string.Empty;
		}
		_Data data = GetData(_ID);
		if( data == null ){ Util.LogError(this.m_FileName + " <-- Not Found Code :: " + _ID);  return null; }
		return data.Name ;
	}
}
