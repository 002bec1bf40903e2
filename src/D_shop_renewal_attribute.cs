/*
 * Turns shop table rows into _Data records and groups the rows on sale into per-tab list arrays
 * for display. Each SetData call reads one row's columns by position and fills the name,
 * description, icon, route and harvest fields from the item string table and from an item
 * attribute table chosen by Type1, Type2 and Type3. When IsSale is 1 it files a CloneData copy
 * into the matching list. The original record goes into m_mapStr keyed by ID, and also into
 * m_GiftList when IsPresent is 1, so lookups return originals while the tab lists hold separate
 * copies. Init must run before the lists are touched, and SetData calls it on the first row.
 * BasicSort gives the list copies rising Display_Level_No values in Display_No order; LevelUpSort
 * calls it and then moves the rows unlocked at a given level to the front.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Each call to the overridden SetData adds one shop row, and the list arrays fill as rows arrive,
/// so the sort methods only see the rows loaded so far.
/// </summary>
public class D_shop_renewal_attribute : csvLoadModule
{
	/// <summary>
	/// One shop row. SetData sets the fields through m_DynamicFont column by column, then derives
	/// Display_Level_No, the harvest fields, the UI fields, DecoPoint and IsPowder itself.
	/// </summary>
	public class _Data
	{
        //상점번호
        public int      ID;

        //1단계
        //0:일반
        //1:프리미엄
        //2:시즌아이템
        //3:스노우글로브
        //4:캔디상점
        //5:잠긴할인상점
        public byte     Type1;

        //2단계
        //Type1 만약에 일반상점 [0:인테리어, 1:꾸미기(장식),2:가챠, 3:특별(장식), 4:업그레이드, 5:다이아]일 경우 
        //Type1 만약에 스노드 글로브[0: 여름, 1: 가을, 2: 겨울, 3: 추가] 일 경우 
        //Type1 만약에 잠긴 할인상단[휴먼, 엘프, 그림자, 팅클, 드워프]인 경우
        public byte     Type2;

        //3단계 스노우 글로브 인경우에만 적용
        //Type1 스노우 글로브인 경우에만 적용
        public byte     Type3;

        //상품번호 [아이템번호]
        public int      ItemID;

        //상품판매중인지에 대한 여부
        //일단 판매중인 아이템은 1
        //0 : 판매 안함
        //1 : 판매 중
        //2 : 미리 보기
        public byte     IsSale;

        //구매 제한 타입입니다.
        // 0 : 제한 없음    1 : 레벨에 따라 제한, 상품별    2 : 레벨 구간 제한, 사탕 제한
        public byte     Buy_Limit_Type;

        //구매 제한 갯수
        public short    Buy_Limit_Value;

        // 추가 제한 조건의 종류
        // 0 : 제한 없음    1 : 레벨에 따라 제한, 상품별    2 : 레벨 구간 제한, 사탕 제한
        public byte     Buy_Limit_Type_A;

        // 추가 제한 조건의 값
        public short    Buy_Limit_Value_A;

        //지불타입입니다.
        //0 : 하트      1 : 캔디    2 : 별  3 : 젬  4 : 달성 상점 타입(파트너또는 꾸미기 달성상점으로 보낼지 지불유형에 따라 결정됨) 5 : 강화 상점 타입(파트너 또는 꾸미기 강화상점으로 보낼지 지불유형에 따라 결정됨)
        public byte     PayType;

        //Cost or Price
        public float     Price;

        //기프트 상점에 갈수 있는지 여부
        //0:갈수 없다
        //1:갈수 있다
        public byte     IsPresent;

        //!< 아이콘 적용 0이면 일반적인 상품
        //!< 아이콘 적용 1이면 적용 상품
        public byte     IsIcon;

        //!< 할인 상품 구성 내용
        //!< 할인 상품 경우는 문구를 표현하기 위해 
        //!< 텍스트로 내용이 표현되게 한다.
        //!< 100단위 할인율 0이면 적용상품이 아님
        public byte     DiscountRate;
        
        // 상품 디스플레이 순서
        public short    Display_No;

        // 특별 상품 디스플레이 순서
        public short    Display_Special_No;

        /// <summary>
        /// Sort key for the list copies: SetData sets -1, BasicSort renumbers from 10 upward in
        /// list order, and LevelUpSort sets 1 on rows unlocked at the current level so that they
        /// sort first.
        /// </summary>
        public int      Display_Level_No;

        /// <summary>
        /// These three come from the item attribute table only for Type1 0 (unless Type3 is 5),
        /// Type1 1 and Type1 5; every other row keeps 0.
        /// </summary>
        public short    Harvest_Get_Exp;     // 획득 경험치
        public int      Harvest_Time;        // 수확까지 필요한 시간 (1M = 60)
        public short    Harvest_Get_Coin;    // 획득 코인

		public string 	UI_Route;			// <- P_ProduceItem_I_Attribute Atlas img path!!
		/// <summary>
		/// Filled together with UI_Route from the i, sg or c attribute table, depending on Type1
		/// and Type2; it stays empty when no branch matches.
		/// </summary>
		public string 	UI_Icon_Name;
		public string 	ItemName;			// <- P_String_Item.Name
		public string 	Description;		// <- P_String_Item.Desc

        //!< if you select New Tools, it flag is on.
        public bool     TempNewFlag;

        //!< only use interior, decorate
        public short    DecoPoint;

        //!< only use interior, decorate
        public bool     IsPowder;

        //!< 판매 타입에 대한 정보가 추가됨
        //!< 0 : Common
        //!< 1 : Google
        //!< 2 : AppleStore
        //!< 3 : SKT
        public byte     IsCashType;

        //!< Cash Item Code를 담아둘곳
        public string   CashItemCodeString;

        //!< 고정 비용 상품의 한국 돈에 대한 이익률을 계산하여 PayType 3일 때에만 사용됨
        public int      KoreaCoin;

        //!< Cash Item Log Code를 담아둘곳
        public string   CashItemLogCodeStrring;

        //! 0 이면 이벤트 아이템으로 취급함
        public byte     Event_Type;

        //! 이벤트 ID값
        public int      Event_ID;

        //! 미피 해피할로윈 구분값
        public byte     m_EventType;

        //! 상점 구매 목록 폰트용 구분값
        public byte     m_DynamicFont;
	}

    /// <summary>
    /// Scratch references to the last attribute row looked up in SetData; each branch assigns the
    /// one it reads just before reading it, so values from an earlier row are never used.
    /// </summary>
    private D_item_i_attribute._Data pItem_i_attribute;
    private D_item_c_attribute._Data pItem_c_attribute;
    private D_item_sg_attribute._Data pItem_sg_attribute;
    private D_string_item._Data pProductString;
    /// <summary>
    /// Guards Init so the list arrays are built only once, even though SetData checks it for every
    /// row.
    /// </summary>
    private bool m_IsInit = false;
    /// <summary>
    /// Gates the Util.Log traces in SetData; it starts false.
    /// </summary>
    private bool m_IsLog = false;

	/// <summary>
	/// Keyed by shop ID and holds each row's original record, not the list copies; GetData and the
	/// two scanning lookups read from here.
	/// </summary>
	public Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>();

    /// <summary>
    /// Each array slot is one sub-tab. Slots are indexed by Type2, except in the Miffy array, which
    /// SetData indexes by m_EventType. The array length fixes the valid index range, for example
    /// Type2 0 to 2 for interior rows.
    /// </summary>
    public List<_Data>[] m_ShopRenewalInteriorList = new List<_Data>[3];    //type1 == 1
    public List<_Data>[] m_ShopRenewalDecorationList = new List<_Data>[5];  //type1 == 2
    public List<_Data>[] m_ShopRenewalSnowgloveList = new List<_Data>[4];   //type1 == 3
    public List<_Data>[] m_ShopRenewalCashList = new List<_Data>[4];        //type1 == 4
    public List<_Data>[] m_ShopRenewalHeartList = new List<_Data>[1];       //type1 == 5
    public List<_Data>[] m_ShopRenewalMiffyList = new List<_Data>[5];       //type1 == 0
    /// <summary>
    /// Holds the same objects as m_mapStr for every row with IsPresent 1, whatever its sale state
    /// or tab.
    /// </summary>
    public List<_Data> m_GiftList = new List<_Data>();

    /// <summary>
    /// Passes both arguments to csvLoadModule unchanged.
    /// </summary>
    public D_shop_renewal_attribute(string _filename, bool _needCollect_AllCode)
                 : base(_filename, _needCollect_AllCode)
    {
    }
    /// <summary>
    /// Same as the constructor above, with false passed as the second base argument.
    /// </summary>
    public D_shop_renewal_attribute(string _filename)
                 : base(_filename, false)
    {
    }

    /// <summary>
    /// Creates an empty list for every slot of every array; BasicSort and LevelUpSort index all
    /// slots, so this must have run before either is called.
    /// </summary>
    public void Init()
    {
        // A second call returns at once, so lists that SetData has already filled are not
        // replaced.
        if( m_IsInit == true )
        {
            return;
        }

        m_IsInit = true;

        m_ShopRenewalInteriorList[0] = new List<_Data>();
        m_ShopRenewalInteriorList[1] = new List<_Data>();
        m_ShopRenewalInteriorList[2] = new List<_Data>();

        m_ShopRenewalDecorationList[0] = new List<_Data>();
        m_ShopRenewalDecorationList[1] = new List<_Data>();
        m_ShopRenewalDecorationList[2] = new List<_Data>();
        m_ShopRenewalDecorationList[3] = new List<_Data>();
        m_ShopRenewalDecorationList[4] = new List<_Data>();

        m_ShopRenewalSnowgloveList[0] = new List<_Data>();
        m_ShopRenewalSnowgloveList[1] = new List<_Data>();
        m_ShopRenewalSnowgloveList[2] = new List<_Data>();
        m_ShopRenewalSnowgloveList[3] = new List<_Data>();

        m_ShopRenewalCashList[0] = new List<_Data>();
        m_ShopRenewalCashList[1] = new List<_Data>();
        m_ShopRenewalCashList[2] = new List<_Data>();
        m_ShopRenewalCashList[3] = new List<_Data>();

        m_ShopRenewalHeartList[0] = new List<_Data>();

        m_ShopRenewalMiffyList[0] = new List<_Data>();
        m_ShopRenewalMiffyList[1] = new List<_Data>();
        m_ShopRenewalMiffyList[2] = new List<_Data>();
        m_ShopRenewalMiffyList[3] = new List<_Data>();
        m_ShopRenewalMiffyList[4] = new List<_Data>();
    }

    //상점 목록에 담을 복사본을 만든다. (이벤트 값은 복사하지 않음)
    private _Data CloneData(_Data _src)
    {
        // Lists hold these copies, so the sort methods can rewrite Display_Level_No and
        // TempNewFlag without changing the records in m_mapStr. IsCashType, Event_Type and
        // Event_ID are not copied, so a copy holds 0 in those fields.
        _Data pCopy = new _Data();

        pCopy.ID = _src.ID;
        pCopy.Type1 = _src.Type1;
        pCopy.Type2 = _src.Type2;
        pCopy.Type3 = _src.Type3;
        pCopy.ItemID = _src.ItemID;
        pCopy.IsSale = _src.IsSale;
        pCopy.Buy_Limit_Type = _src.Buy_Limit_Type;
        pCopy.Buy_Limit_Value = _src.Buy_Limit_Value;
        pCopy.Buy_Limit_Type_A = _src.Buy_Limit_Type_A;
        pCopy.Buy_Limit_Value_A = _src.Buy_Limit_Value_A;
        pCopy.PayType = _src.PayType;
        pCopy.Price = _src.Price;
        pCopy.IsPresent = _src.IsPresent;
        pCopy.IsIcon = _src.IsIcon;
        pCopy.DiscountRate = _src.DiscountRate;
        pCopy.Display_No = _src.Display_No;
        pCopy.Display_Special_No = _src.Display_Special_No;
        pCopy.Display_Level_No = _src.Display_Level_No;
        pCopy.Harvest_Get_Exp = _src.Harvest_Get_Exp;
        pCopy.Harvest_Time = _src.Harvest_Time;
        pCopy.Harvest_Get_Coin = _src.Harvest_Get_Coin;
        pCopy.UI_Route = _src.UI_Route;
        pCopy.UI_Icon_Name = _src.UI_Icon_Name;
        pCopy.TempNewFlag = _src.TempNewFlag;
        pCopy.Description = _src.Description;
        pCopy.ItemName = _src.ItemName;
        pCopy.DecoPoint = _src.DecoPoint;
        // IsPowder starts false on every copy, so the Type1 4 enhancement branch can set it on the
        // copy alone.
        pCopy.IsPowder = false;
        pCopy.KoreaCoin = _src.KoreaCoin;
        pCopy.CashItemLogCodeStrring = _src.CashItemLogCodeStrring;
        pCopy.CashItemCodeString = _src.CashItemCodeString;
        pCopy.m_EventType = _src.m_EventType;
        pCopy.m_DynamicFont = _src.m_DynamicFont;

        return pCopy;
    }

	/// <summary>
	/// Reads one row: queue position i selects the column, so the CSV column order must match case
	/// numbers 0 to 24. A row with fewer columns leaves the later fields at their defaults, and
	/// extra columns are dequeued and ignored. The method then derives the display fields, files a
	/// sale copy and adds the original to m_mapStr.
	/// </summary>
	protected override void		SetData( ref Queue<string> _convertedString)
	{
        // Builds the list arrays lazily, before the first row is filed into them.
        if( m_IsInit == false )
        {
            Init();
        }

		// Count is read before the loop because each Dequeue shrinks the queue; the loop empties
		// it completely.
		int Count				= _convertedString.Count;

		// A fresh record for each row, so values from earlier rows never carry over.
		_Data pData				= new _Data();
		
		for( int i = 0 ; i < Count ; ++i )
		{
			string originalCode = _convertedString.Dequeue();
			
			// Each ParseV call writes straight into the field through ref; columns 18 and 20 are
			// stored as raw strings without parsing.
			switch( i )
			{
                // 상점번호
                case 0:	ParseV( ref pData.ID, originalCode ); break;

                // 상점탭유형
			    case 1:	ParseV( ref pData.Type1, originalCode ); break;
				// Type2 and Type3 are stored raw here; their meaning depends on Type1 and is
				// resolved in the branch switch further down.
				case 2:	ParseV( ref pData.Type2, originalCode ); break;
				case 3:	ParseV( ref pData.Type3, originalCode ); break;

                // 아이템번호
	            case 4:	ParseV( ref pData.ItemID, originalCode ); break;

                // 상품판매여부
	            case 5:	ParseV( ref pData.IsSale, originalCode ); break;

                // 구매제한유형
                case 6:	ParseV( ref pData.Buy_Limit_Type, originalCode ); break;
                // When Buy_Limit_Type is 1, this value is the level that LevelUpSort compares with
                // NowLevel.
                case 7:	ParseV( ref pData.Buy_Limit_Value, originalCode ); break;
	            case 8:	ParseV( ref pData.Buy_Limit_Type_A, originalCode ); break;
                case 9:	ParseV( ref pData.Buy_Limit_Value_A, originalCode ); break;				
                
                // 지불유형
				case 10:ParseV( ref pData.PayType, originalCode ); break;
                
                // 구매비용
				case 11:ParseV( ref pData.Price, originalCode ); break;
				
                // 기프트사용유형
                case 12:ParseV( ref pData.IsPresent, originalCode ); break;

                case 13:ParseV( ref pData.IsIcon, originalCode ); break;
                case 14:ParseV( ref pData.DiscountRate, originalCode ); break;

                // 디스플레이 순서
                case 15:ParseV( ref pData.Display_No, originalCode ); break;

                // 특별 상품 디스플레이 순서
                case 16:ParseV( ref pData.Display_Special_No, originalCode ); break;

                // The cash sales range
                case 17:ParseV( ref pData.IsCashType, originalCode ); break;

                // The cash code
                case 18:pData.CashItemCodeString = originalCode; break;

                // 고정 비용 상품의 한국 돈에 대한 이익률을 계산하여 PayType 3일 때에만 사용됨
                case 19:ParseV( ref pData.KoreaCoin, originalCode ); break;

                // The cash item log code
                case 20:pData.CashItemLogCodeStrring = originalCode; break;

                // 0이면 이벤트 아이템으로 취급한다 !!
                case 21:ParseV( ref pData.Event_Type, originalCode ); break;

                // 이벤트 ID값
                case 22:ParseV( ref pData.Event_ID, originalCode ); break;

                // 이벤트 타입
                case 23:ParseV( ref pData.m_EventType, originalCode ); break;

                // 폰트 타입
                case 24:ParseV( ref pData.m_DynamicFont, originalCode ); break;
            }
        }

        // 잠금 해제 레벨
        //전체 기본 레벨은 -1
        pData.Display_Level_No = -1;
        // A new _Data already holds zero and false, so these lines mainly make the string fields
        // empty rather than null; rows whose branch below sets no UI fields, such as Type1 above
        // 5, still hold empty strings.
        pData.Harvest_Get_Exp = 0;
        pData.Harvest_Time = 0;
        pData.Harvest_Get_Coin = 0;
        pData.UI_Route = string.Empty;
        pData.UI_Icon_Name = string.Empty;
        pData.TempNewFlag = false;
        pData.Description = string.Empty;
        pData.DecoPoint = 0;
        pData.IsPowder = false;

        // The string row is looked up by ItemID, not by shop ID, and ItemName is set for every row
        // whatever its Type1.
        pProductString = csvLoader.m_string_item.GetData(pData.ItemID);
        pData.ItemName = pProductString.Name;

        // Type1 chooses which attribute table feeds the UI fields and which list array receives
        // the sale copy; a Type1 above 5 gets only ItemName and still reaches m_mapStr.
        switch( pData.Type1 )
        {
            case 0: //일반 상점
                pData.Description = pProductString.Desc;
                {
                    // This is the only place Type3 is read: a value of 5 switches the lookup to
                    // the sg table and leaves DecoPoint and the harvest fields at 0.
                    if(pData.Type3 == 5)
                    {
                        pItem_sg_attribute = csvLoader.m_item_sg_attribute.GetData(pData.ItemID);
                        pData.UI_Icon_Name = pItem_sg_attribute.UI_Icon_Name;
                        pData.UI_Route = pItem_sg_attribute.UI_Route;
                        pData.DecoPoint = 0;
                    }
                    else
                    {
                        // DecoPoint takes the item's Need_Candy value from the i table.
                        pItem_i_attribute = csvLoader.m_item_i_attribute.GetData(pData.ItemID);
                        pData.UI_Icon_Name = pItem_i_attribute.UI_Icon_Name;
                        pData.UI_Route = pItem_i_attribute.UI_Route;
                        pData.DecoPoint = pItem_i_attribute.Need_Candy;

                        pData.Harvest_Get_Exp = pItem_i_attribute.Harvest_Get_Exp; 
                        pData.Harvest_Time = pItem_i_attribute.Harvest_Time;
                        pData.Harvest_Get_Coin = pItem_i_attribute.Harvest_Get_Coin;
                    }

                    //판매되는 상품이면 이벤트 타입별로 저장하고
                    if(pData.IsSale == 1)
                    {
                        _Data pCopy = CloneData(pData);

                        // m_EventType chooses the Miffy slot, so 2 files into
                        // m_ShopRenewalMiffyList[2]. A value of 5 or more produces a copy that is
                        // filed nowhere, though the original still reaches m_mapStr.
                        if(pData.m_EventType < 5)
                            m_ShopRenewalMiffyList[(int)pData.m_EventType].Add(pCopy);
                    }
                }
                break;
            // Uses the same lookups as the interior branch, but Type2 indexes the one-slot heart
            // array, so sale rows here need Type2 0.
            case 5:
                {
                    pData.Description = pProductString.Desc;
                    pItem_i_attribute = csvLoader.m_item_i_attribute.GetData(pData.ItemID);
                    pData.UI_Icon_Name = pItem_i_attribute.UI_Icon_Name;
                    pData.UI_Route = pItem_i_attribute.UI_Route;
                    pData.DecoPoint = pItem_i_attribute.Need_Candy;

                    pData.Harvest_Get_Exp = pItem_i_attribute.Harvest_Get_Exp; 
                    pData.Harvest_Time = pItem_i_attribute.Harvest_Time;
                    pData.Harvest_Get_Coin = pItem_i_attribute.Harvest_Get_Coin;

                    //판매되는 상품이면 저장하고
                    if(pData.IsSale == 1)
                        m_ShopRenewalHeartList[(int)pData.Type2].Add(CloneData(pData));
                }
                break;

            // Type2 indexes a three-slot array, so sale rows need Type2 0 to 2.
            case 1: //인테리어
                {
                    pData.Description = pProductString.Desc;
                    pItem_i_attribute = csvLoader.m_item_i_attribute.GetData(pData.ItemID);
                    pData.UI_Icon_Name = pItem_i_attribute.UI_Icon_Name;
                    pData.UI_Route = pItem_i_attribute.UI_Route;
                    pData.DecoPoint = pItem_i_attribute.Need_Candy;

                    pData.Harvest_Get_Exp = pItem_i_attribute.Harvest_Get_Exp; 
                    pData.Harvest_Time = pItem_i_attribute.Harvest_Time;
                    pData.Harvest_Get_Coin = pItem_i_attribute.Harvest_Get_Coin;

                    //판매되는 상품이면 저장하고
                    if(pData.IsSale == 1)
                    {
                        _Data pCopy = CloneData(pData);

                        // PayType 3 rows must pass a platform and market filter before they are
                        // listed; any other PayType is listed straight away in the else branch.
                        if( pData.PayType == 3 ) //돈
                        {
                            //같은 에디터에 돌려 볼때 상관 없이 나오도록 한다.
                            //만약에 실제 상용 빌드 할때는 처리를 별도로 해야 한다.
                            //에디터에서는 되고 핸드폰에서 돌이거나 에디터에서는 안되고 핸드폰에서는 되는 분리 작업
                            if( Application.isEditor == true )
                            {
                                // In the editor the platform is not checked. IsCashType 1 is
                                // listed only under the Google market and 3 only under SKT, so
                                // rows with IsCashType 0 or 2 are never listed there.
                                if( pData.IsCashType == 1 &&
                                    Global.m_MarketInfo.Get_Type() == MarketInfo.eType.Google )
                                {
                                    m_ShopRenewalInteriorList[(int)pData.Type2].Add( pCopy );
                                    
                                    if( m_IsLog == true )
                                    {
                                        Util.Log("Google_m_ShopRenewalProduceList Add: " + pData.ID);
                                    }
                                }
                                else if( pData.IsCashType == 3 &&
                                    Global.m_MarketInfo.Get_Type() == MarketInfo.eType.SKT )
                                {
                                    m_ShopRenewalInteriorList[(int)pData.Type2].Add( pCopy );

                                    if( m_IsLog == true )
                                    {
                                        Util.Log("SKT_m_ShopRenewalProduceList Add: " + pData.ID);
                                    }
                                }
                            }
                            else
                            {
                                // In an iPhone build only IsCashType 2 qualifies, whatever the
                                // market setting.
                                if( Application.platform == RuntimePlatform.IPhonePlayer &&
                                    pData.IsCashType == 2 )
                                {
                                    m_ShopRenewalInteriorList[(int)pData.Type2].Add( pCopy );

                                    if( m_IsLog == true )
                                    {
                                        Util.Log("IOS_m_ShopRenewalProduceList Add: " + pData.ID);
                                    }
                                }
                                else if(Application.platform == RuntimePlatform.Android)
                                {
                                    // On Android the same Google and SKT pairing as in the editor
                                    // applies; on any other platform the copy is dropped.
                                    if( pData.IsCashType == 1 &&
                                        Global.m_MarketInfo.Get_Type() == MarketInfo.eType.Google )
                                    {
                                        m_ShopRenewalInteriorList[(int)pData.Type2].Add( pCopy );
                                        
                                        if( m_IsLog == true )
                                        {
                                            Util.Log("Google_m_ShopRenewalProduceList Add: " + pData.ID);
                                        }
                                    }
                                    else if( pData.IsCashType == 3 &&
                                        Global.m_MarketInfo.Get_Type() == MarketInfo.eType.SKT )
                                    {
                                        m_ShopRenewalInteriorList[(int)pData.Type2].Add( pCopy );

                                        if( m_IsLog == true )
                                        {
                                            Util.Log("SKT_m_ShopRenewalProduceList Add: " + pData.ID);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            m_ShopRenewalInteriorList[(int)pData.Type2].Add( pCopy );
                        }
                    }
                }
                break;
            // Decoration rows take icon, route and DecoPoint from the i table but not the harvest
            // fields; Type2 indexes a five-slot array, so it must be 0 to 4.
            case 2://장식
                {
                    pData.Description = pProductString.Desc;
                    pItem_i_attribute = csvLoader.m_item_i_attribute.GetData(pData.ItemID);
                    pData.UI_Icon_Name = pItem_i_attribute.UI_Icon_Name;
                    pData.UI_Route = pItem_i_attribute.UI_Route;
                    pData.DecoPoint = pItem_i_attribute.Need_Candy;

                    //판매되는 상품이면 저장하고
                    if(pData.IsSale == 1)
                        m_ShopRenewalDecorationList[(int)pData.Type2].Add(CloneData(pData));
                }
                break;
            // Snowglobe rows use the sg table with DecoPoint 0, and each Type2 from 0 to 3 files
            // into the slot with the same number.
            case 3://SnowGlobe
                {
                    pData.Description = pProductString.Desc;
                    // A Type2 outside 0 to 3 matches no case, so the row gets its Description but
                    // no icon, route or list entry.
                    switch( pData.Type2 )
                    {
                        case 0: //가챠
                            pItem_sg_attribute = csvLoader.m_item_sg_attribute.GetData(pData.ItemID);
                            pData.UI_Icon_Name = pItem_sg_attribute.UI_Icon_Name;
                            pData.UI_Route = pItem_sg_attribute.UI_Route;
                            pData.DecoPoint = 0;
                            
                            //판매되는 상품이면 저장하고
                            if(pData.IsSale == 1)
                                m_ShopRenewalSnowgloveList[(int)0].Add(CloneData(pData));
                            break;
                        case 1:
                            pItem_sg_attribute = csvLoader.m_item_sg_attribute.GetData(pData.ItemID);
                            pData.UI_Icon_Name = pItem_sg_attribute.UI_Icon_Name;
                            pData.UI_Route = pItem_sg_attribute.UI_Route;
                            pData.DecoPoint = 0;
                            
                            //판매되는 상품이면 저장하고
                            if(pData.IsSale == 1)
                                m_ShopRenewalSnowgloveList[(int)1].Add(CloneData(pData));
                            break;
                        case 2:
                            pItem_sg_attribute = csvLoader.m_item_sg_attribute.GetData(pData.ItemID);
                            pData.UI_Icon_Name = pItem_sg_attribute.UI_Icon_Name;
                            pData.UI_Route = pItem_sg_attribute.UI_Route;
                            pData.DecoPoint = 0;
                            
                            //판매되는 상품이면 저장하고
                            if(pData.IsSale == 1)
                                m_ShopRenewalSnowgloveList[(int)2].Add(CloneData(pData));
                            break;
                        case 3:
                            pItem_sg_attribute = csvLoader.m_item_sg_attribute.GetData(pData.ItemID);
                            pData.UI_Icon_Name = pItem_sg_attribute.UI_Icon_Name;
                            pData.UI_Route = pItem_sg_attribute.UI_Route;
                            pData.DecoPoint = 0;

                            //판매되는 상품이면 저장하고
                            if(pData.IsSale == 1)
                                m_ShopRenewalSnowgloveList[(int)3].Add(CloneData(pData));
                            break;
                    }
                    break;
                }
            // Every sub-case reads the c table and sets DecoPoint 0; a Type2 above 3 leaves
            // Description and the UI fields empty.
            case 4://상점 강화
                {
                    switch( pData.Type2 )
                    {
                        // Slot 0 takes paid candy rows, filtered by c-table Type and by IsCashType
                        // against platform and market.
                        case 0: //캔디
                            pData.Description = pProductString.Desc;
                            pItem_c_attribute = csvLoader.m_item_c_attribute.GetData(pData.ItemID);
                            pData.UI_Icon_Name = pItem_c_attribute.UI_Icon_Name;
                            pData.UI_Route = pItem_c_attribute.UI_Route;
                            pData.DecoPoint = 0;

                            //판매되는 상품이면 저장하고
                            if(pData.IsSale == 1)
                            {
                                _Data pCopy = CloneData(pData);

                                // A c-table Type of 5 needs the offerwall to be enabled.
                                if( pItem_c_attribute.Type == 5 )
                                {
                                    if( !PhonePlugin.getOfferwallEnabled() )
                                    {
                                        // This break leaves the whole Type2 switch, not just the
                                        // if, so the copy is never listed; the original still
                                        // reaches the gift list and m_mapStr.
                                        break;
                                    }
                                }

                                if( m_IsLog == true )
                                {
                                    Util.Log("pData.IsCashType: " + pData.IsCashType);
                                }

                                // IsCashType 0 is listed on every platform; other values go
                                // through the same editor, iPhone and Android checks as interior
                                // PayType 3 rows.
                                if( pData.IsCashType == 0 )
                                {
                                    m_ShopRenewalCashList[(int)0].Add( pCopy );

                                    if( m_IsLog == true )
                                    {
                                        Util.Log("Common_m_ShopRenewalCashList Add: " + pData.ID);
                                    }
                                }
                                else if( Application.isEditor == true )
                                {
                                    if( pData.IsCashType == 1 &&
                                        Global.m_MarketInfo.Get_Type() == MarketInfo.eType.Google )
                                    {
                                        m_ShopRenewalCashList[(int)0].Add( pCopy );

                                        if( m_IsLog == true )
                                        {
                                            Util.Log("Google_m_ShopRenewalCashList Add: " + pData.ID);
                                        }
                                    }
                                    else if( pData.IsCashType == 3 &&
                                            Global.m_MarketInfo.Get_Type() == MarketInfo.eType.SKT )
                                    {
                                        m_ShopRenewalCashList[(int)0].Add( pCopy );

                                        if( m_IsLog == true )
                                        {
                                            Util.Log("Skt_m_ShopRenewalCashList Add: " + pData.ID);
                                        }
                                    }
                                }
                                else
                                {
                                    // Outside the editor, iPhone lists IsCashType 2 and Android
                                    // lists Google or SKT rows according to the market type; other
                                    // platforms list nothing.
                                    if( Application.platform == RuntimePlatform.IPhonePlayer &&
                                        pData.IsCashType == 2 )
                                    {
                                        m_ShopRenewalCashList[(int)0].Add( pCopy );

                                        if( m_IsLog == true )
                                        {
                                            Util.Log("Iphone_m_ShopRenewalCashList Add: " + pData.ID);
                                        }
                                    }
                                    else if(Application.platform == RuntimePlatform.Android)
                                    {
                                        if( pData.IsCashType == 1 &&
                                            Global.m_MarketInfo.Get_Type() == MarketInfo.eType.Google )
                                        {
                                            m_ShopRenewalCashList[(int)0].Add(pCopy);

                                            if( m_IsLog == true )
                                            {
                                                Util.Log("Google_m_ShopRenewalCashList Add: " + pData.ID);
                                            }
                                        }
                                        else if( pData.IsCashType == 3 &&
                                                Global.m_MarketInfo.Get_Type() == MarketInfo.eType.SKT )
                                        {
                                            m_ShopRenewalCashList[(int)0].Add(pCopy);

                                            if( m_IsLog == true )
                                            {
                                                Util.Log("Skt_m_ShopRenewalCashList Add: " + pData.ID);
                                            }
                                        }
                                    }
                                }
                            }

                            break;
                        // Free candy rows go to slot 1 whenever IsSale is 1, with no cash-type or
                        // platform check.
                        case 1: //무료캔디
                            pData.Description = pProductString.Desc;
                            pItem_c_attribute = csvLoader.m_item_c_attribute.GetData(pData.ItemID);
                            pData.UI_Icon_Name = pItem_c_attribute.UI_Icon_Name;
                            pData.UI_Route = pItem_c_attribute.UI_Route;
                            pData.DecoPoint = 0;

                            if( m_IsLog == true )
                            {
                                Util.Log("&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&"); 
                                Util.Log("FreeCandy pData.IsSale: " + pData.IsSale);
                                Util.Log("&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&"); 
                            }

                            //판매되는 상품이면 저장하고
                            if(pData.IsSale == 1)
                            {
                                if( m_IsLog == true )
                                {
                                    Util.Log("&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&");
                                    Util.Log("FreeCandy Add: " + pData.ID);
                                    Util.Log("&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&");
                                }
                                
                                m_ShopRenewalCashList[(int)1].Add(CloneData(pData));
                            }

                            break;
                        // Discount rows go to slot 2 with no further checks.
                        case 2: //할인 상점
                            pData.Description = pProductString.Desc;
                            pItem_c_attribute = csvLoader.m_item_c_attribute.GetData(pData.ItemID);
                            pData.UI_Icon_Name = pItem_c_attribute.UI_Icon_Name;
                            pData.UI_Route = pItem_c_attribute.UI_Route;
                            pData.DecoPoint = 0;

                            //판매되는 상품이면 저장하고
                            if(pData.IsSale == 1)
                                m_ShopRenewalCashList[(int)2].Add(CloneData(pData));
                            break;
                        // Enhancement rows go to slot 3.
                        case 3://강화
                            pData.Description = pProductString.Desc;
                            pItem_c_attribute = csvLoader.m_item_c_attribute.GetData(pData.ItemID);
                            pData.UI_Icon_Name = pItem_c_attribute.UI_Icon_Name;
                            pData.UI_Route = pItem_c_attribute.UI_Route;
                            pData.DecoPoint = 0;

                            //판매되는 상품이면 저장하고
                            if(pData.IsSale == 1)
                            {
                                _Data pCopy = CloneData(pData);

                                // A c-table Type of 4 marks only the listed copy with IsPowder;
                                // the original in m_mapStr keeps false.
                                if(pItem_c_attribute.Type == 4)
                                {
                                    pCopy.IsPowder = true;
                                }

                                m_ShopRenewalCashList[(int)3].Add(pCopy);
                            }
                            break;
                    }
                }
                break;
        }		

        //프롬 선물에 줄 아이디값
        if(pData.IsPresent == 1)
            m_GiftList.Add(pData);

        // The gift list above shares this same object. Dictionary.Add throws ArgumentException
        // when the ID is already present, so a repeated shop ID throws here after its sale copy
        // and gift entry have already been added.
        m_mapStr.Add(pData.ID, pData);
    }


	/// <summary>
	/// Returns the original record, so its Display_Level_No stays -1 and TempNewFlag stays false
	/// however the lists were sorted. An unknown ID logs an error with m_FileName and returns null,
	/// which callers must check.
	/// </summary>
	public _Data		GetData(int _ID)
	{
		if( m_mapStr.ContainsKey( _ID ) == false )
		{
			Util.LogError(m_FileName + " <-- Not Found Code :: " + _ID);
			return null;
		}

		return m_mapStr[_ID];
	}

    /// <summary>
    /// Sorts each list by Display_No, then gives every row one shared, ever-rising Display_Level_No
    /// and clears TempNewFlag. For example, two heart rows get 10 and 11, and the first Miffy row
    /// gets 12.
    /// </summary>
    public void BasicSort()
    {
        int i = 0;
        int j = 0;
        // Starting at 10 keeps every value above 1, the mark that LevelUpSort gives to unlocked
        // rows.
        int displayLevelNo = 10;

        //순서 하트상점(하트)
        for( i = 0; i < 1; ++i )
        {
            // Each list is reordered in place and then numbered in that order, so within a list
            // the numbers rise with Display_No.
            m_ShopRenewalHeartList[i].Sort(new ComparerOfDataByDisplay_No());

            for( j = 0; j < m_ShopRenewalHeartList[i].Count; ++j )
            {
                m_ShopRenewalHeartList[i][j].Display_Level_No = displayLevelNo++;
                m_ShopRenewalHeartList[i][j].TempNewFlag = false;
            }
        }

        //순서 미피상점(상점별 하트)
        for( i = 0; i < 5; ++i )
        {
            m_ShopRenewalMiffyList[i].Sort(new ComparerOfDataByDisplay_No());

            for( j = 0; j < m_ShopRenewalMiffyList[i].Count; ++j )
            {
                m_ShopRenewalMiffyList[i][j].Display_Level_No = displayLevelNo++;
                m_ShopRenewalMiffyList[i][j].TempNewFlag = false;
            }
        }

        //순서 인테리어(별)
        for( i = 0; i < 3; ++ i )
        {
            m_ShopRenewalInteriorList[i].Sort(new ComparerOfDataByDisplay_No());

            for( j = 0; j < m_ShopRenewalInteriorList[i].Count; ++j )
            {
                m_ShopRenewalInteriorList[i][j].Display_Level_No = displayLevelNo++;
                m_ShopRenewalInteriorList[i][j].TempNewFlag = false;
            }
        }

        //순서 하트상점(하트)
        for( i = 0; i < 1 ; ++i )
        {
            // This pass sorts the heart list again and overwrites the numbers from the first pass,
            // so heart rows end up with values above every Miffy and interior row.
            m_ShopRenewalHeartList[i].Sort(new ComparerOfDataByDisplay_No());

            for( j = 0; j < m_ShopRenewalHeartList[i].Count; ++j )
            {
                m_ShopRenewalHeartList[i][j].Display_Level_No = displayLevelNo++;
                m_ShopRenewalHeartList[i][j].TempNewFlag = false;
            }
        }

        //순서 장식(캔디)
        for( i = 0; i < 5; ++ i )
        {
            m_ShopRenewalDecorationList[i].Sort(new ComparerOfDataByDisplay_No());

            for( j = 0; j < m_ShopRenewalDecorationList[i].Count; ++j )
            {
                m_ShopRenewalDecorationList[i][j].Display_Level_No = displayLevelNo++;
                m_ShopRenewalDecorationList[i][j].TempNewFlag = false;
            }
        }

        //순서 스노우글로브
        for( i = 0; i < 4; ++ i )
        {
            m_ShopRenewalSnowgloveList[i].Sort(new ComparerOfDataByDisplay_No());

            for( j = 0; j < m_ShopRenewalSnowgloveList[i].Count; ++j )
            {
                m_ShopRenewalSnowgloveList[i][j].Display_Level_No = displayLevelNo++;
                m_ShopRenewalSnowgloveList[i][j].TempNewFlag = false;
            }
        }

        //순서 캔디상점
        for( i = 0; i < 4; ++ i )
        {
            // Cash rows are numbered last and get the highest values.
            m_ShopRenewalCashList[i].Sort(new ComparerOfDataByDisplay_No());

            for( j = 0; j < m_ShopRenewalCashList[i].Count; ++j )
            {
                m_ShopRenewalCashList[i][j].Display_Level_No = displayLevelNo++;
                m_ShopRenewalCashList[i][j].TempNewFlag = false;
            }
        }
    }

    public void RefreshSort()
    {
    }

    /// <summary>
    /// Scans every record in m_mapStr with string equality, which is ordinal and case-sensitive. It
    /// returns the first match the enumeration reaches, or null when nothing matches.
    /// </summary>
    public _Data        GetData_byCashItemCode(string _CashItem)
    {
        foreach( KeyValuePair<int, _Data> _pair in m_mapStr )
        {
            if( _pair.Value.CashItemCodeString == _CashItem )
            {
                return _pair.Value;
            }
        }

        return null;
    }

    /// <summary>
    /// Several shop rows can share one ItemID; this returns whichever of them the dictionary
    /// enumeration reaches first, or null.
    /// </summary>
    public _Data        GetData_byItemCode(int _Item)
    {
        foreach( KeyValuePair<int, _Data> _pair in m_mapStr )
        {
            if( _pair.Value.ItemID == _Item )
            {
                return _pair.Value;
            }
        }

        return null;
    }

    /// <summary>
    /// True only for the six shop codes listed; any other code returns false.
    /// </summary>
    public bool IsHalloween_Type(int ShopCode)
    {
        bool m_IsShopCode = false;

        switch(ShopCode)
        {
            case 60000369:
            case 60000370:
            case 60000371:
            case 60000372:
            case 60000373:
            case 60000374:
                m_IsShopCode = true;
                break;
        }

        return m_IsShopCode;
    }

    /// <summary>
    /// True only for the sixteen shop codes listed; any other code returns false.
    /// </summary>
    public bool IsPrincess_Type(int ShopCode)
    {
        bool m_IsShopCode = false;

        switch(ShopCode)
        {
            case 60000376:
            case 60000377:
            case 60000378:
            case 60000379:
            case 60000380:
            case 60000381:
            case 60000382:
            case 60000383:
            case 60000384:
            case 60000385:
            case 60000288:
            case 60000289:
            case 60000290:
            case 60000291:
            case 60000258:
            case 60000259:
                m_IsShopCode = true;
                break;
        }

        return m_IsShopCode;
    }

    /// <summary>
    /// Calls BasicSort so every row has a Display_Level_No of 10 or more, then gives 1 and
    /// TempNewFlag true to rows whose Buy_Limit_Type is 1 and whose Buy_Limit_Value equals
    /// NowLevel, and sorts each list again. For example, at NowLevel 7 a row with limit type 1 and
    /// value 7 moves to the front of its list.
    /// </summary>
    public void LevelUpSort(int NowLevel)
    {
        int i = 0;
        int j = 0;
        // This reset clears the 1 marks and flags from an earlier level before the new level is
        // applied.
        BasicSort();

        //순서 하트상점(하트)
        for( i = 0; i < 1; ++i )
        {
            // Only Buy_Limit_Type 1 is checked; rows with type 0 or 2 keep their BasicSort
            // position.
            for( j = 0; j < m_ShopRenewalHeartList[i].Count; ++j )
            {
                if( m_ShopRenewalHeartList[i][j].Buy_Limit_Type == 1 )
                {
                    if( m_ShopRenewalHeartList[i][j].Buy_Limit_Value == NowLevel )
                    {
                        // 1 is below BasicSort's starting value of 10, so this row sorts ahead of
                        // every unmarked row in its list.
                        m_ShopRenewalHeartList[i][j].Display_Level_No = 1;
                        m_ShopRenewalHeartList[i][j].TempNewFlag = true;
                    }
                }
            }

            // Sorting by Display_Level_No keeps BasicSort's Display_No order for unmarked rows,
            // because their numbers already rise in that order, while lifting the marked rows to
            // the front.
            m_ShopRenewalHeartList[i].Sort(new ComparerOfDataByDisplay_Level_No());
        }
        
        //순서 미피상점(상점별 하트)
        for( i = 0; i < 5; ++i )
        {
            for( j = 0; j < m_ShopRenewalMiffyList[i].Count; ++j )
            {
                //오픈 조건이 최근레벨이 중점인지 확인
                if( m_ShopRenewalMiffyList[i][j].Buy_Limit_Type == 1 )
                {
                    if( m_ShopRenewalMiffyList[i][j].Buy_Limit_Value == NowLevel )
                    {
                        m_ShopRenewalMiffyList[i][j].Display_Level_No = 1;
                        m_ShopRenewalMiffyList[i][j].TempNewFlag = true;
                    }
                }
            }

            m_ShopRenewalMiffyList[i].Sort(new ComparerOfDataByDisplay_Level_No());
        }

        //순서 인테리어(별)
        for( i = 0; i < 3; ++ i )
        {
            for( j = 0; j < m_ShopRenewalInteriorList[i].Count; ++j )
            {
                if( m_ShopRenewalInteriorList[i][j].Buy_Limit_Type == 1 )
                {
                    if( m_ShopRenewalInteriorList[i][j].Buy_Limit_Value == NowLevel )
                    {
                        m_ShopRenewalInteriorList[i][j].Display_Level_No = 1;
                        m_ShopRenewalInteriorList[i][j].TempNewFlag = true;
                    }
                }
            }

            m_ShopRenewalInteriorList[i].Sort(new ComparerOfDataByDisplay_Level_No());
        }

        //순서 장식(캔디)
        for( i = 0; i < 5; ++ i )
        {
            for( j = 0; j < m_ShopRenewalDecorationList[i].Count; ++j )
            {
                if( m_ShopRenewalDecorationList[i][j].Buy_Limit_Type == 1 )
                {
                    if( m_ShopRenewalDecorationList[i][j].Buy_Limit_Value == NowLevel )
                    {
                        m_ShopRenewalDecorationList[i][j].Display_Level_No = 1;
                        m_ShopRenewalDecorationList[i][j].TempNewFlag = true;
                    }
                }
            }

            m_ShopRenewalDecorationList[i].Sort(new ComparerOfDataByDisplay_Level_No());
        }

        //순서 스노우글로브
        for( i = 0; i < 4; ++ i )
        {
            for( j = 0; j < m_ShopRenewalSnowgloveList[i].Count; ++j )
            {
                if( m_ShopRenewalSnowgloveList[i][j].Buy_Limit_Type == 1 )
                {
                    if( m_ShopRenewalSnowgloveList[i][j].Buy_Limit_Value == NowLevel )
                    {
                        m_ShopRenewalSnowgloveList[i][j].Display_Level_No = 1;
                        m_ShopRenewalSnowgloveList[i][j].TempNewFlag = true;
                    }
                }
            }
            
            m_ShopRenewalSnowgloveList[i].Sort(new ComparerOfDataByDisplay_Level_No());
        }

        //순서 캔디상점
        for( i = 0; i < 4; ++ i )
        {
            for( j = 0; j < m_ShopRenewalCashList[i].Count; ++j )
            {
                if( m_ShopRenewalCashList[i][j].Buy_Limit_Type == 1 )
                {
                    if( m_ShopRenewalCashList[i][j].Buy_Limit_Value == NowLevel )
                    {
                        m_ShopRenewalCashList[i][j].Display_Level_No = 1;
                        m_ShopRenewalCashList[i][j].TempNewFlag = true;
                    }
                }
            }
            
            m_ShopRenewalCashList[i].Sort(new ComparerOfDataByDisplay_Level_No());
        }
    }

    #region Compararer
    /// <summary>
    /// List.Sort is not stable, so rows with equal Display_No can come out in any order.
    /// </summary>
    public class ComparerOfDataByDisplay_No : IComparer<D_shop_renewal_attribute._Data>     
    {
        /// <summary>
        /// Orders ascending by Display_No: 3 against 5 gives -1, equal values give 0, and 5 against
        /// 3 gives 1.
        /// </summary>
        public int Compare(D_shop_renewal_attribute._Data x, D_shop_renewal_attribute._Data y)
        {
            if(x.Display_No < y.Display_No)
            {
                return -1;
            } 
            return x.Display_No == y.Display_No ? 0 : 1;
        }
    }

    /// <summary>
    /// It returns -1 or 1 and never 0. Nothing in this class uses it.
    /// </summary>
    public class ComparerOfDataByDisplay_Special_No : IComparer<D_shop_renewal_attribute._Data>     
    {
        public int Compare(D_shop_renewal_attribute._Data x, D_shop_renewal_attribute._Data y)
        {
            if(x.Display_Special_No < y.Display_Special_No)
            {
                return -1;
            } 
            return 1;
        }
    }

    /// <summary>
    /// LevelUpSort relies on this to pull rows whose Display_Level_No was set to 1 ahead of the
    /// rest, since BasicSort numbers every other row from 10 upward. Ties come out in any order.
    /// </summary>
    public class ComparerOfDataByDisplay_Level_No : IComparer<D_shop_renewal_attribute._Data>     
    {
        /// <summary>
        /// Orders ascending, so a row marked 1 comes before rows numbered 10 and up; equal values
        /// return 0.
        /// </summary>
        public int Compare(D_shop_renewal_attribute._Data x, D_shop_renewal_attribute._Data y)
        {
            if(x.Display_Level_No < y.Display_Level_No)
            {
                return -1;
            } 
            return x.Display_Level_No == y.Display_Level_No ? 0 : 1;
        }
    }
    #endregion
}
