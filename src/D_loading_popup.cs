/*
 * Loads loading-popup entries keyed by a byte Index, each with a type, three string reference
 * numbers and an image name. It offers lookup by index and a count of the stored entries.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class D_loading_popup : csvLoadModule
{
    Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>();

    public D_loading_popup(string _filename)
        : base(_filename, false)
    {
    }

    protected override void SetData(ref Queue<string> _convertedString)
    {
        // Read once because each Dequeue shrinks Count; columns without a case are consumed and
        // ignored.
        var len = _convertedString.Count;
        var data = new _Data();
        string t;
        for (int seq = 0; seq < len; seq++)
        {
            t = _convertedString.Dequeue();
            switch (seq)
            {
                case (int)_eLoding_Popup.Index:
                    ParseV(ref data.Index, t); break;
                case (int)_eLoding_Popup.Type:
                    ParseV(ref data.Type, t); break;
                case (int)_eLoding_Popup.String_01:
                    ParseV(ref data.String_01, t); break;
                case (int)_eLoding_Popup.String_02:
                    ParseV(ref data.String_02, t); break;
                case (int)_eLoding_Popup.String_03:
                    ParseV(ref data.String_03, t); break;
                case (int)_eLoding_Popup.Img:
                    ParseV(ref data.Img, t); break;
            }
        }
        // Index is a byte, so at most 256 distinct entries can be kept; a repeated Index makes Add
        // throw ArgumentException.
        m_mapStr.Add(data.Index, data);
    }

    /// <summary>
    /// Logs an error and returns null for an unknown index.
    /// </summary>
    public _Data GetData(int _ID)
    {
        if (!m_mapStr.ContainsKey(_ID))
        {
            Util.LogError(GetType().ToString() + " <-- Not Found Code :: " + _ID);
            return null;
        }
        return m_mapStr[_ID];
    }

    /// <summary>
    /// Counts the stored entries. If the indices run from 0 upward without gaps, the valid keys are
    /// 0 to GetCount() - 1.
    /// </summary>
    public int GetCount()
    {
        return m_mapStr.Count;
    }


    public class _Data
    {
        public byte Index;
        public byte Type;         //15초 클리어 1, 30초 클리어 2, 60초 클리어 3
        public int String_01;     //Csv Tool에서 1줄
        public int String_02;     //Csv Tool에서 2줄
        public int String_03;     //Csv Tool에서 3줄
        public string Img;	      //이미지 이름
    }
}
