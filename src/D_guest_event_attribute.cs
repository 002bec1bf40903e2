/*
 * Loads the guest event table. Each row's fifteen columns go into a _Data stored by Type, grouped
 * as event timing limits and coin, candy and heart rewards. GetData returns the row for a type, or
 * logs an error and returns null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class D_guest_event_attribute : csvLoadModule
{
    private Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>();

    public D_guest_event_attribute(string _filename)
        : base(_filename, false)
    {
    }

    protected override void SetData(ref Queue<string> _convertedString)
    {
        int l_Count = _convertedString.Count;
        _Data l_Data = new _Data();
        {
            string l_convertedString;
            for (int i = 0; i < l_Count; ++i)
            {
                l_convertedString = _convertedString.Dequeue();
                // Column 0 is Type; 1–4 are event probability, cool time and limits; 5–7 coin;
                // 8–10 candy; 11–14 live time and heart fields. Cells past column 14 are dropped.
                switch (i)
                {
                    case 0: ParseV(ref l_Data.Type, l_convertedString); break;
                        // 이벤트 관련 정보
                    case 1: ParseV(ref l_Data.Event_Probability, l_convertedString); break;
                    case 2: ParseV(ref l_Data.Event_Cool_Time, l_convertedString); break;
                    case 3: ParseV(ref l_Data.Event_Daily_Limits, l_convertedString); break;
                    case 4: ParseV(ref l_Data.Event_Limits, l_convertedString); break;
                    // 코인
                    case 5: ParseV(ref l_Data.Get_Coin_Probability, l_convertedString); break;
                    case 6: ParseV(ref l_Data.Event_Get_Min_Coin, l_convertedString); break;
                    case 7: ParseV(ref l_Data.Event_Get_Max_Coin, l_convertedString); break;
                    // 캔디
                    case 8: ParseV(ref l_Data.Get_Candy_Probability, l_convertedString); break;
                    case 9: ParseV(ref l_Data.Event_Get_Candy, l_convertedString); break;
                    case 10: ParseV(ref l_Data.Candy_Event_Limits, l_convertedString); break;
                    // 하트
                    case 11: ParseV(ref l_Data.Event_liveTime, l_convertedString); break;
                    case 12: ParseV(ref l_Data.Get_Heart_Probability, l_convertedString); break;
                    case 13: ParseV(ref l_Data.Get_Heart_Value, l_convertedString); break;
                    case 14: ParseV(ref l_Data.Get_Heart_Limits, l_convertedString); break;
                }
            }
        }
        // Keyed by the byte Type, so at most 256 distinct rows can be stored; a repeated Type
        // makes Add throw.
        m_mapStr.Add(l_Data.Type, l_Data);
    }

    /// <summary>
    /// Logs an error and returns null for an unknown type. Otherwise it returns the stored object
    /// itself, so changes to it affect later lookups.
    /// </summary>
    public _Data GetData(int _ID)
    {
        if (m_mapStr.ContainsKey(_ID) == false)
        {
            Util.LogError(this.GetType().ToString() + " <-- Not Found Code :: " + _ID);
            return null;
        }
        return m_mapStr[_ID];
    }

    public class _Data
    {
        public byte Type;

        /// <summary>
        /// All values are short, so each cell must fit in the range −32768 to 32767.
        /// </summary>
        public short Event_Probability;
        public short Event_Cool_Time;
        public short Event_Daily_Limits;
        public short Event_Limits;

        // 코인
        public short Get_Coin_Probability;
        public short Event_Get_Min_Coin;
        public short Event_Get_Max_Coin;

        // 캔디
        public short Get_Candy_Probability;
        public short Event_Get_Candy;
        public short Candy_Event_Limits;

        // 하트
        public short Event_liveTime;
        public short Get_Heart_Probability;
        public short Get_Heart_Value;
        public short Get_Heart_Limits;
    }
}
