/*
 * A Unity component that, on Start, initializes Global, stores the language code picked in the
 * editor, and then initializes csvLoader.
 */
using UnityEngine;

public class csvOption : MonoBehaviour 
{	
	public bool				m_IsLog;
	public eLoginServerType	m_Type;
	public MarketInfo.eType	m_MarketType	= MarketInfo.eType.Google;
	public eLanguage		m_Language_OnEditor;



	public enum eLanguage
	{
		Korea = 0,
		English,
		Japanese,
		Spain,
		German,
		Portugal,
		Traditional_Chinese,
		Simplified_Chinese,
		Malaysia,
		Indonesia,
		Vietnam,
		/// <summary>
		/// _Max has the value 11 and has no case in Get_Language_String_OnEditor, so it falls back
		/// to "en".
		/// </summary>
		_Max,
	};



	public string Get_Language_String_OnEditor()
	{
		// Any value without a case keeps this default. For example, _Max or an out-of-range cast
		// both return "en".
		string steReturn = "en";
		switch( this.m_Language_OnEditor )
		{
		case eLanguage.English:				steReturn = "en";			break;
		case eLanguage.Japanese:			steReturn = "ja";			break;		
		case eLanguage.Spain:				steReturn = "es";			break;		
		case eLanguage.German:				steReturn = "de";			break;		
		case eLanguage.Portugal:			steReturn = "pt";			break;		
		case eLanguage.Korea:				steReturn = "ko";			break;		
		case eLanguage.Simplified_Chinese:	steReturn = "zh-hans";		break;		
		case eLanguage.Traditional_Chinese:	steReturn = "zh-hant";		break;		
		case eLanguage.Malaysia:			steReturn = "ms";			break;		
		case eLanguage.Indonesia:			steReturn = "id";			break;		
		case eLanguage.Vietnam:				steReturn = "vi";			break;		
		}
		
		return steReturn;
	}

	void Start() 
	{
		Global.Initialize();
		// This runs after Global.Initialize and before csvLoader.Initialize, keeping that order.
		Global.m_Language	= Get_Language_String_OnEditor();
		csvLoader.Initialize();
	}
}
