using UnityEngine;

public class GameInfo : MonoBehaviour
{
	//======public member=======

	public eLoginServerType m_Type;				//로그인타입	
	/// <summary>
	/// Inspector default; Ip_byType overwrites it for QA, inside and Live, and any other type
	/// returns whatever this field holds.
	/// </summary>
	public string m_IP			= "203.0.113.6";  //Ip
	public int m_Port			= 12101;			//port
	public bool TryOnline		= true;			// true면 온라인에서 실행 false 오프라인에서 실행

	public bool __TestLogin		= false;	//아이디 패스워드 벗고 로그인 처리 0 에디터일경우 되지 않는다.
	public int __TestLogin_UKey = 1;

	public bool __Test_Miremex		= false;//Json 처리 테스트
	public bool __Test_Midavik		= false;//Json 처리 테스트

	public bool short_HarvestTime	= false; //수확시간 단축 ( 온라인 )
	public bool MakeTable			= false; // 테이블 만들때 사용 

	public eLanguage m_Language_OnEditor; // 에디터일땐 로컬을 읽기 힘들다. GSP 사용법도 몰라서 이넘을 통해.. 바뀜.

	//=========Log============

	public byte ______Log______        = 0;	// Log end

	public bool _Log_Packet			    = false;
	public bool _Log_InputProcess		= false;
	public bool _Log_Quest			    = false;
	public bool _Log_AbSize			    = false;
	public bool _Log_BuildingMgr	    = false;
	public bool _Log_TileMgr		    = false;
	public bool _Log_EGMgr			    = false;
	public bool _Log_BuildingType	    = false;

    /// <summary>
    /// string Language 
    /// </summary>
    public string Get_Language_String_OnEditor()
    {
        // Any language with no case here falls back to "en"; unlike LoginInfo's copy, this one has
        // no Thailand case.
        string Out = "en";
        switch (m_Language_OnEditor)
        {
            case eLanguage.English:
                Out = "en";
                break;
            case eLanguage.Japanese:
                Out = "ja";
                break;
            case eLanguage.Spain:
                Out = "es";
                break;
            case eLanguage.German:
                Out = "de";
                break;
            case eLanguage.Portugal:
                Out = "pt";
                break;
            case eLanguage.Korea:
                Out = "ko";     // Global_TextTable.cs 에서 사용한다. 자동 된다..
                break;
            case eLanguage.Simplified_Chinese:
                // The Chinese codes are lowercase script tags, not country codes, to match the
                // text table keys.
                Out = "zh-hans";   // Global_TextTable.cs 에서 이렇게 사용한다.
                break;
            case eLanguage.Traditional_Chinese:
                Out = "zh-hant";       // Global_TextTable.cs 에서 이렇게 사용한다.
                break;
            case eLanguage.Malaysia:
                Out = "ms";      // Global_TextTable.cs 에서 이렇게 사용한다.
                break;
            case eLanguage.Indonesia:
                Out = "id";     // Global_TextTable.cs 에서 이렇게 사용한다.
                break;
            case eLanguage.Vietnam:
                Out = "vi";      // Global_TextTable.cs 에서 이렇게 사용한다.
                break;
            default:

                break;
        }
        return Out;
    }

    public string Ip_byType()
    {
        // The chosen address is written back into m_IP, so later reads of the field see the
        // type-based value.
        switch( m_Type)
        {
            case eLoginServerType.QA:
                m_IP = "203.0.113.51";
			break;
            case eLoginServerType.MibeRa_InSide:
                m_IP = "203.0.113.12";
			    break;
            case eLoginServerType.Live:
                m_IP = "203.0.113.83";
                break;
        }
        return m_IP;
    }

    public int Port_byType()
    {
        // Same rule as Ip_byType: a type with no case keeps the inspector port.
        switch( m_Type)
        {
            case eLoginServerType.QA:
                m_Port = 11104;
			    break;
            case eLoginServerType.MibeRa_InSide:
                m_Port = 12104;
			    break;
            case eLoginServerType.Live:
                m_Port = 22202;
                break;
        }
        return m_Port;
    }
   
}
