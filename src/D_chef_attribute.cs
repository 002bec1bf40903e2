/*
 * Loads the chef table. SetData turns each row into a _Data with two missions, five normal cook
 * IDs and one secret cook ID. It then counts the non-zero cook slots, bumps a shared total and
 * stores the row by ID. GetData looks a chef up by ID and logs an error on a miss.
 * _Data.Get_Index_By_Cook_ID maps a cook ID to its slot in that chef's list, with the secret slot
 * placed after the normal ones.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class D_chef_attribute : csvLoadModule
{
    /// <summary>
    /// Sets both the Cook_ID array length and the index that Get_Index_By_Cook_ID returns for the
    /// secret slot.
    /// </summary>
    public const byte _Max_Cook = 5;
    public const byte _Max_Cook_Secret = 1;
    private Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>();

    public D_chef_attribute(string _filename)
        : base(_filename)
    {
    }

    /// <summary>
    /// Static, so every instance shares it; it counts each row that reaches the increment in
    /// SetData across all loads.
    /// </summary>
    public static byte _Chef_Total_Count = 0;
    protected override void SetData(ref Queue<string> _convertedString)
    {
        int l_Count = _convertedString.Count;
        _Data l_Data = new _Data();
        {
            // The Missions array starts with null elements. They must exist before the ref parses
            // into their fields below, or those cases would throw a NullReferenceException.
            l_Data.Missions[0] = new _Mission();
            l_Data.Missions[1] = new _Mission();
        }


        {
            string l_convertedString;
            for (int i = 0; i < l_Count; ++i)
            {
                l_convertedString = _convertedString.Dequeue();
                // Columns map by position: 0–1 are chef fields, 2–5 and 6–9 the two missions,
                // 10–11 the price, 12–16 normal cooks, 17 the secret cook and 18–19 flags. Extra
                // cells are dropped.
                switch (i)
                {
                    case 0: ParseV(ref l_Data.ID, l_convertedString); break;
                    case 1: ParseV(ref l_Data.Require_Level, l_convertedString); break;
                        // 첫 번째 미션
                    case 2: ParseV(ref l_Data.Missions[0].Type, l_convertedString); break;
                    case 3: ParseV(ref l_Data.Missions[0].ID, l_convertedString); break;
                    case 4: ParseV(ref l_Data.Missions[0].Value, l_convertedString); break;
                    case 5: ParseV(ref l_Data.Missions[0].Pass_Value, l_convertedString); break;
                    // 두 번째 미션
                    case 6: ParseV(ref l_Data.Missions[1].Type, l_convertedString); break;
                    case 7: ParseV(ref l_Data.Missions[1].ID, l_convertedString); break;
                    case 8: ParseV(ref l_Data.Missions[1].Value, l_convertedString); break;
                    case 9: ParseV(ref l_Data.Missions[1].Pass_Value, l_convertedString); break;
                    // 셰프 가격
                    case 10: ParseV(ref l_Data.PayType, l_convertedString); break;
                    case 11: ParseV(ref l_Data.Price, l_convertedString); break;
                    // 해당 캐릭터가 세프로서 가능한 요리
                    case 12: ParseV(ref l_Data.Cook_ID[0], l_convertedString); break;
                    case 13: ParseV(ref l_Data.Cook_ID[1], l_convertedString); break;
                    case 14: ParseV(ref l_Data.Cook_ID[2], l_convertedString); break;
                    case 15: ParseV(ref l_Data.Cook_ID[3], l_convertedString); break;
                    case 16: ParseV(ref l_Data.Cook_ID[4], l_convertedString); break;
                    // 시크릿 요리
                    case 17: ParseV(ref l_Data.Cook_Secret_ID[0], l_convertedString); break;
                    // Is_Shop
                    case 18: ParseV(ref l_Data.Is_Shop, l_convertedString); break;
                    // Is_Event_Chef
                    case 19: ParseV(ref l_Data.Is_Event_Chef, l_convertedString); break;
                }
            }
        }

        // Normal Cook 갯수
        l_Data._Count_Of_Normal_Cook = 0;
        // A zero Cook_ID marks an empty slot, so Cook_ID {101, 102, 0, 0, 0} gives a count of 2.
        // Gaps are skipped rather than treated as the end of the list.
        for (int i = 0; i < _Max_Cook; ++i)
        {
            if (l_Data.Cook_ID[i] == 0)
                continue;

            ++l_Data._Count_Of_Normal_Cook;
        }

        ++_Chef_Total_Count;
        // Dictionary.Add throws on a repeated chef ID.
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

    public class _Mission
    {
        public byte Type;
        public int ID;
        public int Value;
        public byte Pass_Value;
    }
    public class _Data
    {
        public int ID;
        public byte Require_Level;
        public byte PayType;
        public int Price;
        public _Mission[] Missions = new _Mission[2];
        public int[] Cook_ID = new int[_Max_Cook];
        public int[] Cook_Secret_ID = new int[_Max_Cook_Secret];
        public byte Is_Shop;
        public byte Is_Event_Chef;

        // 이 셰프가 가지고 있는 일반 레시피 요리 갯수
        public byte _Count_Of_Normal_Cook;

        /// <summary>
        /// Scans the five normal slots first and returns the first match, 0–4. Failing that, a
        /// match on the secret cook returns 5 (_Max_Cook). With no match it logs when Util.IsLoging
        /// is set and returns 0.
        /// </summary>
        public byte Get_Index_By_Cook_ID(int _Cook_ID)
        {
            int l_Index = -1;
            for (int i = 0; i < D_chef_attribute._Max_Cook; ++i)
            {
                if (this.Cook_ID[i] == _Cook_ID)
                {
                    l_Index = i;
                    break;
                }
            }

            // 일반 요리에 없는 경우, 시크릿을 확인해보자.
            if (l_Index == -1)
            {
                if (this.Cook_Secret_ID[0] == _Cook_ID)
                {
                    l_Index = D_chef_attribute._Max_Cook;
                }
            }

            if ( l_Index == -1 )
            {
                if (Util.IsLoging)
                {
                    Util.Log(" ERROR !! chef ID= " + this.ID +", Cook ID =" + _Cook_ID);
                }
                return 0;
            }


            return (byte)l_Index;
        }
    }
}
