/*
 * Loads roulette decks, each row one _Data with prices and ten item pairs, keyed by Index. While
 * loading, SetData turns the ten per-item probabilities into running totals out of 10000.
 * Get_Pair_byRandom draws a number from 0 to 9999 and returns the first pair whose running total
 * exceeds it, so it depends on that conversion having run. Get_Pair_by_ItemCode finds a pair by
 * type and value instead, and Count_Of reports how many decks were loaded.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class D_item_roulette_attribute : csvLoadModule
{
    /// <summary>
    /// Number of item slots per deck; it sizes the Items array and bounds every loop over it.
    /// </summary>
    public const int Count_Of_Pair = 10;
    /// <summary>
    /// Probabilities are in units of 1/10000. Running totals above this are reported during
    /// loading, and random draws are taken below it.
    /// </summary>
    const int Max_Probablity = 10000;
    //덱 정보
    public Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>();
    public D_item_roulette_attribute(string _filename)
        : base(_filename, false)
    {
    }

    /// <summary>
    /// Columns map to fields through the enum, and the ItemN columns fill Items[N-1]. Those slots
    /// already exist because the _Data constructor creates all ten pairs.
    /// </summary>
    protected override void SetData(ref Queue<string> _convertedString)
    {
        var len = _convertedString.Count;
        var data = new _Data();
        string t;
        for (int seq = 0; seq < len; seq++)
        {
            t = _convertedString.Dequeue();

            switch (seq)
            {
                case (int)_eRoulette_Attribute.Index:
                    ParseV(ref data.Index, t); 
                    break;
                case (int)_eRoulette_Attribute.Buy_Type:
                    ParseV(ref data.Buy_Type, t);
                    break;
                case (int)_eRoulette_Attribute.Price:
                    ParseV(ref data.Price, t);
                    break;
                case (int)_eRoulette_Attribute.Continue_Price:
                    ParseV(ref data.Continue_Price, t);
                    break;
                case (int)_eRoulette_Attribute.Low_Price:
                    ParseV(ref data.Low_Price, t);
                    break;

                case (int)_eRoulette_Attribute.Item1_Type: ParseV(ref data.Items[0]._Type, t); break;
                case (int)_eRoulette_Attribute.Item1_Value: ParseV(ref data.Items[0]._Value, t); break;
                case (int)_eRoulette_Attribute.Item1_Probablity: ParseV(ref data.Items[0]._Probablity, t); break;

                case (int)_eRoulette_Attribute.Item2_Type: ParseV(ref data.Items[1]._Type, t); break;
                case (int)_eRoulette_Attribute.Item2_Value: ParseV(ref data.Items[1]._Value, t); break;
                case (int)_eRoulette_Attribute.Item2_Probablity: ParseV(ref data.Items[1]._Probablity, t); break;

                case (int)_eRoulette_Attribute.Item3_Type: ParseV(ref data.Items[2]._Type, t); break;
                case (int)_eRoulette_Attribute.Item3_Value: ParseV(ref data.Items[2]._Value, t); break;
                case (int)_eRoulette_Attribute.Item3_Probablity: ParseV(ref data.Items[2]._Probablity, t); break;

                case (int)_eRoulette_Attribute.Item4_Type: ParseV(ref data.Items[3]._Type, t); break;
                case (int)_eRoulette_Attribute.Item4_Value: ParseV(ref data.Items[3]._Value, t); break;
                case (int)_eRoulette_Attribute.Item4_Probablity: ParseV(ref data.Items[3]._Probablity, t); break;

                case (int)_eRoulette_Attribute.Item5_Type: ParseV(ref data.Items[4]._Type, t); break;
                case (int)_eRoulette_Attribute.Item5_Value: ParseV(ref data.Items[4]._Value, t); break;
                case (int)_eRoulette_Attribute.Item5_Probablity: ParseV(ref data.Items[4]._Probablity, t); break;

                case (int)_eRoulette_Attribute.Item6_Type: ParseV(ref data.Items[5]._Type, t); break;
                case (int)_eRoulette_Attribute.Item6_Value: ParseV(ref data.Items[5]._Value, t); break;
                case (int)_eRoulette_Attribute.Item6_Probablity: ParseV(ref data.Items[5]._Probablity, t); break;

                case (int)_eRoulette_Attribute.Item7_Type: ParseV(ref data.Items[6]._Type, t); break;
                case (int)_eRoulette_Attribute.Item7_Value: ParseV(ref data.Items[6]._Value, t); break;
                case (int)_eRoulette_Attribute.Item7_Probablity: ParseV(ref data.Items[6]._Probablity, t); break;

                case (int)_eRoulette_Attribute.Item8_Type: ParseV(ref data.Items[7]._Type, t); break;
                case (int)_eRoulette_Attribute.Item8_Value: ParseV(ref data.Items[7]._Value, t); break;
                case (int)_eRoulette_Attribute.Item8_Probablity: ParseV(ref data.Items[7]._Probablity, t); break;

                case (int)_eRoulette_Attribute.Item9_Type: ParseV(ref data.Items[8]._Type, t); break;
                case (int)_eRoulette_Attribute.Item9_Value: ParseV(ref data.Items[8]._Value, t); break;
                case (int)_eRoulette_Attribute.Item9_Probablity: ParseV(ref data.Items[8]._Probablity, t); break;

                case (int)_eRoulette_Attribute.Item10_Type: ParseV(ref data.Items[9]._Type, t); break;
                case (int)_eRoulette_Attribute.Item10_Value: ParseV(ref data.Items[9]._Value, t); break;
                case (int)_eRoulette_Attribute.Item10_Probablity: ParseV(ref data.Items[9]._Probablity, t); break;

                case (int)_eRoulette_Attribute._Description: ParseV(ref data._Description, t); break;
                case (int)_eRoulette_Attribute._Deck_StringNo: ParseV(ref data._Deck_StringNo, t); break;
            }
        }
        /////// 확률계산.
        short sum = 0;
        // Example: slot probabilities 3000, 2000 and 5000, followed by zeros, become 3000, 5000,
        // 10000, 10000 and so on. After this loop, _Probablity holds the running total, not the
        // slot's own share.
        for (int i = 0; i < Count_Of_Pair; i++)
        {
            sum += data.Items[i]._Probablity;
            data.Items[i]._Probablity = sum;
            // An overflowing deck is only logged with its index and slot and is still stored.
            // Slots whose preceding total already reaches 10000 can never be drawn.
            if (sum > Max_Probablity)
            {
                Util.LogError(" Probablity Over Error!!  \n ->  Index = " + data.Index + "/ Seq = " + i);
            }
        }
        // Index is a byte widened to the int key; a repeated Index makes Add throw
        // ArgumentException.
        m_mapStr.Add(data.Index, data);
    }


    /////// 룰렛 정보 ( 덱 정보,, _Data 는  10개의 아이템 정보를 가지고 있고 GetData는 덱 정보를 리턴해줌)
    /////// 이 GetData로 불러온 10개의 정보중에 어떤것!!을 구매했는지가 중요!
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
    /// 룰렛 도전시, 랜덤 한 결과를 준다.(정보)
    /// </summary>
    /// <param name="_ID"></param>
    /// <returns></returns>
    public _Data._Pair Get_Pair_byRandom(int _ID)
    {
        _Data val = GetData(_ID);
        if (val == null)
            return null;

        // Random.Range with int arguments excludes the upper bound, so draw lies between 0 and
        // 9999.
        short draw = (short)UnityEngine.Random.Range(0, Max_Probablity);

        _Data._Pair result = null;
        // With totals 3000, 5000 and 10000, a draw of 4500 picks Items[1] and 9999 picks Items[2].
        // Zero-probability slots repeat the previous total and are never chosen. If the last total
        // is under 10000, draws at or above it leave result null.
        for (int i = 0; i < Count_Of_Pair; i++)
        {
            if (draw < val.Items[i]._Probablity)
            {
                result = val.Items[i];
                break;
            }
        }
        
        return result;
    }

    /// <summary>
    /// Returns the first slot whose _Type and _Value both match; if none matches, it logs an error
    /// and returns null. A missing deck returns null after GetData's own log. The returned pair's
    /// _Probablity is the running total, not the slot's share.
    /// </summary>
    public _Data._Pair Get_Pair_by_ItemCode(int _Deck_Index, int _Type, int _Value)
    {
        _Data val = GetData(_Deck_Index);
        if (val == null)
            return null;

        bool islfound = false;
        _Data._Pair result = null;
        
        for (int i = 0; i < Count_Of_Pair; i++)
        {
            if (_Type == val.Items[i]._Type
                && _Value == val.Items[i]._Value
            )
            {
                result = val.Items[i];
                islfound = true;
                break;
            }
        }
        if (!islfound)
        {
            Util.LogError("Can not Found Type = " + _Type + ",value = " + _Value);
        }
        return result;
    }

    /// <summary>
    /// Number of decks loaded, not the number of pairs.
    /// </summary>
    public int Count_Of()
    {
        return m_mapStr.Count;
    }



    public class _Data
    {
        public byte Index;
        public byte Buy_Type;
        public int Price;
        public int Continue_Price;
        public int Low_Price;
        public _Pair[] Items;
        public int _Description;
        public int _Deck_StringNo;

        /// <summary>
        /// Every deck starts with ten non-null pairs tagged with their slot number in _seq, so
        /// SetData can write through Items[i] directly.
        /// </summary>
        public _Data()
        {
            Items = new _Pair[Count_Of_Pair];
            for (int i = 0; i < Count_Of_Pair; i++)
            {
                Items[i] = new _Pair();
                Items[i]._seq = (byte)i;
            }
        }
        public class _Pair
        {
            public byte _seq;
            public byte _Type;
            public int _Value;
            public short _Probablity;
        }
    };
}
