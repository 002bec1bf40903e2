/*
 * Holds the cash event popup table. Each row's six columns are read into a _Data record and kept
 * in a map keyed by Open_Day, which GetData looks up.
 */
using System.Collections.Generic;
using UnityEngine;

public class D_cash_event_popup_attribute : csvLoadModule
{
    /// <summary>
    /// Keyed by Open_Day. Dictionary.Add throws if two stored rows share the same day.
    /// </summary>
    private Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>();

    public D_cash_event_popup_attribute(string _filename)
        : base(_filename)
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
                // The queue position decides the field: the i-th dequeued cell is column i, and
                // any cells past column 5 are dequeued and dropped.
                switch (i)
                {
                    case 0: ParseV(ref l_Data.Open_Day, l_convertedString); break;
                    case 1: ParseV(ref l_Data.__No_Using____, l_convertedString); break;
                    case 2: ParseV(ref l_Data.IOS_Item, l_convertedString); break;
                    case 3: ParseV(ref l_Data.AD_Item, l_convertedString); break;
                    case 4: ParseV(ref l_Data.Open_Level, l_convertedString); break;
                    case 5: ParseV(ref l_Data.SKT_Item, l_convertedString); break;
                }
            }
        }

        // 7일 이벤트는 주지 않는다.
        if (l_Data.Open_Day == 7)
            return;

        // Rows with Open_Day 7 never reach this Add, so GetData(7) returns null.
        m_mapStr.Add(l_Data.Open_Day, l_Data);
    }

    public _Data GetData(int _ID)
    {
        // An unknown day returns null without logging anything.
        if (m_mapStr.ContainsKey(_ID) == false)
        {
            return null;
        }
        return m_mapStr[_ID];
    }


    public class _Data
    {
        public byte Open_Day;       // 몇일째에 이벤트입니까?
        public byte __No_Using____; // 사용하지 않음
        public int IOS_Item;        // iOS 일때 지급할 아이템   
        public int AD_Item;         // 광고 보기 했을때 줄 아이템
        public byte Open_Level;      // 이벤트 팝업이 뜨는 레벨
        public int SKT_Item;        // SKT 일때 지급할 아이템
    }
}
