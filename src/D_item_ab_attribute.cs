/*
 * Loads the item table keyed by ID, each row holding a buy type, a price and a value. It offers
 * lookup by ID, a row count, and access by position in the dictionary's enumeration order.
 */
using System.Collections.Generic;
using UnityEngine;

public class D_item_ab_attribute : csvLoadModule
{
    public enum BuyType
    {
        Free = 0,
        Coin = 1,
        Candy = 2,
        Cash = 3,
        Heart = 4,
        Cook = 5,
        /// <summary>
        /// Count equals the number of real buy types listed before it.
        /// </summary>
        Count = 6
    }

    private Dictionary<int, _Data> mDic = new Dictionary<int, _Data>();

    public D_item_ab_attribute(string _filename)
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
                switch (i)
                {
                    case 0: ParseV(ref l_Data.ID, l_convertedString); break;
                    case 1: ParseV(ref l_Data.Buy_Type, l_convertedString); break;
                    case 2: ParseV(ref l_Data.Price, l_convertedString); break;
                    case 3: ParseV(ref l_Data.Value, l_convertedString); break;
                }
            }
        }
        // Dictionary.Add throws on a repeated ID.
        mDic.Add(l_Data.ID, l_Data);
    }

    public int GetCount()
    {
        return mDic.Count;
    }

    /// <summary>
    /// Walks the dictionary counting entries until the position matches, so each call takes up to
    /// GetCount() steps. A negative or too large _Index gives null.
    /// </summary>
    public _Data GetByIndex(int _Index)
    {
        int l_Index = 0;
        foreach (KeyValuePair<int, _Data> l_Data in mDic)
        {
            if (l_Index++ == _Index)
                return l_Data.Value;
        }
        return null;
    }

    public _Data GetData(int _ID)
    {
        if (mDic.ContainsKey(_ID) == false)
        {
            // A miss is logged with Util.Log rather than LogError and returns null.
            Util.Log(this.GetType().ToString() + " <-- Not Found Code :: " + _ID);
            return null;
        }
        return mDic[_ID];
    }

    public class _Data
    {
        public int ID;
        public byte Buy_Type;
        public int Price;
        public short Value;
    }
}
