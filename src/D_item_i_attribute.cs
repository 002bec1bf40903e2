//item_i_attribute
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Holds the per-item attribute table. Each row parsed by SetData becomes one _Data keyed by ID in
/// m_mapStr, with times, experience, coin and candy rewards, upgrade rules, UI keys, per-level
/// scales and kitchen powder values; GetData is the read path.
/// </summary>
public class D_item_i_attribute : csvLoadModule
{
    /// <summary>
    /// Public, so other code can read or change entries directly; keys are row IDs and must be
    /// unique because SetData uses Add.
    /// </summary>
    public Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>();

    public D_item_i_attribute(string _filename)
        : base(_filename, false)
    {
    }

    /// <summary>
    /// Consumes one row. Every cell is dequeued in column order and its position decides which
    /// field receives it, so the enum values must match the CSV column order; cells at positions
    /// with no case are dropped.
    /// </summary>
    protected override void SetData(ref Queue<string> _convertedString)
    {
        // Captured once because Dequeue lowers Count on each pass; reading Count in the loop
        // condition would stop partway through the row.
        var len = _convertedString.Count;
        var data = new _Data();
        string t;

        for (int seq = 0; seq < len; seq++)
        {
            t = _convertedString.Dequeue();

            switch (seq)
            {
                case (int)_eItem_i_Attribute.ID:
                    // ParseV receives the field by ref, so the field's declared type (int, byte,
                    // short, float or string) selects which overload fills it.
                    ParseV(ref data.ID, t); break;
                case (int)_eItem_i_Attribute.Layer_Type:
                    ParseV(ref data.Layer_Type, t); break;
                case (int)_eItem_i_Attribute.DB_Type:
                    ParseV(ref data.DB_Type, t); break;
                case (int)_eItem_i_Attribute.Social_Type:
                    ParseV(ref data.Social_Type, t); break;
                case (int)_eItem_i_Attribute.Building_Time:
                    ParseV(ref data.Building_Time, t); break;
                case (int)_eItem_i_Attribute.Building_Get_Exp:
                    ParseV(ref data.Building_Get_Exp, t); break;
                case (int)_eItem_i_Attribute.Sale_Coin_Value:
                    ParseV(ref data.Sale_Coin_Value, t); break;
                case (int)_eItem_i_Attribute.Harvest_Time:
                    ParseV(ref data.Harvest_Time, t); break;
                case (int)_eItem_i_Attribute.Harvest_Coop_Time:
                    ParseV(ref data.Harvest_Coop_Time, t); break;
                case (int)_eItem_i_Attribute.Harvest_Get_Exp:
                    ParseV(ref data.Harvest_Get_Exp, t); break;
                case (int)_eItem_i_Attribute.Harvest_Coop_Get_Exp:
                    ParseV(ref data.Harvest_Coop_Get_Exp, t); break;
                case (int)_eItem_i_Attribute.Harvest_Coop_F_Get_exp:
                    ParseV(ref data.Harvest_Coop_F_Get_exp, t); break;
                case (int)_eItem_i_Attribute.Harvest_Get_Coin_Probability:
                    ParseV(ref data.Harvest_Get_Coin_Probability, t); break;
                case (int)_eItem_i_Attribute.Harvest_Get_Coin:
                    ParseV(ref data.Harvest_Get_Coin, t); break;
                case (int)_eItem_i_Attribute.Harvest_Coop_Get_Coin:
                    ParseV(ref data.Harvest_Coop_Get_Coin, t); break;
                case (int)_eItem_i_Attribute.Harvest_Coop_F_Get_Coin:
                    ParseV(ref data.Harvest_Coop_F_Get_Coin, t); break;
                case (int)_eItem_i_Attribute.Harvest_Get_Candy_Probability:
                    ParseV(ref data.Harvest_Get_Candy_Probability, t); break;
                case (int)_eItem_i_Attribute.Harvest_Get_Candy:
                    ParseV(ref data.Harvest_Get_Candy, t); break;
                case (int)_eItem_i_Attribute.Harvest_Coop_Get_Candy:
                    ParseV(ref data.Harvest_Coop_Get_Candy, t); break;
                case (int)_eItem_i_Attribute.Is_Upgrade:
                    // The upgrade flag and limit type are bytes; the limit value and price are
                    // short and the target item code is int, which bounds what each column can
                    // hold.
                    ParseV(ref data.Is_Upgrade, t); break;
                case (int)_eItem_i_Attribute.Upgrade_Limit_Type:
                    ParseV(ref data.Upgrade_Limit_Type, t); break;
                case (int)_eItem_i_Attribute.Upgrade_Limit_Value:
                    ParseV(ref data.Upgrade_Limit_Value, t); break;
                case (int)_eItem_i_Attribute.Upgrade_Buy_Type:
                    ParseV(ref data.Upgrade_Buy_Type, t); break;
                case (int)_eItem_i_Attribute.Upgrade_Buy_Value:
                    ParseV(ref data.Upgrade_Buy_Value, t); break;
                case (int)_eItem_i_Attribute.Upgrade_Item_ID:
                    ParseV(ref data.Upgrade_Item_ID, t); break;
                case (int)_eItem_i_Attribute.UI_Route:
                    // UI_Route keeps the raw cell text and bypasses ParseV, unlike UI_Icon_Name
                    // below.
                    data.UI_Route = t; break;
                case (int)_eItem_i_Attribute.UI_Icon_Name:
                    ParseV(ref data.UI_Icon_Name, t); break;

                // Special Count 단순 Seq카운팅 용도
                case (int)_eItem_i_Attribute.Special_Count:
                    ParseV(ref data.Special_Count, t); break;
                case (int)_eItem_i_Attribute.IsRotate:
                    ParseV(ref data.IsRotate, t); break;
                    
                // Each level pairs a float scale with byte X and Y sizes; level 3 has only the X
                // and Y columns here.
                case (int)_eItem_i_Attribute.Scale_1:
                    ParseV(ref data.Scale_1, t); break;
                case (int)_eItem_i_Attribute.Scale_1_X:
                    ParseV(ref data.Scale_1_X, t); break;
                case (int)_eItem_i_Attribute.Scale_1_Y:
                    ParseV(ref data.Scale_1_Y, t); break;

                    
                case (int)_eItem_i_Attribute.Scale_2:
                    ParseV(ref data.Scale_2, t); break;
                case (int)_eItem_i_Attribute.Scale_2_X:
                    ParseV(ref data.Scale_2_X, t); break;
                case (int)_eItem_i_Attribute.Scale_2_Y:
                    ParseV(ref data.Scale_2_Y, t); break;
                case (int)_eItem_i_Attribute.Scale_3_X:
                    ParseV(ref data.Scale_3_X, t); break;
                case (int)_eItem_i_Attribute.Scale_3_Y:
                    ParseV(ref data.Scale_3_Y, t); break;


                case (int)_eItem_i_Attribute.Scale_4:
                    ParseV(ref data.Scale_4, t); break;
                case (int)_eItem_i_Attribute.Scale_4_X:
                    ParseV(ref data.Scale_4_X, t); break;
                case (int)_eItem_i_Attribute.Scale_4_Y:
                    ParseV(ref data.Scale_4_Y, t); break;


                case (int)_eItem_i_Attribute.Scale_5:
                    ParseV(ref data.Scale_5, t); break;
                case (int)_eItem_i_Attribute.Scale_5_X:
                    ParseV(ref data.Scale_5_X, t); break;
                case (int)_eItem_i_Attribute.Scale_5_Y:
                    ParseV(ref data.Scale_5_Y, t); break;


                case (int)_eItem_i_Attribute.Scale_6:
                    ParseV(ref data.Scale_6, t); break;
                case (int)_eItem_i_Attribute.Scale_6_X:
                    ParseV(ref data.Scale_6_X, t); break;
                case (int)_eItem_i_Attribute.Scale_6_Y:
                    ParseV(ref data.Scale_6_Y, t); break;


                case (int)_eItem_i_Attribute.Scale_7:
                    ParseV(ref data.Scale_7, t); break;
                case (int)_eItem_i_Attribute.Scale_7_X:
                    ParseV(ref data.Scale_7_X, t); break;
                case (int)_eItem_i_Attribute.Scale_7_Y:
                    ParseV(ref data.Scale_7_Y, t); break;


                case (int)_eItem_i_Attribute.Scale_8:
                    ParseV(ref data.Scale_8, t); break;
                case (int)_eItem_i_Attribute.Scale_8_X:
                    ParseV(ref data.Scale_8_X, t); break;
                case (int)_eItem_i_Attribute.Scale_8_Y:
                    ParseV(ref data.Scale_8_Y, t); break;


                case (int)_eItem_i_Attribute.Scale_9:
                    ParseV(ref data.Scale_9, t); break;
                case (int)_eItem_i_Attribute.Scale_9_X:
                    ParseV(ref data.Scale_9_X, t); break;
                case (int)_eItem_i_Attribute.Scale_9_Y:
                    ParseV(ref data.Scale_9_Y, t); break;


                case (int)_eItem_i_Attribute.Scale_10:
                    ParseV(ref data.Scale_10, t); break;
                case (int)_eItem_i_Attribute.Scale_10_X:
                    ParseV(ref data.Scale_10_X, t); break;
                case (int)_eItem_i_Attribute.Scale_10_Y:
                    ParseV(ref data.Scale_10_Y, t); break;

                case (int)_eItem_i_Attribute.Scale_11:
                    ParseV(ref data.Scale_11, t); break;
                case (int)_eItem_i_Attribute.Scale_11_X:
                    ParseV(ref data.Scale_11_X, t); break;
                case (int)_eItem_i_Attribute.Scale_11_Y:
                    ParseV(ref data.Scale_11_Y, t); break;
                // The last three columns fill the upgrade candy cost and the two kitchen powder
                // fields.
                case (int)_eItem_i_Attribute.Need_Candy:
                    ParseV(ref data.Need_Candy, t); break;
                case (int)_eItem_i_Attribute.Require_Powder:
                    ParseV(ref data.Require_Powder, t); break;
                case (int)_eItem_i_Attribute.PowderPoint:
                    ParseV(ref data.PowderPoint, t); break;
            }
        }
        // Runs after every column is parsed, so the values written below replace what the CSV
        // gave. GameObject.Find looks up an active object by name, and when none exists the row
        // keeps its CSV times.
        GameObject GameInfo = GameObject.Find("GameInfo");
        if (GameInfo != null)
        {
            GameInfo gi = GameInfo.GetComponent<GameInfo>();
            // The override applies only when TryOnline is false and short_HarvestTime is true.
            if (!gi.TryOnline)
            {
                if (gi.short_HarvestTime)
                {
                    // Only rows whose DB_Type equals eDbType.Building are changed. For example, a
                    // building row loaded with Building_Time 3600 and Harvest_Time 7200 ends with
                    // both at 3.
                    if (data.DB_Type == (int)eDbType.Building)
                    {
                        // Harvest_Coop_Time and every other field keep their loaded values.
                        data.Building_Time = 3;
                        data.Harvest_Time = 3;
                    }
                }
            }
        }
        // A repeated ID makes Add throw ArgumentException, so IDs must be unique across the file.
        m_mapStr.Add(data.ID, data);
    }



