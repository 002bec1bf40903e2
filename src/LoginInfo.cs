/*
 * Holds the serialized settings for reaching the center server and the patch server, and turns the
 * chosen server type into a center address, port, patch base address and patch file name. The
 * _byType methods write their result into the public fields before returning it, so a type they
 * don't handle returns whatever the field already held. Patch_Text_FileName builds the name from
 * the running platform and the device model, and Patch_Path picks the base address by server type.
 * Get_Language_String_OnEditor maps the editor language setting to a short language code.
 */
using UnityEngine;

public class LoginInfo : MonoBehaviour {

    //====publict member =========
    public eLoginServerType m_Type;				//로그인타입	

    /// <summary>
    /// Kept as the return value when m_Type matches no case in CenterServerIp_byType, since that
    /// method overwrites this field only in its cases.
    /// </summary>
    public string CenterServerip = "203.0.113.12";
    public int CenterServerPort = 13200;
    public eLanguage m_Language_OnEditor; // 에디터일땐 로컬을 읽기 힘들다. GSP 사용법도 몰라서 이넘을 통해.. 바뀜.
    public MarketInfo.eType m_MarketType = MarketInfo.eType.Google;

    public bool IsPatchFromServer = true;

    public int  CenterServer_Check_Version   = 2;

    public string GameVer = "1.0.0";        // ex "64.64.64.64";

	//=========Log============

    public byte ______Log______ = 1;    // Log end

    /// <summary>
    /// Live and QA share one port. Custom and any other type leave CenterServerPort as it is, so
    /// the serialized value is returned.
    /// </summary>
    public int CenterServerPort_byType()
    {
        switch (m_Type)
        {
            case eLoginServerType.Live:
            case eLoginServerType.QA:
                CenterServerPort = 13100;
                break;
            case eLoginServerType.MibeRa_InSide:
                CenterServerPort = 13200;
                break;
        }
        return CenterServerPort;
    }
    public string CenterServerIp_byType()
    {
        switch (m_Type)
        {
            case eLoginServerType.Live:
            case eLoginServerType.QA:
                // The address is resolved from a domain name through GetIp.ByDomain on every call,
                // and the result replaces CenterServerip.
                CenterServerip = GetIp.ByDomain("game.example");
                break;
            case eLoginServerType.MibeRa_InSide:
                CenterServerip = "203.0.113.12";
                break;
        }
        return CenterServerip;
    }
    /// <summary>
    /// Device model names matched exactly against PhonePlugin.GetPhoneModel(); a match selects the
    /// low-quality patch list. The last entry is a plain string and is compared like the rest.
    /// </summary>
    private string[] m_Low_Models = new string[]{"iPod1,1", "iPod2,1", "iPod3,1", "iPod4,1", "iPad1,1", "iPad2,1", "iPhone1,1", "iPhone1,2", "iPhone2,1", "iPhone3,1",
			"iPhone4,1", "Nexus S", "SHW-M110S", "SHW-M110K", "SHW-M110L", "SHV-E160K", "SHV-E160L", "SHV-E160S", "SHV-E120K", "SHV-E120L",
			"SHV-E120S", "SHV-E110K", "SHV-E110L", "SHV-E110S", "IM-A770K", "IM-A770L", "IM-A770S", "IM-T100K", "IM-T100L", "IM-T100S", "IM-A810K", "IM-A810L", "IM-A810S",
			"IM-A725K", "IM-A725L", "IM-A725S", "LG-SU660", "LG-KU5900", "LG-LU6800", "LG-F160S", "LG-SU640", "LG-SU870", "HTC Desire", "HTC-X315E", "MB861", "___END___"}; // for android

    public string Patch_Text_FileName()
    {
        string Patch_FileName = string.Empty;
		 bool _Is_LowQuality_Ver = false;

        // The comparison is exact string equality, so a model not listed, or differing in any
        // character or letter case, gets the normal patch file.
        string _Phone_Model = PhonePlugin.GetPhoneModel();
        for (int i = 0; i < m_Low_Models.Length; i++)
        {
            if (_Phone_Model == m_Low_Models[i])
            {
                _Is_LowQuality_Ver = true;
                break;
            }
        }

        Patch_FileName = "Release";
        // In the editor the target comes from m_MarketType and not from Application.platform:
        // Apple gives _ios, every other market gives _android.
        if (Util.isEditor)
        {
            if (m_MarketType == MarketInfo.eType.Apple)
                Patch_FileName += "_ios";
            else
                Patch_FileName += "_android";
        }
        else
        {
            // On a device, any platform other than Android, standalone builds included, takes the
            // _ios name.
            if (UnityEngine.Application.platform == RuntimePlatform.Android)
            {
                Patch_FileName += "_android";
            }
            else
            {
                Patch_FileName += "_ios";
            }
        }
        // Example: an Android device whose model is in the list gets Release_android_L.txt; any
        // other Android device gets Release_android.txt.
        if (_Is_LowQuality_Ver)
        {
            Patch_FileName += "_L";
        }
        Patch_FileName += ".txt";

        if (Util.IsLoging)
        {
            Util.Log("Get Patch_FileName =====\n PatchFileName = " + Patch_FileName
                + "\n Application.platform= " + UnityEngine.Application.platform
                + "\n GetPhoneModel() = " + _Phone_Model
                + "\n _Is_LowQuality_Ver  = " + _Is_LowQuality_Ver);
        }

        return Patch_FileName;
    }
    public string Patch_Path()
    {
        string _Addr = string.Empty;
        // Custom shares the live address. Any other type leaves _Addr empty, and the empty string
        // is returned.
        switch (m_Type)
        {
            case eLoginServerType.Custom:
            case eLoginServerType.Live:
                _Addr = "http://patch-live.example/";
                break;
            case eLoginServerType.MibeRa_InSide:
                _Addr = "http://patch-dev.example/mao_patch/global/";
                break;
            case eLoginServerType.QA:
                _Addr = "http://patch-qa.example/global/";
                break;
        }

        if (Util.IsLoging)
        {
            // Both branches only log; the editor branch shows the editor language setting and the
            // device branch shows Global.Get_Known_Language().
            if (Util.isEditor)
            {
                Util.Log("Patch_Path Addr = " + _Addr + "\nType = " + m_Type +
                "\n Global.m_Language = " + Global.m_Language + "\n Language OnEditor= " + m_Language_OnEditor);
            }
            else
            {
                Util.Log("Patch_Path Addr = " + _Addr + "\nType = " + m_Type +
                   "\n Global.m_Language = " + Global.m_Language + "\n Global.Get_Knowen_Lang= " + Global.Get_Known_Language());
            }
        }
        return _Addr;
    }
    /// <summary>
    /// English and any value with no case give en. The two Chinese entries use the script subtags
    /// zh-hans and zh-hant.
    /// </summary>
    public string Get_Language_String_OnEditor()
    {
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
            case eLanguage.Thailand:
                Out = "th";      // Global_TextTable.cs 에서 이렇게 사용한다.
                break;
            default:

                break;
        }
        return Out;
    }
}
