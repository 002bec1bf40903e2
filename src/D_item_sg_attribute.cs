/*
 * Loads rows into a private map keyed by ID, each with a type, sale price, expansion size and
 * scale, UI keys and count limits, and answers lookups by ID. A missing ID is logged only as a
 * plain message, and only when Util.IsLoging is set, rather than as an error.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// item_sg_attribute
public class D_item_sg_attribute : csvLoadModule
{
    Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>();

    public D_item_sg_attribute(string _filename, bool _needCollect_AllCode)
        : base(_filename, _needCollect_AllCode)
    {
    }
    /// <summary>
    /// Same as the two-argument form with false passed for the base flag.
    /// </summary>
    public D_item_sg_attribute(string _filename)
        : base(_filename, false)
    {
    }
    protected override void SetData(ref Queue<string> _convertedString)
    {
        var len = _convertedString.Count;
        var data = new _Data();
        string t;

        // The column position seq selects the field; cells at positions without a case are read
        // and dropped.
        for (int seq = 0; seq < len; seq++)
        {
            t = _convertedString.Dequeue();

            switch (seq)
            {
                case (int)_eSg_Attribute.ID:
                    ParseV(ref data.ID, t); break;
                case (int)_eSg_Attribute.Type:
                    ParseV(ref data.Type, t); break;
                case (int)_eSg_Attribute.Sale_Coin_Value:
                    ParseV(ref data.Sale_Coin_Value, t); break;
                case (int)_eSg_Attribute.Expand_Size:
                    ParseV(ref data.Expand_Size, t); break;
                case (int)_eSg_Attribute.UI_Route:
                    // UI_Route keeps the raw cell text without going through ParseV.
                    data.UI_Route = t; break;
                case (int)_eSg_Attribute.UI_Icon_Name:
                    ParseV(ref data.UI_Icon_Name, t); break;

                case (int)_eSg_Attribute.Expand_Scale:
                    ParseV(ref data.Expand_Scale, t); break;
                case (int)_eSg_Attribute.Coop_Count:
                    ParseV(ref data.Coop_Count, t); break;
                case (int)_eSg_Attribute.Building_Count:
                    ParseV(ref data.Building_Count, t); break;
            }
        }
        // A repeated ID makes Add throw ArgumentException.
        m_mapStr.Add(data.ID, data);
    }

    /// <summary>
    /// Returns null for an unknown ID, so callers must check the result before reading fields.
    /// </summary>
    public _Data GetData(int _ID)
    {

        if (!m_mapStr.ContainsKey(_ID))
        {
            if (Util.IsLoging)
            {
                Util.Log(GetType().ToString() + " <-- Not Found Code :: " + _ID);
            }
            return null;
        }

        return m_mapStr[_ID];
    }
    /// <summary>
    /// Shortcut for reading Expand_Size by ID. An unknown ID yields 0, which cannot be told apart
    /// from a row whose Expand_Size is 0.
    /// </summary>
    public byte GetExpandSize(int _ID)
    {

        if (!m_mapStr.ContainsKey(_ID))
        {
            if (Util.IsLoging)
            {
                Util.Log(GetType().ToString() + " <-- Not Found Code :: " + _ID);
            }
            return 0;
        }

        return m_mapStr[_ID].Expand_Size;
    }
    public class _Data
    {
        public int ID;			        //건물 코드 번호
        public byte Type;				//서브 게임 타입
        public short Sale_Coin_Value;   //판매가
        public byte Expand_Size;        //확장 크기
        public string UI_Route;         //UI 연결
        public string UI_Icon_Name;     //이름

        // 확장 건물 비율
        public byte Expand_Scale;   //확장 건물 크기
        public int Coop_Count;      //도와준 이웃 지정 카운팅
        public byte Building_Count;  //확장 건물 최대갯수.
    }
}
