/*
 * Loads the cook upgrade table. Each row's nine columns go into a _Data stored by ID, and GetData
 * returns that row, or logs an error and returns null for an unknown ID.
 */
using System.Collections.Generic;
using UnityEngine;


public class D_cook_upgrade_attribute : csvLoadModule
{
    /// <summary>
    /// Keyed by the byte ID widened to int; Dictionary.Add throws on a repeated ID.
    /// </summary>
    private Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>();

    public D_cook_upgrade_attribute(string _filename, bool _needCollect_AllCode)
        : base(_filename, _needCollect_AllCode)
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
                // Column 0 is ID, and columns 1–8 hold the harvest time plus the exp, coin, candy
                // and powder amounts in normal and magic pairs. Later cells are dropped.
                switch (i)
                {
                    case 0: ParseV(ref l_Data.ID, l_convertedString); break;
                    case 1: ParseV(ref l_Data.Harvest_Time, l_convertedString); break;
                    case 2: ParseV(ref l_Data.Harvest_Get_Exp, l_convertedString); break;
                    case 3: ParseV(ref l_Data.Harvest_Get_Coin, l_convertedString); break;
                    case 4: ParseV(ref l_Data.Harvest_Magic_Get_Coin, l_convertedString); break;
                    case 5: ParseV(ref l_Data.Harvest_Get_Candy, l_convertedString); break;
                    case 6: ParseV(ref l_Data.Harvest_Magic_Get_Candy, l_convertedString); break;
                    case 7: ParseV(ref l_Data.Harvest_Get_Powder, l_convertedString); break;
                    case 8: ParseV(ref l_Data.Harvest__Magic_Get_Powder, l_convertedString); break;
                }
            }
        }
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
        /// <summary>
        /// A byte, so IDs are limited to 0–255 even though lookups take an int.
        /// </summary>
        public byte ID;
        /// <summary>
        /// Unlike D_cook_attribute, the harvest amounts here are int rather than short.
        /// </summary>
        public int Harvest_Time;
        public int Harvest_Get_Exp;
        public int Harvest_Get_Coin;
        public int Harvest_Magic_Get_Coin;
        public int Harvest_Get_Candy;
        public int Harvest_Magic_Get_Candy;
        public int Harvest_Get_Powder;
        public int Harvest__Magic_Get_Powder;
    }
}
