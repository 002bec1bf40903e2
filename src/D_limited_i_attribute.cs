/*
 * Loads per-item-type level limits, one row per type keyed by the byte Type, giving the levels
 * needed to touch, edit, edit scale and sell. GetData returns a type's limits, and _Data.__Log
 * prints them beside a current level supplied by the caller.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//limited_i_attribute
public class D_limited_i_attribute : csvLoadModule
{
    Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>();

    public D_limited_i_attribute(string _filename)
        : base(_filename, false)
    {
    }

    protected override void SetData(ref Queue<string> _convertedString)
    {
        // Captured before the loop because Dequeue lowers Count; cells at positions without a case
        // are dropped.
        var len = _convertedString.Count;
        var data = new _Data();
        string t;

        for (int seq = 0; seq < len; seq++)
        {
            t = _convertedString.Dequeue();
            switch (seq)
            {
                case (int)_eLimit_i_Attribute.Type:
                    ParseV(ref data.Type, t); break;
                case (int)_eLimit_i_Attribute.Touch_Lv:
                    ParseV(ref data.Touch_Lv, t); break;
                case (int)_eLimit_i_Attribute.Edit_Lv:
                    ParseV(ref data.Edit_Lv, t); break;
                case (int)_eLimit_i_Attribute.Edit_Scale_Lv:
                    ParseV(ref data.Edit_Scale_Lv, t); break;
                case (int)_eLimit_i_Attribute.Sale_Lv:
                    ParseV(ref data.Sale_Lv, t); break;
            }
        }
        // Type is widened from byte to the int key; a repeated type makes Add throw
        // ArgumentException.
        m_mapStr.Add(data.Type, data);
    }
    /// <summary>
    /// Logs an error and returns null when the type has no row.
    /// </summary>
    public _Data GetData(int _Type)
    {
        if (!m_mapStr.ContainsKey(_Type))
        {
            Util.LogError(GetType().ToString() + " <-- Not Found Code :: " + _Type);
            return null;
        }
        return m_mapStr[_Type];
    }

    public class _Data
    {
        public byte Type;
        public byte Touch_Lv;
        public byte Edit_Lv;
        public byte Edit_Scale_Lv;
        public byte Sale_Lv;
        /// <summary>
        /// Writes only when Util.IsLoging is set. Type is cast to eDbType so the log shows the enum
        /// member name, or the bare number when no member has that value.
        /// </summary>
        public void __Log(int CurrentLevel)
        {
            if (Util.IsLoging)
            {
                Util.Log(
                    "Limit_i_attr---- Current Level :" + CurrentLevel +
                    "\n_eDbType:" + (eDbType)Type +
                    "\nTouch_Lv:" + Touch_Lv +
                    "\nEdit_Lv:" + Edit_Lv +
                    "\nEdit_Scale_Lv:" + Edit_Scale_Lv +
                    "\nSale_Lv:" + Sale_Lv
                    );
            }
        }
    }
}
