/*
 * Loads quest rows into an ID-keyed map and also sorts each row into one of six public lists as it
 * is read. A row with a nonzero Type goes to m_RepeatQuestList, and a Type 0 row goes to a
 * per-character list chosen by Char_ID. A Type 0 row with any other Char_ID is reachable only
 * through GetData. Each list keeps its rows in the order they were loaded.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using System;

public class D_quest_attribute : csvLoadModule
{
	public class _Data : System.Object
	{
		public int      ID;
		public byte     Type;
		public int      Char_ID;
		public byte     Start_Lv;
		public byte     Misson_Type;
		public int      Misson_ID;
		public int      Misson_Value;
		public int      Reward_Exp;
		public int      Reward_Coin;
		public int      Reward_Gold;
		public byte     Reward_Upgrade;
		public byte     Reward_Recipe;
		public short    Pass_Check;
		public short    Pass_Value;
		public int      NextQuestID;
		public int      Step_Start_String_ID_01;
		public string   Step_Start_Img_01;
		public int      Step_Start_String_ID_02;
		public string   Step_Start_Img_02;
		public int      Step_Start_String_ID_03;
		public string   Step_Start_Img_03;
		public int      Step_Start_String_ID_04;
		public string   Step_Start_Img_04;
		public int      Step_Start_String_ID_05;
		public string   Step_Start_Img_05;
		public int      Step_Start_String_ID_06;
		public string   Step_Start_Img_06;
		public int      Step_Ing_String_ID;
		public string   Step_Ing_Img;
		public int      Step_End_String_ID;
		public string   Step_End_Img;
		public int      Step_Guide_Img_01;
		public int      Step_Ing_Target_ID;
		public byte     Guide_Type;
		public int      IsGoShop;
	}

	/// <summary>
	/// Holds every loaded quest keyed by ID, including quests that were placed in no list.
	/// </summary>
	private Dictionary<int, _Data>		m_mapStr = new Dictionary<int, _Data>();


	/// <summary>
	/// These lists are filled only by SetData, in load order, and nothing in this class clears
	/// them.
	/// </summary>
	public List<_Data>      m_RepeatQuestList = new List<_Data>();
	public List<_Data>      m_SageQuestList = new List<_Data>();
	public List<_Data>      m_ThymeQuestList = new List<_Data>();
	public List<_Data>      m_ChamoQuestList = new List<_Data>();
	public List<_Data>      m_DarjeQuestList = new List<_Data>();
	public List<_Data>      m_MateQuestList = new List<_Data>();

	public D_quest_attribute(string _filename, bool _needCollect_AllCode) : base(_filename, _needCollect_AllCode) 
	{
	}

	public D_quest_attribute(string _filename) : base(_filename, false) 
	{
	}

	/// <summary>
	/// Maps 35 columns by position. The image columns (16, 18 and so on up to 30) are stored as
	/// strings through Parsing, while every other column goes through ParseV into a numeric field.
	/// Any column beyond 34 is dequeued and dropped.
	/// </summary>
	override protected void SetData(ref Queue<string> _convertedString)
	{
		int			nCount = _convertedString.Count;
		_Data		item = new _Data();
		

		string	s;
		for (int col=0; col<nCount; ++col) {
			s = _convertedString.Dequeue();
			
			switch( col ) {
			case 0:     ParseV(ref item.ID, s);		break;
			case 1:     ParseV(ref item.Type, s);		break;
			case 2:     ParseV(ref item.Char_ID, s);		break;
			case 3:     ParseV(ref item.Start_Lv, s);		break;
			case 4:     ParseV(ref item.Misson_Type, s);		break;
			case 5:     ParseV(ref item.Misson_ID, s);		break;
			case 6:     ParseV(ref item.Misson_Value, s);		break;
			case 7:     ParseV(ref item.Reward_Exp, s);		break;
			case 8:     ParseV(ref item.Reward_Coin, s);		break;
			case 9:     ParseV(ref item.Reward_Gold, s);		break;
			case 10:     ParseV(ref item.Reward_Upgrade, s);		break;
			case 11:     ParseV(ref item.Reward_Recipe, s);		break;
			case 12:     ParseV(ref item.Pass_Check, s);		break;
			case 13:     ParseV(ref item.Pass_Value, s);		break;
			case 14:     ParseV(ref item.NextQuestID, s);		break;
			case 15:     ParseV(ref item.Step_Start_String_ID_01, s);		break;
			case 16:     item.Step_Start_Img_01 = Parsing( s);		break;
			case 17:     ParseV(ref item.Step_Start_String_ID_02, s);		break;
			case 18:     item.Step_Start_Img_02 = Parsing( s);		break;
			case 19:     ParseV(ref item.Step_Start_String_ID_03, s);		break;
			case 20:     item.Step_Start_Img_03 = Parsing( s);		break;
			case 21:     ParseV(ref item.Step_Start_String_ID_04, s);		break;
			case 22:     item.Step_Start_Img_04 = Parsing( s);		break;
			case 23:     ParseV(ref item.Step_Start_String_ID_05, s);		break;
			case 24:     item.Step_Start_Img_05 = Parsing( s);		break;
			case 25:     ParseV(ref item.Step_Start_String_ID_06, s);		break;
			case 26:     item.Step_Start_Img_06 = Parsing( s);		break;
			case 27:     ParseV(ref item.Step_Ing_String_ID, s);		break;
			case 28:     item.Step_Ing_Img = Parsing( s);		break;
			case 29:     ParseV(ref item.Step_End_String_ID, s);		break;
			case 30:     item.Step_End_Img = Parsing( s);		break;
			case 31:     ParseV(ref item.Step_Guide_Img_01, s);		break;
			case 32:     ParseV(ref item.Step_Ing_Target_ID, s);		break;
			case 33:     ParseV(ref item.Guide_Type, s);		break;
			case 34:     ParseV(ref item.IsGoShop, s);		break;
			}
		}

		// Classification runs before the duplicate check below, so a row with a repeated ID is
		// already in a list by the time the map Add fails.
		if( item.Type == 0 ) {
			// Only these five Char_ID values have a list, and any other Char_ID on a Type 0 row
			// skips every list.
			switch( item.Char_ID ) {
			case 20000005:     m_ThymeQuestList.Add( item );   break;
			case 20000006:     m_ChamoQuestList.Add( item );   break;
			case 20000008:     m_DarjeQuestList.Add( item );   break;
			case 20000004:     m_MateQuestList.Add( item );   break;
			case 20000009:     m_SageQuestList.Add( item );   break;
			}
			
		}
		else {
			m_RepeatQuestList.Add( item );
		}

		// Logs the repeated ID first, because the Dictionary.Add that follows then throws
		// ArgumentException for it.
		if( m_mapStr.ContainsKey ( item.ID ) ) {
			Util.LogError("[ quest_attribute.cs ] !!!! Already Added ID ---> " + item.ID );
		}
		m_mapStr.Add( item.ID, item);
	}

	public _Data GetData(int _ID)
	{
		// An unknown ID logs an error and returns null rather than throwing.
		if( !m_mapStr.ContainsKey( _ID ) ) {
			Util.LogError( this.GetType().ToString() + " <-- Not Found Code :: " + _ID );
			return null;
		}

		return m_mapStr[ _ID ];
	}
}