    /// <summary>
    /// Logs an error naming this type and the code, then returns null, when the ID is absent;
    /// callers must null-check.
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
    /// One parsed row; any field whose column is missing from the row keeps its default of 0 or
    /// null.
    /// </summary>
    public class _Data
    {
        public int ID;                                 //건물 코드 번호
        public byte Layer_Type;                        //아이템 레이어 타입
        public byte DB_Type;                           //아이템 종류 구분값
        public byte Social_Type;                       //소셜에서 행동 가능한 유무
        /// <summary>
        /// The time fields are int while most reward fields are short, which holds at most 32767.
        /// </summary>
        public int Building_Time;                 //건설시간 
        public short Building_Get_Exp;
        public short Sale_Coin_Value;                   // 아석 
        public int Harvest_Time;                  //수확시간 
        public int Harvest_Coop_Time;             //수확보조시간 
        public short Harvest_Get_Exp;                     //내가얻는경험치 
        public short Harvest_Coop_Get_Exp;                //보조해줌으로서내가얻는경험치 
        public short Harvest_Coop_F_Get_exp;              //내 이웃이 보조해 줌으로서 내가 얻는 경험치 
        /// <summary>
        /// Probability values are stored exactly as parsed; nothing in this class checks their
        /// range or combines them.
        /// </summary>
        public short Harvest_Get_Coin_Probability;        //코인 획득확률 
        public short Harvest_Get_Coin;                    //내가 얻는 코인 
        public short Harvest_Coop_Get_Coin;               //보조해줌으로서 내가얻는 코인 
        public short Harvest_Coop_F_Get_Coin;             //내 이웃이 보조해 줌으로서 내가 얻는 코인 
        public short Harvest_Get_Candy_Probability;       //캔디 획득 확률 
        public short Harvest_Get_Candy;                   //내가 얻는 캔디 
        public short Harvest_Coop_Get_Candy;              //보조해줌으로서 내가얻는 캔디 
        /// <summary>
        /// Is_Upgrade and IsRotate are bytes rather than bools, so they carry the raw numeric flag
        /// from the CSV.
        /// </summary>
        public byte Is_Upgrade;                           //업그레이드가 가능한 아이템인가? 
        public byte Upgrade_Limit_Type;                   //업그레이드 제한 조건 타입
        public short Upgrade_Limit_Value;                 //제한조건에 걸리는 레벨 값.

