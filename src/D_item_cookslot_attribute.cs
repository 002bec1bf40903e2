/*
 * Loads one _Data per row into a private map keyed by ID, each holding a candy purchase price and
 * a coin sale price, and looks rows up by ID. The second constructor argument is passed to the
 * base class unchanged.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// item_cookslot_attribute
public class D_item_cookslot_attribute : csvLoadModule
{
    Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>();

    public D_item_cookslot_attribute(string _filename, bool _needCollect_AllCode)
        : base(_filename, _needCollect_AllCode)
    {
    }

    protected override void SetData(ref Queue<string> _convertedString)
    {
        // Captured before the loop because each Dequeue lowers Count; columns without a case are
        // read and discarded.
        var len = _convertedString.Count;
        var data = new _Data();
        string t;

        for (int seq = 0; seq < len; seq++)
        {
            t = _convertedString.Dequeue();

            switch (seq)
            {
                case (int)_eCookslot.ID:
                    ParseV(ref data.ID, t); break;
                case (int)_eCookslot.Buy_Candy_Value:
                    ParseV(ref data.Buy_Candy_Value, t); break;
                case (int)_eCookslot.Sale_Coin_Value:
                    ParseV(ref data.Sale_Coin_Value, t); break;
            }
        }
        // A repeated ID makes Add throw ArgumentException, so IDs must be unique in the file.
        m_mapStr.Add(data.ID, data);
    }

    /// <summary>
    /// Logs an error and returns null when no row has the ID, so callers must null-check.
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

    public class _Data
    {
        public int ID;			// 쿠키 코드 번호
        public int Buy_Candy_Value;			// 캔디구입가격
        public int Sale_Coin_Value;			// 코인판매가격
    }
}
