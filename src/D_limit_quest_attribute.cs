/*
 * Loads rows keyed by quest type, each with a wait time and a pass value. Rows are looked up
 * either by quest type or by position in the map's enumeration.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// limit_quest_attribute
public class D_limit_quest_attribute : csvLoadModule
{
    public Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>();

    public D_limit_quest_attribute(string _filename)
        : base(_filename, false)
    {
    }

    protected override void SetData(ref Queue<string> _convertedString)
    {
        // Read before dequeuing because Count drops with each Dequeue; unmatched columns are
        // discarded.
        var len = _convertedString.Count;
        var data = new _Data();
        string t;
        for (int seq = 0; seq < len; seq++)
        {
            t = _convertedString.Dequeue();

            switch (seq)
            {
                case (int)_eLimit_quest_attr.Quest_Type:
                    ParseV(ref data.Quest_Type, t); break;
                case (int)_eLimit_quest_attr.Wait_Time:
                    ParseV(ref data.Wait_Time, t); break;
                case (int)_eLimit_quest_attr.Pass_Value:
                    ParseV(ref data.Pass_Value, t); break;
            }
        }
        // Quest_Type is both a field and the key, so each type may appear only once; a repeat
        // makes Add throw.
        m_mapStr.Add(data.Quest_Type, data);
    }

    /// <summary>
    /// Logs an error and returns null for an unknown quest type.
    /// </summary>
    public _Data GetData(int Quest_Type)
    {
        if (!m_mapStr.ContainsKey(Quest_Type))
        {
            Util.LogError(GetType().ToString() + " <-- Not Found Code :: " + Quest_Type);
            return null;
        }
        return m_mapStr[Quest_Type];
    }
    /// <summary>
    /// Walks the map counting entries and returns the one at position Index; for example, 1 gives
    /// the second entry enumerated. Out-of-range positions return null.
    /// </summary>
    public _Data GetDataIndex(int Index)
    {
        var index = 0;
        foreach (var pair in m_mapStr)
        {
            if (index == Index)
            {
                return pair.Value;
            }

            index++;
        }
        return null;
    }


    public class _Data
    {
        public int Quest_Type;
        public int Wait_Time;
        public int Pass_Value;
    }
}
