/*
 * Reads a text asset from the Attribute resource folder during construction and splits each line
 * on a separator that a subclass may override. Each line's fields are handed, in column order, to
 * the subclass's SetData. Parsing and the ParseV overloads are helpers that SetData uses to turn
 * single fields into text or numbers.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

public class csvLoadModule:abstractSetData
{	
	private string m_BasicPath = "Attribute/" ;
	protected string m_FileName = string.Empty;
	
	public csvLoadModule(string _path, string _fileName)
	{
		LoadResource(_path, _fileName);
	}
	/// <summary>
	/// The constructor calls the derived table's overrides of GetReserveCharacter and SetData. C#
	/// runs derived field initializers before the base constructor, so a subclass's dictionary or
	/// lists already exist when rows arrive.
	/// </summary>
	public csvLoadModule(string _fileName, bool _needCollect_AllCode=false)
	{
		LoadResource(m_BasicPath, _fileName);
	}
	
	protected virtual char GetReserveCharacter()
	{
		return ',';
	}
	
	protected override void SetData(ref Queue<string> _convertedString)
	{ 
	}
	
	private void LoadResource(string _Path, string _fileName)
	{
		TextAsset textAsset = ObjLoader.LoadResource(m_BasicPath + _fileName) as TextAsset;
		
		m_FileName = _fileName;
		
		if (textAsset == null){
			Util.LogError("csvLoadModule File Load Error = [" + m_BasicPath + _fileName + "]");
			return;
		}
		
		StringReader myStringReader = new StringReader(textAsset.text);
		string line = myStringReader.ReadLine();
		
		Queue<string> queue = new Queue<string>() ;
		
		bool isDebug = false ;
		if(Application.isEditor)
		{
			GameObject obj = GameObject.Find("csvOption") ;
			if(obj) //널 검사 꼭 해주세요.
			{
				csvOption option = obj.GetComponent<csvOption>() ;
				isDebug = option.m_IsLog ;
			}
		}
		
		if(isDebug==true && Util.IsLoging == true)
		{
			Util.Log(" ------------------------------------------- [ "+_fileName+" ] ------------------------------------------- ");
		}
		
		while (line != null){
			
			if(isDebug==true && Util.IsLoging == true)
			{
				Util.Log("[ O ] ="+line);
			}
			
			queue.Clear();
			
			int 			pos = 0;
			int 			headerIndex = 0;
			
            // Example with ',': '5,abc,7' yields the fields '5', 'abc' and '7'. A trailing
            // separator adds one empty last field.
            try {
				line = line.Trim() ;
				
				bool isRestData = true ;
				while( isRestData ) {
                    int index = line.IndexOf(GetReserveCharacter());
					if(index < 0){
						index = line.Length ;
						isRestData = false ;
					}
					
					string convertedString = line.Substring(0, index);
					
					// The first field must parse as an int. If it does not, the throw comes before
					// anything is queued, and SetData still runs below with an empty queue.
					if( headerIndex == 0 ) {
						pos = int.Parse(convertedString);
					}
					queue.Enqueue( convertedString );
					
					if( index != line.Length )
						line = line.Remove(0, index + 1);
					
					headerIndex ++;
				}
			}catch(Exception ae){
				Util.LogError(ae.Message + ", headerIndex : " + headerIndex);
			}
			
			// Called for every line, the first line included, and even after a caught exception,
			// with whatever fields were queued before the throw.
			SetData( ref queue );
			
			line = myStringReader.ReadLine();
		}
	}
	
	/// <summary>
	/// Replaces each '|' with a newline: 'a|b|c' becomes 'a', newline, 'b', newline, 'c'.
	/// </summary>
	protected string Parsing(string str) {
		string temp = string.Empty;
		
		bool restStr = true ;
        while(restStr) {
			int index = str.IndexOf('|');
			if(index < 0){
				index = str.Length ;
				restStr = false ;
				temp += str.Substring(0, index);
				break ;
			}
			
	        temp += str.Substring(0, index);
			temp += "\n";
			if( index != str.Length )
				str = str.Remove(0, index + 1);
		}
		return temp;
    }
	
	protected void ParseV(ref byte _value, string _str){
		_value = byte.Parse( _str ) ;
	}
	
	protected void ParseV(ref short _value, string _str){
		_value = short.Parse( _str ) ;
	}
	
	protected void ParseV(ref ushort _value, string _str){
		_value = ushort.Parse( _str ) ;
	}
	
	protected void ParseV(ref int _value, string _str){
		_value = int.Parse( _str ) ;
	}
	
	protected void ParseV(ref uint _value, string _str){
		_value = uint.Parse( _str ) ;
	}
	
	protected void ParseV(ref long _value, string _str){
		_value = long.Parse( _str ) ;
	}
	
	protected void ParseV(ref float _value, string _str){
		_value = float.Parse( _str ) ;
	}
	
	protected void ParseV(ref string _value, string _str){
		_value = _str ;
	}
	
}
