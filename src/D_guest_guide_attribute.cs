/*
 * Loads guest guide rows into four lists, one per Cha_ID. GetData_Random_bySort picks a random row
 * from the list for a given character ID. Each row carries five start-step string IDs and images,
 * a level range and an ending string ID.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class D_guest_guide_attribute : csvLoadModule
{
    public const byte Max_String_Count = 5;
    /// <summary>
    /// Indexed by Cha_ID, so only IDs 0–3 can be stored or queried; other values throw
    /// IndexOutOfRangeException. A slot stays null until its first row arrives.
    /// </summary>
    private List<_Data>[] m_List = new List<_Data>[4];
    public D_guest_guide_attribute(string _filename)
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
                // Odd columns 1–9 fill Step_Start_String_ID and even columns 2–10 fill
                // Step_Start_Img, so step n uses columns 2n+1 and 2n+2 for n from 0 to 4.
                switch (i)
                {
                    case 0: ParseV(ref l_Data.Cha_ID, l_convertedString); break;
                    case 1: ParseV(ref l_Data.Step_Start_String_ID[0], l_convertedString); break;
                    case 2: ParseV(ref l_Data.Step_Start_Img[0], l_convertedString); break;
                    case 3: ParseV(ref l_Data.Step_Start_String_ID[1], l_convertedString); break;
                    case 4: ParseV(ref l_Data.Step_Start_Img[1], l_convertedString); break;
                    case 5: ParseV(ref l_Data.Step_Start_String_ID[2], l_convertedString); break;
                    case 6: ParseV(ref l_Data.Step_Start_Img[2], l_convertedString); break;
                    case 7: ParseV(ref l_Data.Step_Start_String_ID[3], l_convertedString); break;
                    case 8: ParseV(ref l_Data.Step_Start_Img[3], l_convertedString); break;
                    case 9: ParseV(ref l_Data.Step_Start_String_ID[4], l_convertedString); break;
                    case 10: ParseV(ref l_Data.Step_Start_Img[4], l_convertedString); break;
                    case 11: ParseV(ref l_Data.Start_Lv, l_convertedString); break;
                    case 12: ParseV(ref l_Data.End_Lv, l_convertedString); break;
                    case 13: ParseV(ref l_Data.Step_Ending_String_ID, l_convertedString); break;
                }
            }
        }

        // Rows for the same character are kept in load order, and no duplicate check is made.
        if (m_List[l_Data.Cha_ID] == null)
        {
            m_List[l_Data.Cha_ID] = new List<_Data>();
        }
        m_List[l_Data.Cha_ID].Add(l_Data);
    }

    public _Data GetData_Random_bySort(int _ID)
    {
        if (m_List[_ID] == null)
        {
            return null;
        }

        int slotCount = m_List[_ID].Count;
        // Random.Range with int bounds excludes the maximum, so the index runs from 0 to slotCount
        // − 1. A list exists only after one Add, so it is never empty here.
        int l_Index = UnityEngine.Random.Range(0, slotCount);

        return m_List[_ID][l_Index];
    }

    public class _Data
    {
        public byte Cha_ID;
        public short Start_Lv;
        public short End_Lv;
        public int Step_Ending_String_ID;

        // 아래 2개는 배열입니다. Max_String_Count 개수 만큼 배열에 넣어야 합니다
        public int[] Step_Start_String_ID = new int[Max_String_Count];
        public string[] Step_Start_Img = new string[Max_String_Count];
    }
}
