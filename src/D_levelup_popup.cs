/*
 * Loads one row per level into a map keyed by level, each holding a string reference number and up
 * to eight item codes. GetData returns the row for a given level. Max_Count fixes the item array
 * size, used both by _Data and by the eight column cases.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class D_levelup_popup : csvLoadModule
{
    /// <summary>
    /// Keys are long while Level is a byte, so the byte is widened on Add. GetData accepts any
    /// long, but only keys from 0 to 255 can ever be found.
    /// </summary>
    Dictionary<long, _Data> m_mapStr = new Dictionary<long, _Data>();

    /// <summary>
    /// Must match the number of Buy_Item column cases, since Buy_Item_01 to Buy_Item_08 fill slots
    /// 0 to 7.
    /// </summary>
    public const int Max_Count = 8;
    public D_levelup_popup(string _filename)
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
                case (int)_eLvUp_attr.Level:
                    ParseV(ref data.Level, t); break;
                case (int)_eLvUp_attr.String:
                    ParseV(ref data.String, t); break;
                case (int)_eLvUp_attr.Buy_Item_01:
                    ParseV(ref data.Buy_Item[0], t); break;
                case (int)_eLvUp_attr.Buy_Item_02:
                    ParseV(ref data.Buy_Item[1], t); break;
                case (int)_eLvUp_attr.Buy_Item_03:
                    ParseV(ref data.Buy_Item[2], t); break;
                case (int)_eLvUp_attr.Buy_Item_04:
                    ParseV(ref data.Buy_Item[3], t); break;
                case (int)_eLvUp_attr.Buy_Item_05:
                    ParseV(ref data.Buy_Item[4], t); break;
                case (int)_eLvUp_attr.Buy_Item_06:
                    ParseV(ref data.Buy_Item[5], t); break;
                case (int)_eLvUp_attr.Buy_Item_07:
                    ParseV(ref data.Buy_Item[6], t); break;
                case (int)_eLvUp_attr.Buy_Item_08:
                    ParseV(ref data.Buy_Item[7], t); break;
            }
        }
        // A repeated Level makes Add throw ArgumentException.
        m_mapStr.Add(data.Level, data);
    }

    /// <summary>
    /// Logs an error and returns null when no row exists for the level.
    /// </summary>
    public _Data GetData(long _level)
    {

        if (!m_mapStr.ContainsKey(_level))
        {
            Util.LogError(GetType().ToString() + " <-- Not Found Code :: " + _level);

            return null;
        }
        return m_mapStr[_level];
    }

    public class _Data
    {
        public byte Level;
        public int String;			// 스트렁 참조번호
        /// <summary>
        /// Allocated per instance by the field initializer, so each row has its own eight slots;
        /// columns missing from a row leave their slot at 0.
        /// </summary>
        public int[] Buy_Item = new int[D_levelup_popup.Max_Count];
    }
}
