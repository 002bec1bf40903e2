/*
 * Loads the item table keyed by ID. Each row gives a type, a value, a UI route string and an icon
 * name, and GetData returns the row or logs an error and returns null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class D_item_c_attribute : csvLoadModule
{
    private Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>();

    public D_item_c_attribute(string _filename, bool _needCollect_AllCode)
        : base(_filename, _needCollect_AllCode)
    {
    }

    /// <summary>
    /// Uses the base constructor that takes only the file name.
    /// </summary>
    public D_item_c_attribute(string _filename)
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
                switch (i)
                {
                    case 0: ParseV(ref l_Data.ID, l_convertedString); break;
                    case 1: ParseV(ref l_Data.Type, l_convertedString); break;
                    case 2: ParseV(ref l_Data.Value, l_convertedString); break;
                    // Column 3 is stored as the raw cell string without going through ParseV,
                    // unlike column 4.
                    case 3: l_Data.UI_Route = l_convertedString; break;
                    case 4: ParseV(ref l_Data.UI_Icon_Name, l_convertedString); break;
                }
            }
        }

        // Dictionary.Add throws on a repeated ID. Rows with fewer than five cells keep null
        // strings for the missing UI fields.
        m_mapStr.Add(l_Data.ID, l_Data);
    }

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
        public int ID;
        public byte Type;
        public int Value;
        public string UI_Route;
        public string UI_Icon_Name;
    }
}
