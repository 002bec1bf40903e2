/*
 * Provides static helpers for a Unity game: a repeating-key XOR string transform with Base64 round
 * trips, a console and file log pipeline, reachability checks, recursive child lookup, a grid of
 * immediate-mode debug buttons, timestamp formatting and a table of timer flags. Call initialize
 * first, because it sets the log switches from a level byte and clears the timer buffers. Log and
 * its wrappers write to the Unity console. When file logging is on, Log also appends to a
 * timestamped file whose folder LogFileOpen creates through SetFilePath on first use.
 * UpdateMomment advances the timer flags by the delta it is given, and GetMomment reads them back.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO; // File I/O


public static class Util
{
    public const string SaveFileDirectory = "SecretRecipe";

    /// <summary>
    /// Key characters that Encrypt cycles through; its length sets how often the key repeats along
    /// the input.
    /// </summary>
    public static char[] KEYWORD = "XOR_KEY_PLACEHOLDER".ToCharArray();
    /// <summary>
    /// IsLoging gates every log method here; IsLogToFile adds file output inside Log. initialize
    /// overwrites both.
    /// </summary>
    public static bool IsLoging = true;
    public static bool IsLogToFile = false; // 파일 만들지 여부.
    /// <summary>
    /// Set only by LogFileOpen and never cleared here, so the file name picked on first open is
    /// reused for every later line in the run.
    /// </summary>
    static bool m_IsOpendLogFile = false;
    static string m_fileName = string.Empty;
    static string m_directoryPath = string.Empty;
    static string m_filePath = string.Empty;	
    /// <summary>
    /// Chooses the editor branch in SetFilePath and makes Log skip its timestamp prefix.
    /// </summary>
    public static bool isEditor = false;

	
    /// <summary>
    /// XORs each character with the key character at the same index modulo the key length, so
    /// applying it again to its output gives the original back. With a three-character key, input
    /// characters 0, 1 and 2 use key characters 0, 1 and 2, and character 3 wraps to key character
    /// 0. The result may hold any char value, including control characters.
    /// </summary>
    public static string Encrypt(string _original)
    {
        char[] array = _original.ToCharArray();
        string ret = "";
        for (int i = 0, pos = 0; i < array.Length; ++i, pos++)
        {
            if (pos >= KEYWORD.Length)
            {
                pos = 0;
            }
            ret += (char)(array[i] ^ KEYWORD[pos]);
        }
        return ret;
    }



    /// <summary>
    /// Converts the UTF-8 bytes to Base64. Base64Decode reverses it, and Convert.FromBase64String
    /// throws FormatException on text that is not valid Base64.
    /// </summary>
    public static string Base64Encode(string plainText)
    {
        var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
        return System.Convert.ToBase64String(plainTextBytes);
    }

    public static string Base64Decode(string base64EncodedData)
    {
        var base64EncodedBytes = System.Convert.FromBase64String(base64EncodedData);
        return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
    }


	
    /// <summary>
    /// Each C_ flag flips on every tick of its period, and each T_ flag is true only on the
    /// UpdateMomment call in which its tick happened. _Max sizes both buffers. The buffer slots for
    /// T_ entries accumulate time, but no check reads them.
    /// </summary>
    public enum eMoment : int
    {
        C_Frame,
        C_100ms,
        C_250ms,  // (0.25초 마다)
        C_500ms,
        C_1s,
        T_Frame,
        T_100ms,
        T_250ms,  // (0.25초 마다)
        T_500ms,
        T_1s,
        _Max,

    }

    /// <summary>
    /// A _LogState of 0 turns all logging off, 1 logs to the console only, and any other value logs
    /// to the console and a file. On iPhone the PhonePlugin value replaces the argument. Calling it
    /// again zeroes every timer slot and flag, which restarts the UpdateMomment cycle.
    /// </summary>
    public static void initialize(byte _LogState, bool _IsLogPacket)
    {
        Application.targetFrameRate = 1000;
		
        // Both branches together amount to copying Application.isEditor.
        if (Application.isEditor)
        {
            isEditor = Application.isEditor;
        }
        else
        {
            isEditor = false;
        }

        IsLogToFile = false;


        m_IsLogPacket = _IsLogPacket;

        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _LogState = (byte)PhonePlugin.Get_RemainLoging_by_Xcode();
        }

        switch (_LogState)
        {
            case 0:
                IsLoging = false;
                IsLogToFile = false;
                break;

            case 1:
                IsLoging = true;
                IsLogToFile = false;
                break;

            default:
                IsLoging = true;
                IsLogToFile = true;
                break;
        }

        for (int i = 0; i < (int)eMoment._Max; ++i)
        {
            m_TempBuffer[i] = 0.0f;
            m_bMomment[i] = false;
        }
    }

    /// <summary>
    /// Writes the log folder into directoryPath and the same folder with a trailing slash into
    /// filePath. Editor and desktop players use the data path, Android uses a fixed /sdcard folder
    /// prefixed with two underscores, and iPhone uses the persistent data path. On any other
    /// platform neither argument is written, so both keep their previous values.
    /// </summary>
    public static void SetFilePath(ref string directoryPath, ref string filePath)
    {
        if (isEditor)
        {
            directoryPath = Application.dataPath + "/" + Util.SaveFileDirectory;
            filePath = Application.dataPath + "/" + Util.SaveFileDirectory + "/";
            return;
        } else if (Application.platform == RuntimePlatform.Android)
        {

            directoryPath = "/sdcard/" + "__"+Util.SaveFileDirectory;
            filePath = "/sdcard/" + "__" + Util.SaveFileDirectory + "/";
        }
        else if (Application.platform == RuntimePlatform.WindowsPlayer
                 || Application.platform == RuntimePlatform.OSXPlayer)
        {

            directoryPath = Application.dataPath + "/" + Util.SaveFileDirectory;
            filePath = Application.dataPath + "/" + Util.SaveFileDirectory + "/";

        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            directoryPath = Util.GetiPhoneDocumentsPath();
            filePath = Util.GetiPhoneDocumentsPath() + "/";
        }	
    }

    /// <summary>
    /// Only creates the folder and picks the name. The file itself appears when Log first opens a
    /// StreamWriter in append mode.
    /// </summary>
    public static void LogFileOpen()
    {
        if (m_IsOpendLogFile == true)
            return;

        SetFilePath(ref m_directoryPath, ref m_filePath);

        DateTime thisDay = System.DateTime.Now;
        // Fields are not zero-padded, so a time of 9:05:07 contributes 9_5_7 to the name.
        m_fileName = "" + thisDay.Year + "_" + thisDay.Month + "_" + thisDay.Day + "_" + thisDay.Hour + "_" + thisDay.Minute + "_" + thisDay.Second + ".txt";
        // Determine whether the directory exists.
        if (Directory.Exists(m_directoryPath) == false)
        {
            // 디렉토리가 없을 경우만 가능.
            Directory.CreateDirectory(m_directoryPath);
        }

        m_IsOpendLogFile = true;
    }


    /// <summary>
    /// desc is joined into the format string, so any braces in it are read as placeholders by
    /// string.Format.
    /// </summary>
    public static void LogV(string desc, Vector3 v)
    {
        string t = string.Format(desc + "] x:{0}, y:{1}, z:{2} ", v.x, v.y, v.z);
        Log(t);
    }

    public static void LogP(string desc, Point p)
    {
        string t = string.Format(desc + "] x:{0}, y:{1} ", p.x, p.y);
        Log(t);
    }

    public static void LogWarning(string _String)
    {
        if (IsLoging == true)
        {
            Debug.LogWarning(_String);
        }

    }

    public static void LogError(string _String)
    {
        if (IsLoging == true)
        {
            Debug.LogError(_String);
        }
    }



    private static bool m_IsLogPacket = true;

    /// <summary>
    /// Outside the editor the message gets a padded local timestamp: 09:05:07 with 42 ms becomes
    /// 09:05:07:0042, followed by "] " and the text.
    /// </summary>
    public static void Log(object _String)
    {
        if (IsLoging == false)
            return;

        string debug_msg;


        if (isEditor == true)
        {
            debug_msg = _String.ToString();
        }
        else
        {
            DateTime now = System.DateTime.Now;
            debug_msg = string.Format("{0:00}/{1:00} {2:00}:{3:00}:{4:00}:{5:0000}] {6} ",
                                                    now.Month, now.Day, now.Hour, now.Minute, now.Second, now.Millisecond, _String);
        }

        Debug.Log(debug_msg);



        if (IsLogToFile == true)
        {
            if (m_IsOpendLogFile == false)
                LogFileOpen();

            // Each call opens, writes and closes its own writer with UTF-16 encoding. The finally
            // block closes it even after a failure, and IO errors go only to the console and are
            // not rethrown.
            StreamWriter pWriter = null;
            try
            {
                pWriter = new StreamWriter(m_filePath + m_fileName, true, System.Text.Encoding.Unicode);
                pWriter.AutoFlush = true;
                pWriter.WriteLine(debug_msg);
            }
            catch (Exception exception)
            {
                Debug.Log("[ IO Exception Log ] " + exception.ToString());
            }
            finally
            {
                if (pWriter != null)
                    pWriter.Close();
            }
        }



    }

    public static string GetiPhoneDocumentsPath()
    {

        return Application.persistentDataPath;
    }


    /// <summary>
    /// Each of these three checks compares against one NetworkReachability value, so at most one of
    /// them is true at a time.
    /// </summary>
    public static bool IsWIFI()
    {
        bool bRet = false;

        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            bRet = true;
        }

        return bRet;
    }

    public static bool Is3G()
    {
        bool bRet = false;

        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            bRet = true;
        }

        return bRet;
    }

    public static bool Is_NotReachable()
    {
        bool bRet = false;

        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            bRet = true;
        }

        return bRet;
    }

    /// <summary>
    /// Needs both IsLoging and the packet flag set by initialize. The arrow shows direction: right
    /// for sent, left for received.
    /// </summary>
    public static void __Packet_Log(UInt16 _ptcl, bool _IsSend)
    {
        if (IsLoging == false)
            return;

        if (m_IsLogPacket == false)
            return;


        string msg;

        if (_IsSend == true)
        {
            msg = "----------------------------------->>  ";
        }
        else
        {
            msg = "<<-----------------------------------  ";
        }

        // Only values from 11 to 401 are printed as PROTOCOL names. Any other value is printed as
        // a plain number.
        if (_ptcl > 10 && _ptcl < 402)
        {
            // Casting to PROTOCOL makes the concatenation print the enum member name, or the bare
            // number if no member has that value.
            msg += (PROTOCOL)_ptcl;
        }
        else
        {
            msg += _ptcl;
        }


        Util.Log(msg);

    }

    /// <summary>
    /// Returns true for an empty string. char.IsDigit also accepts non-ASCII decimal digits, while
    /// signs and decimal points return false.
    /// </summary>
    public static bool IsNumeric(string value)
    {
        foreach (char c in value)
        {
            if (!char.IsDigit(c))
                return false;
        }

        return true;
    }

    /// <summary>
    /// Input.GetKeyUp is true only in the frame the key is released, so these helpers must be
    /// polled each frame. Each one logs whenever it returns true.
    /// </summary>
    public static bool __DebugKeyUp(KeyCode _key)
    {
        bool bInput = false;

        if (Input.GetKeyUp(_key) == true)
        {
            Util.Log("______KeyUp_______ : " + _key);
            bInput = true;
        }

        return bInput;
    }

    public static bool __DebugKeyDown(KeyCode _key)
    {
        bool bInput = false;

        if (Input.GetKeyDown(_key) == true)
        {
            Util.Log("______KeyDown_______ : " + _key);
            bInput = true;
        }

        return bInput;
    }


    public static bool __DebugKey(KeyCode _key)
    {
        bool bInput = false;

        if (Input.GetKey(_key) == true)
        {
            Util.Log("______Key_______ : " + _key);
            bInput = true;
        }

        return bInput;
    }



    static int autoUI_index = 0;
    /// <summary>
    /// Screen.width is read once, when the class is first initialized, so later resolution changes
    /// do not resize the buttons.
    /// </summary>
    static int ButtonWidth = (Screen.width >= 500) ? 100 : 70;
    static int ButtonHeight = (Screen.width >= 500) ? 60 : 40;
    static int MaxRow = 5;
    static int Start_X = 20;
    static int Start_Y = 50;
    static int Gap = 20;


    /// <summary>
    /// Resets the layout index. Call it for the first button of each GUI pass, or later buttons
    /// keep moving further down the grid.
    /// </summary>
    public static bool AutoButton_First(string text)
    {
        autoUI_index = 0;
        return AutoButton(text);
    }

    /// <summary>
    /// Lays buttons out row by row, MaxRow per row. Index 7 gives column 2 and row 1; with 100x60
    /// buttons, x = 20*3 + 2*100 = 260 and y = 50 + 1*(60+20) = 130. The horizontal spacing equals
    /// Start_X.
    /// </summary>
    public static bool AutoButton(string text)
    {
        int Coulumn = autoUI_index % MaxRow;
        int Row = autoUI_index / MaxRow;



        int x = (Start_X * (Coulumn + 1)) + (Coulumn * ButtonWidth);
        int y = Start_Y + (Row * (ButtonHeight + Gap));


        autoUI_index++;

        bool bPush = GUI.Button(new Rect(x, y, ButtonWidth, ButtonHeight), text);
        if (bPush == true)
        {
            Util.Log("---------  Push [ " + text + " ]");
        }

        return bPush;
    }

    /// <summary>
    /// Measures distance in the XZ plane and ignores height: (0,5,0) to (3,9,4) gives 5.
    /// </summary>
    public static float Get_Distance(Vector3 v1, Vector3 v2)
    {
        float Dx = v2.x - v1.x;
        float Dz = v2.z - v1.z;

        double result = Dx * Dx + Dz * Dz;
        float distance = (float)System.Math.Sqrt(result);

        return distance;
    }
    /// <summary>
    /// Returns GetChild(Index) when Index lies within the child count, otherwise null.
    /// </summary>
    public static Transform FindChild(Transform pParent, int Index)
    {
        for (int i = 0; i < pParent.GetChildCount(); i++)
        {
            if (i == Index)
            {
                Transform tChild = pParent.GetChild(i);

                return tChild;
            }
        }

        return null;
    }

    /// <summary>
    /// Depth-first search that checks each child and then its whole subtree before moving to the
    /// next sibling, returning the first match. pParent itself is never compared.
    /// </summary>
    public static Transform FindChild(Transform pParent, string strChild)
    {
        for (int i = 0; i < pParent.GetChildCount(); i++)
        {
            Transform tChild = pParent.GetChild(i);

            if (tChild.name == strChild)
                return tChild;

            Transform pFoundApp = FindChild(tChild, strChild);

            if (pFoundApp != null)
                return pFoundApp;
        }

        return null;
    }

    public static GameObject FindChild(GameObject pParent, string strChild)
    {
        if (pParent == null)
        {
            Log("FindChild Parent NULL  strChild = "+ strChild);
            return null;
        }

        Transform tChild = Util.FindChild(pParent.transform, strChild);

        if (tChild != null)
            return tChild.gameObject;

        Log("FindChild NULL strChild="+strChild);

        return null;
    }



    /// <summary>
    /// Strings of 9 or more characters become their first 8 plus "...", so "ABCDEFGHIJ" gives
    /// "ABCDEFGH...". Strings of 8 or fewer characters are returned unchanged.
    /// </summary>
    public static string ReductionString(string InsertString)
    {
        int intstrlen = 0;
        intstrlen = InsertString.Length;

        string ReductionString = string.Empty;

        if (intstrlen >= 9)
        {
            ReductionString = InsertString.Substring(0, 8);
            ReductionString += "...";
            return ReductionString;
        }
        else
        {
            return InsertString;
        }

    }


    /// <summary>
    /// Reads the digits as yyyyMMddHHmmss. DateTime's constructor throws if a field is out of
    /// range, such as month 13. Ages under an hour use string 70000113 with minutes, clamped to 0
    /// for future times; under a day use 70000114 with whole hours; older use 70000115 with year,
    /// month and day.
    /// </summary>
    public static string TimeValueToTimeString(long lTimeValue)
    {
        int year = (int)(lTimeValue / 10000000000L);    // 4자리
        int mon = (int)(lTimeValue / 100000000L % 100L);    // 2자리
        int day = (int)(lTimeValue / 1000000L % 100L);    // 2자리
        int hour = (int)(lTimeValue / 10000L % 100L);    // 2자리
        int min = (int)(lTimeValue / 100L % 100L);    // 2자리
        int sec = (int)(lTimeValue % 100L);    // 2자리

        DateTime today = new System.DateTime(year, mon, day, hour, min, sec, 0);

        System.TimeSpan ts = DateTime.Now.Subtract(today);

        string strTime;

        if (ts.TotalMinutes < 60)
        {
            int m_min = (int)ts.TotalMinutes;
            if (m_min < 0)
                m_min = 0;
            strTime = string.Format(csvLoader.m_string_common.GetName(70000113), (int)m_min);
        }
        else if (ts.TotalHours < 24)
        {
            strTime = string.Format(csvLoader.m_string_common.GetName(70000114), (int)ts.TotalHours);
        }
        else
        {
            strTime = string.Format(csvLoader.m_string_common.GetName(70000115), year, mon, day);
        }

        return strTime;
    }




    static float[] m_TempBuffer = new float[(int)eMoment._Max];
    static bool[] m_bMomment = new bool[(int)eMoment._Max];

    /// <summary>
    /// With a delta of 0.06, the first call leaves the 100ms slot at 0.06. The second reaches 0.12,
    /// so the call flips C_100ms, sets T_100ms and leaves 0.02. Subtracting the period keeps the
    /// remainder, and a delta longer than a period still yields only one tick per call.
    /// </summary>
    public static void UpdateMomment(float _delta)
    {
        const float _t100 = 0.1f;
        const float _t250 = 0.25f;
        const float _t500 = 0.5f;
        const float _t1000 = 1.0f;

        // 시간 buffer 높이기
        for (int i = 0; i < (int)eMoment._Max; ++i)
        {
            m_TempBuffer[i] += _delta;
        }

        // 우선 리셋.
        for (int i = (int)eMoment.T_Frame; i < (int)eMoment._Max; ++i)
        {
            m_bMomment[i] = false;
        }

        m_bMomment[(int)eMoment.C_Frame] = !m_bMomment[(int)eMoment.C_Frame];
        // Copying the flipped C_Frame makes T_Frame true on every second call, not on every call.
        m_bMomment[(int)eMoment.T_Frame] = m_bMomment[(int)eMoment.C_Frame];

        // 시간별 초기화
        if (m_TempBuffer[(int)eMoment.C_100ms] >= _t100)
        {
            m_bMomment[(int)eMoment.C_100ms] = !m_bMomment[(int)eMoment.C_100ms];
            m_bMomment[(int)eMoment.T_100ms] = true;
            m_TempBuffer[(int)eMoment.C_100ms] -= _t100;
        }

        if (m_TempBuffer[(int)eMoment.C_250ms] >= _t250)
        {
            m_bMomment[(int)eMoment.C_250ms] = !m_bMomment[(int)eMoment.C_250ms];
            m_bMomment[(int)eMoment.T_250ms] = true;
            m_TempBuffer[(int)eMoment.C_250ms] -= _t250;
        }

        if (m_TempBuffer[(int)eMoment.C_500ms] >= _t500)
        {
            m_bMomment[(int)eMoment.C_500ms] = !m_bMomment[(int)eMoment.C_500ms];
            m_bMomment[(int)eMoment.T_500ms] = true;
            m_TempBuffer[(int)eMoment.C_500ms] -= _t500;
        }

        if (m_TempBuffer[(int)eMoment.C_1s] >= _t1000)
        {
            m_bMomment[(int)eMoment.C_1s] = !m_bMomment[(int)eMoment.C_1s];
            m_bMomment[(int)eMoment.T_1s] = true;
            m_TempBuffer[(int)eMoment.C_1s] -= _t1000;
        }
    }

    public static bool GetMomment(eMoment _moment)
    {
        return m_bMomment[(int)_moment];
    }

    /// <summary>
    /// Random.Range excludes the maximum, so the result holds Max-Min distinct values from [Min,
    /// Max) in random order, built by redrawing duplicates: (0,4) might give [2,0,3,1]. If Min is
    /// not below Max the list is empty.
    /// </summary>
    public static List<byte> Get_Random_Number_List(int _Min_Value, int _Max_Value)
    {
        List<byte> ret_value = new List<byte>();


        while (ret_value.Count < _Max_Value - _Min_Value)
        {
            byte temp_byte = (byte)UnityEngine.Random.Range(_Min_Value, _Max_Value);

            bool b_same = false;

            foreach (var i in ret_value)
            {
                if (i == temp_byte)
                {
                    b_same = true;
                    break;
                }
            }

            if (b_same == true)
                continue;

            ret_value.Add(temp_byte);
        }

        return ret_value;
    }

    /// <summary>
    /// Moves the element at _Index to wherever _value was first found, then writes _value at
    /// _Index: [2,0,3,1] with index 0 and value 3 gives [3,0,2,1]. If _value is absent, position 0
    /// receives the old element.
    /// </summary>
    public static void Swap_by_Value(ref List<byte> _List, byte _Index, byte _value)
    {
        Log("SWAP _Index=" + _Index + " / Value=" + _value + "\n");
        byte find_index = 0;
        for (byte i = 0; i < _List.Count; ++i)
        {
            if (_List[i] == _value)
            {
                find_index = i;
                break;
            }
        }

        _List[find_index] = _List[_Index];
        _List[_Index] = _value;
    }


    /// <summary>
    /// Logs an error when the named child is missing, and does nothing if the child has no UILabel;
    /// otherwise the label shows string _stringNum from csvLoader.
    /// </summary>
    public static void Initialize_text(GameObject pParent, string strChild, int _stringNum)
    {
        GameObject pChild = FindChild(pParent, strChild);
        if (pChild == null)
        {
            LogError("Initialzie Text Log = ["+strChild+"], Num = "+ _stringNum);
            return;
        }

        UILabel label = pChild.GetComponent<UILabel>();
        if (label != null)
        {
            string text = csvLoader.m_string_common.GetName(_stringNum);
            label.text = text;
        }

        return;
    }


}