        public byte Upgrade_Buy_Type;						//업그레이드 조건 구매 타입
        public short Upgrade_Buy_Value;					//업그레이드 가격
        public int Upgrade_Item_ID;						//업그레이드 하면 바뀌는 아이템 종류	

        public string UI_Route;						//ISO UI конаѴ Key, NGUI_Icon, 키값으로 사용됨.
        public string UI_Icon_Name;						//아이템 표시되는 이름. NGUI_Icon
        public int Special_Count;						//특수 기능을 가진 개체 갯수. Limited는 DB상 존재하지 않으나 csv를 이용하기 위해 추가.

        public byte IsRotate;                          //아이템 회전이 가능한가 여부확인.


        //스케일 관련데이터.
        public float Scale_1;							//레벨 1 스케일 
        /// <summary>
        /// The X and Y sizes are bytes, limited to 0 to 255.
        /// </summary>
        public byte Scale_1_X;						//레벨 1 크기 x
        public byte Scale_1_Y;						//레벨 1 크기 y 
        public float Scale_2;							//레벨 2 스케일 
        public byte Scale_2_X;						//레벨 2 크기 x
        public byte Scale_2_Y;						//레벨 2 크기 y 
        public byte Scale_3_X;						//레벨 3 크기 x
        public byte Scale_3_Y;						//레벨 3 크기 y 
        public float Scale_4;							//레벨 4 스케일 
        public byte Scale_4_X;						//레벨 4 크기 x
        public byte Scale_4_Y;						//레벨 4 크기 y
        public float Scale_5;							//레벨 5 스케일
        public byte Scale_5_X;						//레벨 5 크기 x
        public byte Scale_5_Y;						//레벨 5 크기 y 
        public float Scale_6;							//레벨 6 스케일
        public byte Scale_6_X;						//레벨 6 크기 x
        public byte Scale_6_Y;						//레벨 6 크기 y 
        public float Scale_7;							//레벨 7 스케일
        public byte Scale_7_X;						//레벨 7 크기 x
        public byte Scale_7_Y;						//레벨 7 크기 y
        public float Scale_8;							//레벨 8 스케일
        public byte Scale_8_X;						//레벨 8 크기 x
        public byte Scale_8_Y;						//레벨 8 크기 y
        public float Scale_9;							//레벨 9 스케일
        public byte Scale_9_X;						//레벨 9 크기 x
        public byte Scale_9_Y;						//레벨 9 크기 y
        public float Scale_10;						//레벨 10 스케일
        public byte Scale_10_X;						//레벨 10 크기 x
        public byte Scale_10_Y;						//레벨 10 크기 y
        public float Scale_11;						//레벨 11 스케일
        public byte Scale_11_X;						//레벨 11 크기 x
        public byte Scale_11_Y;						//레벨 11 크기 y
        public short Need_Candy;                        //업그레이드시에 필요한 캔디 
        public short Require_Powder;                    //주방에서 가루 수급받는 재료 종류 
        public short PowderPoint;                       //주방에서 재료만들때 받는 가루 

    }
}
