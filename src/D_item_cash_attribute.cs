/*
 * Loads a table into m_mapStr keyed by shop code. While loading, it records in m_Table_Start_Index
 * the m_Index of the first row whose m_Type is 2. Get_TableData adds a caller's offset to that
 * recorded index and scans for the row with the resulting m_Index, so it gives meaningful results
 * only after loading. The other getters look up rows by shop code, payment string or enumeration
 * position.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//cash_attribute
public class D_item_cash_attribute : csvLoadModule
{
    public Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>();
    /// <summary>
    /// -1 means no row with m_Type 2 has been loaded yet; only the first such row in load order
    /// sets it.
    /// </summary>
    int m_Table_Start_Index = -1;
    public D_item_cash_attribute(string _filename)
        : base(_filename, false)
    {
    }

    protected override void SetData(ref Queue<string> _convertedString)
    {
        var len = _convertedString.Count;
        var data = new _Data();
        string t;
        for (int seq = 0; seq < len; seq++)
        {
            t = _convertedString.Dequeue();

            switch (seq)
            {
                case (int)_eCash_Attribute.Index:
                    ParseV(ref data.m_Index, t); break;
                case (int)_eCash_Attribute.Payment:
                    data.m_Payment = Parsing(t); break;
                case (int)_eCash_Attribute.ShopCode:
                    ParseV(ref data.m_ShopCode, t); break;
                case (int)_eCash_Attribute.Type:
                    ParseV(ref data.m_Type, t); break;

            }
        }
        // Runs after all columns are parsed, so m_Type and m_Index hold this row's values; later
        // Type 2 rows leave the recorded start untouched.
        if (m_Table_Start_Index == -1 && data.m_Type == 2)
        {
            m_Table_Start_Index = data.m_Index;
        }
        // A repeated shop code makes Add throw ArgumentException before this row is stored.
        m_mapStr.Add(data.m_ShopCode, data);

    }

    public _Data GetData(int _ID)
    {
        if (!m_mapStr.ContainsKey(_ID))
        {
            Util.LogError(GetType().ToString() + " <-- Not Found Code :: " + _ID);
            return null;
        }

        return m_mapStr[_ID];
    }
    public _Data GetDataPayment(string Payment)
    {
        foreach (var pair in m_mapStr)
        {
            if (pair.Value.m_Payment == Payment)
            {
                return pair.Value;
            }
        }
        return null;
    }
    public _Data GetDataIndex(int Index)
    {
        var index = 0;
        foreach (var pair in m_mapStr)
        {
            if (index == Index)
            {
                return pair.Value;
            }

            index++;
        }
        return null;
    }

    /// <summary>
    /// Example: with a recorded start of 5 and _seq 2, i is 7. If the map holds more than 7
    /// entries, the scan returns the row whose m_Index is 7; otherwise it logs and returns null.
    /// </summary>
    public _Data Get_TableData(int _seq)
    {

        int i = m_Table_Start_Index + _seq;
        // The bound compares i with the number of entries, not with the largest m_Index present.
        if (i >= m_mapStr.Count)
        {
            Util.LogError(GetType().ToString() + "] Get_TableData Index = " + i);
            return null;
        }

        _Data value = null;
        // The loop does not break, so if several rows share m_Index i, the last one enumerated is
        // returned; no match leaves value null.
        foreach (var pair in m_mapStr)
        {
            if (pair.Value.m_Index == i)
            {
                value = pair.Value;
            }
        }

        return value;
    }

    public class _Data
    {
        public int m_Index;         //인덱스 
        public string m_Payment;    //결제모듈
        public int m_ShopCode;      //상품코드
        public byte m_Type;
    }
}
