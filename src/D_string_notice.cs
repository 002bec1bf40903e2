/*
 * Loads notice text rows keyed by their type value, each holding a title, a sender and three
 * message variants. Columns are separated by '#', and any '|' in the text becomes a newline.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class D_string_notice :csvLoadModule
{
	public class _Data
	{
		public byte		Type ;
		public string   Title  ;
		public string   Sender  ;	
		public string   Off_Message ;
		public string	InGame_Message_Me ;
		public string	InGame_Message_Other ;
	}
	
	//=========================================================
	private Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>() ;
	//=========================================================
	
	public D_string_notice(string _filename)
		: base (_filename, false)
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
			case 0: {   ParseV ( ref data.Type , value );   break; }
			case 1: { data.Title = Parsing( value );   break; }
			case 2: { data.Sender = Parsing( value );   break; }
			case 3: { data.Off_Message = Parsing( value ); break; }
			case 4: { data.InGame_Message_Me = Parsing( value ); break; }
			case 5: { data.InGame_Message_Other = Parsing( value ); break; }
			}
		}
		
		// Type is the key, so each type value can appear in only one row; a repeat makes Add throw
		// ArgumentException. Byte keys limit lookups to 0 to 255.
		m_mapStr.Add(data.Type , data);
	}
	
	/// <summary>
	/// Unlike the other tables' lookups, a missing key returns null without logging.
	/// </summary>
	public _Data GetData(int _ID){

		if( !m_mapStr.ContainsKey( _ID )){
			return null ;
		}
		
		return m_mapStr[_ID];
	}
}
