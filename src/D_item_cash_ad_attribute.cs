/*
 * Loads a table row by row into m_mapStr, keyed by shop code. It then answers lookups by shop
 * code, by payment string or by position in the dictionary. Each SetData call consumes one row's
 * cell queue and adds one _Data, and the getters only read the dictionary after loading.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//cash_ad_attribute
public class D_item_cash_ad_attribute : csvLoadModule
{
    /// <summary>
    /// Keyed by m_ShopCode, not m_Index, so a second row with the same shop code makes Add throw
    /// ArgumentException.
    /// </summary>
    public Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>();
    public D_item_cash_ad_attribute(string _filename)
        : base(_filename, false)
    {
    }

    protected override void SetData(ref Queue<string> _convertedString)
    {
        // len is read before any dequeuing because Count shrinks with every Dequeue. seq is the
        // column position, matched against the enum values, and cells at positions with no case
        // are consumed and dropped.
        var len = _convertedString.Count;
        var data = new _Data();
        string t;
        for (int seq = 0; seq < len; seq++)
        {
            t = _convertedString.Dequeue();

            switch (seq)
            {
                case (int)_eCashAd_Attribute.Index:
                    ParseV(ref data.m_Index, t); break;
                case (int)_eCashAd_Attribute.Payment:
                    data.m_Payment = Parsing(t); break;
                case (int)_eCashAd_Attribute.ShopCode:
                    ParseV(ref data.m_ShopCode, t); break;

            }
        }
        m_mapStr.Add(data.m_ShopCode, data);
    }

    /// <summary>
    /// Logs an error with the type name and code, then returns null, when no row has that shop
    /// code.
    /// </summary>
    public _Data GetData(int _ID)
    {
        if (!m_mapStr.ContainsKey(_ID))
        {
            Util.LogError(GetType().ToString() + " <-- Not Found Code :: " + _ID);
            return null;
        }

        return m_mapStr[_ID];
    }
    /// <summary>
    /// Linear scan that returns the first entry whose m_Payment equals the argument by string
    /// value, or null when none does.
    /// </summary>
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
    /// <summary>
    /// Returns the entry at a zero-based position in the dictionary's enumeration order; for
    /// example, Index 0 gives the first entry enumerated. Negative or too-large positions fall
    /// through to null.
    /// </summary>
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


    public class _Data
    {
        public int m_Index;         //인덱스 
        public string m_Payment;    //결제모듈
        public int m_ShopCode;      //상품코드
    }
}
