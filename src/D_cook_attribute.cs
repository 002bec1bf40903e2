/*
 * Loads the cook table. SetData reads 27 columns into a _Data with three CGrade upgrade steps and
 * sums their Upgrade_Count into _Total_Count. It may shorten Harvest_Time for offline play, copies
 * the display name from the string item table and stores the row by ID. Because of that name
 * lookup, csvLoader.m_string_item must already be loaded when this table is read.
 * _Data.Get_Grade_by_Exp turns an accumulated amount into a grade index using the same cumulative
 * counts.
 */
using System.Collections.Generic;
using UnityEngine;

public class D_cook_attribute : csvLoadModule
{
    /// <summary>
    /// Number of CGrade steps per cook. It is also the grade Get_Grade_by_Exp returns once every
    /// step is passed.
    /// </summary>
    public const byte _Max_Grade = 3;
    private Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>();

    public D_cook_attribute(string _filename, bool _needCollect_AllCode)
        : base(_filename, _needCollect_AllCode)
    {
    }

    protected override void SetData(ref Queue<string> _convertedString)
    {
        int l_Count = _convertedString.Count;
        _Data l_Data = new _Data();
        // The _Grade elements start null and must be created before the ref parses into their
        // fields.
        for (int i = 0; i < _Max_Grade; ++i)
        {
            l_Data._Grade[i] = new CGrade();
        }

        {
            string l_convertedString;
            for (int i = 0; i < l_Count; ++i)
            {
                l_convertedString = _convertedString.Dequeue();
                // Columns 0–14 fill the flat fields in order. Columns 15–26 fill the three grades,
                // four columns each: Upgrade_Count, Bonus_Type, Bonus_Value, Pass_Value.
                switch (i)
                {
                    case 0: ParseV(ref l_Data.ID, l_convertedString); break;
                    case 1: ParseV(ref l_Data.Buy_Type, l_convertedString); break;
                    case 2: ParseV(ref l_Data.Buy_Value, l_convertedString); break;
                    case 3: ParseV(ref l_Data.Harvest_Time, l_convertedString); break;
                    case 4: ParseV(ref l_Data.Harvest_Get_Exp, l_convertedString); break;
                    case 5: ParseV(ref l_Data.Harvest_Get_Coin_Probability, l_convertedString); break;
                    case 6: ParseV(ref l_Data.Harvest_Get_Coin, l_convertedString); break;
                    case 7: ParseV(ref l_Data.Harvest_Magic_Get_Coin, l_convertedString); break;
                    case 8: ParseV(ref l_Data.Harvest_Get_Candy_Probability, l_convertedString); break;
                    case 9: ParseV(ref l_Data.Harvest_Get_Candy, l_convertedString); break;
                    case 10: ParseV(ref l_Data.Harvest_Magic_Get_Candy, l_convertedString); break;
                    case 11: ParseV(ref l_Data.Harvest_Get_Powder, l_convertedString); break;
                    case 12: ParseV(ref l_Data.Harvest__Magic_Get_Powder, l_convertedString); break;
                    case 13: ParseV(ref l_Data.Chef_ID, l_convertedString); break;
                    case 14: ParseV(ref l_Data.Cook_Type, l_convertedString); break;
                    case 15: ParseV(ref l_Data._Grade[0].Upgrade_Count, l_convertedString); break;
                    case 16: ParseV(ref l_Data._Grade[0].Bonus_Type, l_convertedString); break;
                    case 17: ParseV(ref l_Data._Grade[0].Bonus_Value, l_convertedString); break;
                    case 18: ParseV(ref l_Data._Grade[0].Pass_Value, l_convertedString); break;
                    case 19: ParseV(ref l_Data._Grade[1].Upgrade_Count, l_convertedString); break;
                    case 20: ParseV(ref l_Data._Grade[1].Bonus_Type, l_convertedString); break;
                    case 21: ParseV(ref l_Data._Grade[1].Bonus_Value, l_convertedString); break;
                    case 22: ParseV(ref l_Data._Grade[1].Pass_Value, l_convertedString); break;
                    case 23: ParseV(ref l_Data._Grade[2].Upgrade_Count, l_convertedString); break;
                    case 24: ParseV(ref l_Data._Grade[2].Bonus_Type, l_convertedString); break;
                    case 25: ParseV(ref l_Data._Grade[2].Bonus_Value, l_convertedString); break;
                    case 26: ParseV(ref l_Data._Grade[2].Pass_Value, l_convertedString); break;
                }
            }
        }

        // Total Count 최대 성장값을 계산.
        for (int i = 0; i < _Max_Grade; ++i)
        {
            // Sum of all steps; with Upgrade_Count 10, 20 and 30 this gives 60.
            l_Data._Total_Count += l_Data._Grade[i].Upgrade_Count;
		}
		
		// 시간을 짧게 해주자.
		{
			GameObject l_Obj = GameObject.Find("GameInfo");
			if (l_Obj != null) {
				GameInfo l_Info = l_Obj.GetComponent<GameInfo>();
				// Harvest_Time is forced to 5 only when a GameInfo object exists, TryOnline is
				// false and short_HarvestTime is true; otherwise the table value stays.
				if ( !l_Info.TryOnline &&
				     l_Info.short_HarvestTime) {
					l_Data.Harvest_Time = 5;
				}
			}
		}


        // Uses the cook ID as the string item key, so every cook ID needs a matching string item
        // row.
        D_string_item._Data l_sItem = csvLoader.m_string_item.GetData(l_Data.ID);
        l_Data.Title = l_sItem.Name;

        // Dictionary.Add throws on a repeated cook ID.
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

    public class CGrade
    {
        public int Upgrade_Count;
        public byte Bonus_Type;
        public int Bonus_Value;
        public short Pass_Value;
    }

    public class _Data
    {
        public int ID;
        public byte Buy_Type;
        public short Buy_Value;
        public int Harvest_Time;
        public short Harvest_Get_Exp;
        public short Harvest_Get_Coin_Probability;
        public short Harvest_Get_Coin;
        public short Harvest_Magic_Get_Coin;
        public short Harvest_Get_Candy_Probability;
        public short Harvest_Get_Candy;
        public short Harvest_Magic_Get_Candy;
        public short Harvest_Get_Powder;
        public short Harvest__Magic_Get_Powder;
        public byte Chef_ID;
        public byte Cook_Type;
        public string Title;
        public int _Total_Count;

        public CGrade[] _Grade = new CGrade[_Max_Grade];

        /// <summary>
        /// Walks the grades adding each Upgrade_Count and returns the first index whose running
        /// total exceeds _Exp. With counts 10, 20, 30: _Exp 5 gives 0, _Exp 10 gives 1 (10 is not
        /// below 10), _Exp 59 gives 2, and _Exp 60 or more gives 3.
        /// </summary>
        public byte Get_Grade_by_Exp(int _Exp)
        {
            byte l_Grade = _Max_Grade;
			int l_Count_total = 0;
            for (byte i = 0; i < _Max_Grade; ++i)
            {
				l_Count_total +=  _Grade[i].Upgrade_Count;
				if (_Exp < l_Count_total)
                {
                    l_Grade = i;
                    break;
                }
            }
			return l_Grade;
        }
    }
}
