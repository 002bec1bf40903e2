/*
 * Loads item text rows of ID, name and description separated by '#', and returns the name or the
 * description for an ID.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class D_string_item :csvLoadModule
{
	public class _Data
	{	
		public int 		ID ;
		public string 	Name ;
		public string   Desc ;
	}

	//=========================================================
	private Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data> () ;
	//=========================================================


	public D_string_item(string _filename, bool _needCollect_AllCode):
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

				// Name is kept as read, so any '|' in it stays. Only Desc goes through Parsing,
				// which turns each '|' into a newline.
				case 1: data.Name = value; break;
				
				case 2: data.Desc = Parsing( value ); break;
			}
		}
		
		m_mapStr.Add(data.ID  , data);
	}
	
	public _Data GetData(int _ID){
		if( !m_mapStr.ContainsKey( _ID )){ Util.LogError(this.m_FileName + " <-- Not Found Code :: " + _ID);  return null;  }
		return m_mapStr[_ID];
	}
	
	/// <summary>
	/// Requires an ID present in the table, since GetData's result is used here without a null
	/// check.
	/// </summary>
	public string GetName ( int _ID ){
		return GetData(_ID).Name ;
	}

	public string GetDesc ( int _ID ){
		return GetData(_ID).Desc ;
	}
}
