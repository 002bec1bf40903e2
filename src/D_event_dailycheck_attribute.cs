/*
 * Loads the daily check reward table. Each row gives an accumulated day and up to two rewards
 * (type, value, string ID), stored by Acc_Day for GetData.
 */
using System.Collections.Generic;
using UnityEngine;

public class D_event_dailycheck_attribute : csvLoadModule
{
    private Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>();

    public D_event_dailycheck_attribute(string _filename)
        : base(_filename)
    { }

    /// <summary>
    /// Static and mutable, so all instances share it. SetData and GetData here do not read it.
    /// </summary>
    public static byte _Max_Daily_Event_UI_Count = 20; // Open_Day.csv 보상 이을 표시할 슬롯UI 숫자 (최대 28이 넘지 않게..)

    protected override void SetData(ref Queue<string> _convertedString)
    {
        int l_Count = _convertedString.Count;
        _Data l_Data = new _Data();
        {
            string l_convertedString;
            for (int i = 0; i < l_Count; ++i)
            {
                l_convertedString = _convertedString.Dequeue();
                // Columns: 0 is Acc_Day, 1–3 the first reward, 4–6 the second reward; extra cells
                // are dropped.
                switch (i)
                {
                    case 0: ParseV(ref l_Data.Acc_Day, l_convertedString); break;
                    case 1: ParseV(ref l_Data.Reward_Type_01, l_convertedString); break;
                    case 2: ParseV(ref l_Data.Reward_Value_01, l_convertedString); break;
                    case 3: ParseV(ref l_Data.Reward_String_01, l_convertedString); break;
                    case 4: ParseV(ref l_Data.Reward_Type_02, l_convertedString); break;
                    case 5: ParseV(ref l_Data.Reward_Value_02, l_convertedString); break;
                    case 6: ParseV(ref l_Data.Reward_String_02, l_convertedString); break;
                }
            }
        }
        // Dictionary.Add throws when two rows give the same Acc_Day.
        m_mapStr.Add(l_Data.Acc_Day, l_Data);
    }

    /// <summary>
    /// Looks up by accumulated day. A missing day is logged as an error and gives null, so callers
    /// must check the result before use.
    /// </summary>
    public _Data GetData(int _Acc_Day)
    {
        if (m_mapStr.ContainsKey(_Acc_Day) == false)
        {
            Util.LogError(this.GetType().ToString() + " <-- Not Found Code :: " + _Acc_Day);
            return null;
        }
        return m_mapStr[_Acc_Day];
    }
    public class _Data
    {
        public byte Acc_Day;
        public byte Reward_Type_01;
        public int Reward_Value_01;
        /// <summary>
        /// Parsed as int, so this holds a numeric string ID rather than text.
        /// </summary>
        public int Reward_String_01;
        public byte Reward_Type_02;
        public int Reward_Value_02;
        public int Reward_String_02;
    }
}
