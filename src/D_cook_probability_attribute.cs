/*
 * Loads the secret cook probability table. Each row holds ten slots of probability, secret cook ID
 * and count, stored by Index. Rows with Index 1 or 2 also append their first five secret cook IDs
 * to a flat list. GetSecretRecipe_Max and GetSecretRecipe expose that list for position-based
 * picks. ChefID is not a column; it stays 0 until SetChefID writes it for a stored row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class D_cook_probability_attribute : csvLoadModule
{
    private Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>();
    /// <summary>
    /// Filled in row load order, so with rows 1 and 2 both present it holds ten IDs. Repeated IDs
    /// are kept as repeated entries.
    /// </summary>
    private List<int> m_List_SecretRecipe = new List<int>();

    public D_cook_probability_attribute(string _filename, bool _needCollect_AllCode)
        : base(_filename, _needCollect_AllCode)
    {
    }

    /// <summary>
    /// Each call builds one fresh _Data from one row's cells, taken in queue order.
    /// </summary>
    protected override void SetData(ref Queue<string> _convertedString)
    {
        int l_Count = _convertedString.Count;
        _Data l_Data = new _Data();
        {
            string l_convertedString;
            for (int i = 0; i < l_Count; ++i)
            {
                l_convertedString = _convertedString.Dequeue();
                // Column 0 is Index, then ten triples of probability, ID and count fill columns
                // 1–30. Cells past column 30 are dropped.
                switch (i)
                {
                    case 0: ParseV(ref l_Data.Index, l_convertedString); break;
                    case 1: ParseV(ref l_Data.Cook_Secret_Probability_01, l_convertedString); break;
                    case 2: ParseV(ref l_Data.Cook_Secret_ID_01, l_convertedString); break;
                    case 3: ParseV(ref l_Data.Count_01, l_convertedString); break;
                    case 4: ParseV(ref l_Data.Cook_Secret_Probability_02, l_convertedString); break;
                    case 5: ParseV(ref l_Data.Cook_Secret_ID_02, l_convertedString); break;
                    case 6: ParseV(ref l_Data.Count_02, l_convertedString); break;
                    case 7: ParseV(ref l_Data.Cook_Secret_Probability_03, l_convertedString); break;
                    case 8: ParseV(ref l_Data.Cook_Secret_ID_03, l_convertedString); break;
                    case 9: ParseV(ref l_Data.Count_03, l_convertedString); break;
                    case 10: ParseV(ref l_Data.Cook_Secret_Probability_04, l_convertedString); break;
                    case 11: ParseV(ref l_Data.Cook_Secret_ID_04, l_convertedString); break;
                    case 12: ParseV(ref l_Data.Count_04, l_convertedString); break;
                    case 13: ParseV(ref l_Data.Cook_Secret_Probability_05, l_convertedString); break;
                    case 14: ParseV(ref l_Data.Cook_Secret_ID_05, l_convertedString); break;
                    case 15: ParseV(ref l_Data.Count_05, l_convertedString); break;
                    case 16: ParseV(ref l_Data.Cook_Secret_Probability_06, l_convertedString); break;
                    case 17: ParseV(ref l_Data.Cook_Secret_ID_06, l_convertedString); break;
                    case 18: ParseV(ref l_Data.Count_06, l_convertedString); break;
                    case 19: ParseV(ref l_Data.Cook_Secret_Probability_07, l_convertedString); break;
                    case 20: ParseV(ref l_Data.Cook_Secret_ID_07, l_convertedString); break;
                    case 21: ParseV(ref l_Data.Count_07, l_convertedString); break;
                    case 22: ParseV(ref l_Data.Cook_Secret_Probability_08, l_convertedString); break;
                    case 23: ParseV(ref l_Data.Cook_Secret_ID_08, l_convertedString); break;
                    case 24: ParseV(ref l_Data.Count_08, l_convertedString); break;
                    case 25: ParseV(ref l_Data.Cook_Secret_Probability_09, l_convertedString); break;
                    case 26: ParseV(ref l_Data.Cook_Secret_ID_09, l_convertedString); break;
                    case 27: ParseV(ref l_Data.Count_09, l_convertedString); break;
                    case 28: ParseV(ref l_Data.Cook_Secret_Probability_10, l_convertedString); break;
                    case 29: ParseV(ref l_Data.Cook_Secret_ID_10, l_convertedString); break;
                    case 30: ParseV(ref l_Data.Count_10, l_convertedString); break;
                }
            }
        }
        // Stored before the list step, so a repeated Index makes Add throw and that row adds
        // nothing to the secret list.
        m_mapStr.Add(l_Data.Index, l_Data);

        // 시크릿 Recipe 리스트에 넣는다. (미션 / 이벤트에서 랜덤하게 받기 위한 용도)
        if (l_Data.Index == 1 || l_Data.Index == 2)
        {
            m_List_SecretRecipe.Add(l_Data.Cook_Secret_ID_01);
            m_List_SecretRecipe.Add(l_Data.Cook_Secret_ID_02);
            m_List_SecretRecipe.Add(l_Data.Cook_Secret_ID_03);
            m_List_SecretRecipe.Add(l_Data.Cook_Secret_ID_04);
            m_List_SecretRecipe.Add(l_Data.Cook_Secret_ID_05);
        }
    }

    /// <summary>
    /// Writes ChefID into an already loaded row; an unknown _ID is logged and nothing changes. The
    /// int is cast to byte when stored.
    /// </summary>
    public void SetChefID(int _ID, int ChifID)
    {
        if (m_mapStr.ContainsKey(_ID) == false)
        {
            Util.LogError(this.GetType().ToString() + " <-- Not Found Code :: " + _ID);
            return;
        }
        m_mapStr[_ID].ChefID = (byte)ChifID;
    }

    /// <summary>
    /// Logs an error and returns null for an unknown Index.
    /// </summary>
    public _Data GetData(int _ID)
    {
        if (m_mapStr.ContainsKey(_ID) == false)
        {
            Util.LogError(this.GetType().ToString() + " <-- Not Found Code :: " + _ID);
            return null;
        }
        return m_mapStr[_ID];
    }

    /// <summary>
    /// Upper bound for GetSecretRecipe: valid positions run from 0 to this count minus one. It is 0
    /// when neither row 1 nor row 2 was loaded.
    /// </summary>
    public int GetSecretRecipe_Max()
    {
        return m_List_SecretRecipe.Count;
    }
    /// <summary>
    /// Positions at or past the end give 0 instead of throwing; with ten entries,
    /// GetSecretRecipe(10) returns 0.
    /// </summary>
    public int GetSecretRecipe(int _index)
    {
        if (_index >= m_List_SecretRecipe.Count)
        {
            return 0;
        }
        return m_List_SecretRecipe[_index];
    }


    /// <summary>
    /// One row of the table; the 30 numbered fields mirror columns 1–30.
    /// </summary>
    public class _Data
    {
        public int Index;
        /// <summary>
        /// Set only through SetChefID.
        /// </summary>
        public byte ChefID;
        /// <summary>
        /// Slots 01–10 follow the same pattern: a probability, the secret cook ID and a count, read
        /// from consecutive columns.
        /// </summary>
        public int Cook_Secret_Probability_01;
        public int Cook_Secret_ID_01;
        public int Count_01;
        public int Cook_Secret_Probability_02;
        public int Cook_Secret_ID_02;
        public int Count_02;
        public int Cook_Secret_Probability_03;
        public int Cook_Secret_ID_03;
        public int Count_03;
        public int Cook_Secret_Probability_04;
        public int Cook_Secret_ID_04;
        public int Count_04;
        public int Cook_Secret_Probability_05;
        public int Cook_Secret_ID_05;
        public int Count_05;
        public int Cook_Secret_Probability_06;
        public int Cook_Secret_ID_06;
        public int Count_06;
        public int Cook_Secret_Probability_07;
        public int Cook_Secret_ID_07;
        public int Count_07;
        public int Cook_Secret_Probability_08;
        public int Cook_Secret_ID_08;
        public int Count_08;
        public int Cook_Secret_Probability_09;
        public int Cook_Secret_ID_09;
        public int Count_09;
        public int Cook_Secret_Probability_10;
        public int Cook_Secret_ID_10;
        public int Count_10;
    }
}
