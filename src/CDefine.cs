using UnityEngine;

/// <summary>
/// Game-wide constants plus a few helpers. maxLevel, DeltaTimeForViewMode_Max, MaxFloorCount and
/// _Max_Daily_Event_Count are plain statics, so unlike the consts they can change while the game
/// runs.
/// </summary>
public static class CDefine
{
    /// <summary>
    /// 충돌처리 용 바닥 높이값입니다.
    /// </summary>
    public const float Default_Floor_height = 0.01f;
    public const string Default_Language_Code = "kr_KR";

	public const int NPC_1st_UID = 20000012;
	public const int NPC_Sort_Max = 4;

	public const int SocialTutorial_Model_House_User_UKey = 1;
	public const int Model_House_User_Ukey = 2;

    public const float BalloonUI_Gap_Z_nGui = -0.009f;

    public const int MoveToShop_Coin = 60000241;	// 저팔레트 갔을 때 상점 열어주는 코스튬 nUID
	public const int IOSMoveToShop_Candy = 60000327;	// 저팔레트 갔을 때 상점 열어주는 코스튬 nUID
    public const int ADMoveToShop_Candy = 60000236;	//애드팜 저팔레트 갔을 때 상점 열어주는 코스튬 nUID
	public const int MoveToShop_Mepa = 60000246; //메파 짝꿍 저팔레트 갔을 때 상정 열어주는 코스튬 UID

    public const int LimitLevel_Placement_to_OutSide = 12;

    public const byte Max_Count_Of_Giving_Heart = 3;
    
	public const int Level_CheckList = 15;
	public const string URL_CheckList = "http://crossevent.publisher.example/redirect/index.html?seq=260";

	public const string URL_Model_House_User_Photo = "thyme";

	public const string URL_Operator_Photo = "operator";

	/// <summary>
	/// The {0} placeholder is filled with string.Format, so each of these three read URLs must keep
	/// exactly one placeholder.
	/// </summary>
	public const string URL_Photo_Live = "http://srgdn2.publisher.example/user_images/{0}.jpg";				// file get URL
	public const string URL_Photo_MibeRa_OutSide = "http://www.studio.example/user_images/out/{0}.jpg";	// file get URL
	public const string URL_Photo_MibeRa_InSide = "http://www.studio.example/user_images/in/{0}.jpg";	// file get URL

	public const string URL_Upload_Photo_Live = "http://srgwebup.publisher.example/upload.php";	// file post URL
	public const string URL_Upload_Photo_OutSide = "http://www.studio.example/upload_out.php";	// file post URL
	public const string URL_Upload_Photo_InSide = "http://www.studio.example/upload_in.php";	// file post URL

	public const int Count_Of_Friend_per_OnePage = 5;
	public const int Count_Of_Gift_per_OnePage = 10;

    public const int MAX_SUPPORT_COUNT = 999;
    public const int MAX_FAN_COUNT = 999;

    /// <summary>
    /// It is not const and not initialised here, so it reads 0 until something assigns it.
    /// </summary>
    public static int maxLevel;

	public const int Sage_Char_ID = 20000009;   //빠짜맘
	public const int Rose_Char_ID = 20000003;	//   로즈마미
	public const int Mate_Char_ID = 20000004;	//   마떼스
	public const int Thyme_Char_ID = 20000005;	//   타임맘쓰
	public const int Chamo_Char_ID = 20000006;	//   카모마드
	public const int Earlgrey_Char_ID = 20000007;	//   얼그레이
	public const int Darje_Char_ID = 20000008;		//   다즐리
	public const int Cylon_Char_ID = 10000000;	//   실론 짱
	public const int Alway_Limite_Char_ID = 20000010;	//   실론 언니

    public const int QuestCheckTime = 5;

	public const int Sage_Quest_StartID = 50020000;
	public const int Rose_Quest_StartID = 50060000;
	public const int Mate_Quest_StartID = 50040000;
	public const int Thyme_Quest_StartID = 50030000;
	public const int Chamo_Quest_StartID = 50000000;
	public const int Earlgrey_Quest_StartID = 50050000;
	public const int Darje_Quest_StartID = 50010000;


    public const int Cylon_StartLevel = 10;

    public const float RepeatTime_LoadCoopState = 60.0f;    // 코옵 상태값 주기적 로드 시간
    public const float AfterTime_LoadCoopState = 5.0f;      // 코옵 상태값 긴급 로드 시간

    public const float _coop_effect_y = 0.4f;
    public const float _coop_effect_start_delay = 1.5f;

    public static float DeltaTimeForViewMode_Max = 30;


    public const int Interior_Inven_BasicCount = 5;
    public const int Exterior_Inven_BasicCount = 5;
    public const int Glove_Inven_BasicCount = 3;
    public const int Music_Inven_BasicCount = 3;
    public const int Background_Inven_BasicCount = 3;

	public const int Interior_Inven_MaxCount = 50;
	public const int Exterior_Inven_MaxCount = 50;
    public const int Glove_Inven_MaxCount = 20;
    public const int Music_Inven_MaxCount = 20;
    public const int Background_Inven_MaxCount = 20;

    /// <summary>
    /// The values run from 0 to 7, so MAX_QuestType is 8 and equals the member count. New members
    /// go before it.
    /// </summary>
    public enum ScenarioQuestTypeEnum
    { 
        Chamo_QuestType = 0,
	    Darje_QuestType,
	    Sage_QuestType,
	    Thyme_QuestType,
	    Mate_QuestType,
        Alway_Limite_QuestType,
        Earlgrey_QuestType,
        Rose__QuestType,
        MAX_QuestType
    }

    /// <summary>
    /// The first five members share the values 0 to 4 with the matching ScenarioQuestTypeEnum
    /// members. Max_QuestMember is 5.
    /// </summary>
    public enum QuestMember
    {
        Chamo_QuestMember = 0,
        Darje_QuestMember,
        Sage_QuestMember,
        Thyme_QuestMember,
        Mate_QuestMember,
        Max_QuestMember
    }

	/// <summary>
	/// Exterior_Type is 5, then the values jump, so BackGround_Type is 11 and BackMusic_Type is 12.
	/// The values 6 to 9 have no member.
	/// </summary>
	public enum ShopAttributeEnum
	{
		Functional_Type = 0,
		Deco_Type,
		Floor_Type,
		Sign_Type,
		Money_Type,
		Exterior_Type,

		SnowGlobe_Type = 10,
		BackGround_Type,
		BackMusic_Type
	}

    /// <summary>
    /// Each unassigned member is one more than the one before it, so inserting a member shifts
    /// every value up to the next explicit one. For example, Functionality_Start_QuestCondition is
    /// 43 and MagicPowderExpanad_QuestCondition is 44. The values 5, 23, 26 to 28, 45, 47, 49 and
    /// 51 to 53 have no member.
    /// </summary>
    public enum QuestCondition
    {
        Object_Placement_QuestCondition = 0,
        Object_Buy_QuestCondition,
        Cook_Harvest_QuestCondition,
        Cook_Make_QuestCondition,
        Level_Achievement_QuestCondition,
        Object_Move_QuestCondition = 6,
        Change_Picture_QuestCondition,
        Visit_Friend_QuestCondition,
        Friend_Magic_Powder_QuestCondition,
        Object_FastBuild_QuestCondition,
        AddFriend_QuestCondition,
        BackGround_Change_QuestCondition,
        Music_Change_QuestCondition,
        Snowglove_Change_QuestCondition,
        Coop_QuestCondition,
        Coop_Accept_QuestCondition,
        Secret_Recipe_QuestCondition,
        Object_Harvest_QuestCondition,
        Table_Upgrade_QuestCondition,
        Object_Fast_Interior_QuestCondition,
        Functionality_Object_Placement_QuestCondition,
        Functionality_Object_Harves_QuestCondition,
        Deco_Object_Placement_QuestCondition = 24,
        Exterior_Object_Placement_QuestCondition,
        SnowGlove_Rotation_QuestCondition = 29,
        Glove_Expand_QuestCondition,
        Object_Scale_QuestCondition,
        Object_FastCook_QuestCondition,
        Exterior_Move_QuestCondition,
        Candy_Use_QuestComplete_QuestCondition,
        DecoPoint_QuestCondition,
        Ceylon_Harvest_QuestCondition,
        RandomFriend_QuestCondition,
        Free_Object_Move_Form_Inside_and_Outside_QuestCondition,
        Free_Object_Move_Form_Outside_and_InSide_QuestCondition,
        Interior_Move_QuestCondition,
        Interior_Object_Scale_QuestCondition,
        Exterior_Object_Scale_QuestCondition,
        Functionality_Start_QuestCondition,
                                        MagicPowderExpanad_QuestCondition,      // 액션 흑설탕 채굴기 확장
        Heart_byFriendRoom_QuestCondition = 46,
        Coin_QuestCondition = 48,
        MegicPowder_Gain_QuestCondition = 50,

        Modelhouse_QuestCondition = 54,        
        Chef_QuestCondition = 55,
    };

    /// <summary>
    /// MAX_COUNT is 6, the number of tabs. Each sub-tab enum below ends in its own MAX_COUNT.
    /// </summary>
    public enum ShopRenewalTypeEnum
    {
        Miffy_Type = 0,         // 미피,
        Produce_Type,           // 음식 재료
		Decoration_Type,        // 데코 장식
        Snowglove_Type,         // 스노글로브
        Cash_Type,              // 캔디 구매
        Heart_Type,             // 하트
        MAX_COUNT
    }

    public enum ShopRenewalMiffyTypeEnum
    {
        Type_A = 0,
        Type_B,
        Type_C,
        Type_D,
        Type_E,
        MAX_COUNT
    }

    public enum ShopRenewalProduceTypeEnum
    {
        Table_Type= 0,
		Produce_Interior_Type,
        Produce_Interior_Friend_Type,
        MAX_COUNT
    }

    public enum ShopRenewalDecoration_TypeEnum
    {
		Floor_WallType = 0,
		Deco_Props_Type,
		Air_Props_Type,
		Way_Type,
        Sign_Type,
        MAX_COUNT
    }

    public enum ShopRenewalSnowgloveTypeEnum
    {
        Glove_Extend_Type= 0,
        Snowglove_Type,
        BackGround_Type,
        Music_Type,
        /// <summary>
        /// MAX_COUNT is 4. The three members after it reuse 2, 3 and 4, so a switch over this enum
        /// cannot list both Globe_Type and BackGround_Type as cases. ToString on such a value may
        /// print either name.
        /// </summary>
        MAX_COUNT,

        // Inventory tabs (eInvenType) that hold the globes, the music and the backgrounds
        Globe_Type = 2,
        Background_Music = 3,
        Background_Img = 4,
    }

    public enum ShopRenewalCashTypeEnum
    {
        Candy_Direct_Buy_Type= 0,
        Free_Candy_Buy_Type,
        Gold_Buy_Type,
        Magic_Buy_Type,
        MAX_COUNT
    }

    public enum ShopRenewalHeartTypeEnum
    {
        All_Heart_Type= 0,
        MAX_COUNT
    }

    public enum ShopRenewalEventTypeEnum
    {
		Type_A = 0,
		Type_B,
		Type_C,
		Type_D,
		Type_E,
        MAX_COUNT
    }

    // Type1 of a shop row is ShopRenewalTypeEnum and Type2 its sub-tab (the enums above); the enums
    // below name the other shop columns (PayType, BuyLimType, Type3) and the item kinds rows sell.

    public enum ShopRenewalPayEnum
    {
        Background = 0,
        Coin,
        Candy,
        Cash,
        Heart,
    }

    /// <summary>
    /// Numbering starts at 1, so the default value 0 of this enum has no name.
    /// </summary>
    public enum ShopRenewalBuyLimitTypeEnum
    {
        Limit_Level = 1,
        Limit_DecoPoint,
    }

    // Type3 of a shop row: Building_Mount rows sell a floor, Building_Buy_Mount rows a table (both
    // limited by level), Building_Buy_Skin rows a snow-globe item (item_sg).
    public enum ShopRenewalBuildingTypeEnum
    {
        Building_Mount = 0,
        Building_Machine,
        Building_Marketing,
        Building_Production,
        Building_Buy_Mount,
        Building_Buy_Skin,
    }

    // Type3 of the cash tab row that upgrades the magic powder for candy.
    public enum ShopRenewalTreasurePaybackTypeEnum
    {
        Treasure_GetItem = 0,
    }

    // Type of an item_c row (item_c_attribute); Item_Candy is the magic powder upgrade.
    public enum ItemCTypeEnum
    {
        Manager_Profile = 0,
        Item_Fever_Time_Boat,
        Item_Fever_Time_FairyStone,
        Item_Revive,
        Item_Candy,
        Item_Offer1,
    }

    // Type of a manager_attribute row: 1 is the cash manager.
    public enum ManagerTypeEnum
    {
        Sage = 1,
    }

    // Guide_Type of a quest_attribute row: 1 points arrows through the UI (main button, shop item).
    public enum QuestGuideTypeEnum
    {
        Quest_UI_Arrow = 1,
    }

    /// <summary>
    /// These take their values from the layer constants below, 8 and 17, and change if those
    /// constants change.
    /// </summary>
    public enum eLayerIndex
    {
        UIMain = Layer_ui,
        UIPopup = Layer_ui_PopUp,
    }

    public enum ShopCoop_MepaTypeEnum
    {
        Mepa_Type = 0,
        Coop_Type,
        MAX_COUNT
    }

    public enum MysteryLetterState
    {
        New_Letter_Arrive = 0,
        Letter_Confirmation,
        Letter_Unidentified,
        Letter_AddFriend,
        MAX_COUNT
    }

    public enum MoneyGuideTypeEnum
    {
        Exp_GuideType = 0,
        Gold_GuideType,
        Candy_GuideType,
        Heart_GuideType,
        MagicPowder_GuideType,
        SweatSuger_GuideType,
        Coop_GuideType,
        None_GuideType
    }

#region Layer

    /// <summary>
    /// These are Unity layer indices and must stay within 0 to 31. A layer mask for one of them is
    /// 1 &lt;&lt; index, not the index itself.
    /// </summary>
    public const int Layer_Nothing = 0;
    public const int Layer_Ignore_RayCast = 2;
    public const int Layer_ui = 8;              // 유아이레이어
    public const int Layer_not_Render = 9;      // 렌더 안되는 레이어
    public const int Layer_Floor = 10;          // 바닥 레이어
    public const int Layer_Building = 11;       // 건물/벽/애니메이션 레이어 (마우스 충돌감지)
    public const int Layer_BG_Building = 12;    // 건물/벽/애니메이션 레이어
    public const int Layer_CollisionBox = 13;   // 바닥 그리드/층간이동 가능 레이어
    public const int Layer_ui_ViewMode = 14;    // 뷰모드 전용 레이어
    public const int Layer_ClickAbleArea = 15;  // 뷰모드 전용 레이어 - 클릭영역 바탕 레이어
    public const int Layer__not_using__ = 16;   // 사용하지 않는 레이어
    public const int Layer_ui_PopUp = 17;       // 팝업창용 레이어
    
#endregion

    public const float Initial_x = 0.0f;
    public const float Initial_z = 0.0f;

    // 기본센터
    public const float standard_x = 0.0f;
    public const float standard_z = 0.0f;

    public const byte m_MaxChair = 4;               // 식탁당 의자수.
    
    public const int ID_Length_OnFriendList = 8;    // 친구목록 정보리스트에 보여줄 닉네임의 최대 길이. 수정시 텍스트량 변경 체크할 것.
	public const int ID_Length_OnUnderBt = 7;	// 친구목록 하단 버튼에 보여줄 닉네임의 최대 길이.

    public const int InvetoryPageMax = 10;    // 인벤토리 하단 리스트 페이지 최대 값. 기존 10개, 추후 변경 대비

    /// <summary>
    /// Picks the store URL from the common string table by market. Markets other than Google and
    /// Apple return string.Empty.
    /// </summary>
    public static string Get_URL_DownLoad()
    {
        string url = string.Empty;

		string iosVer = PhonePlugin.GetIOSVersion();
		// GetName below needs m_string_common, so the table is loaded here if it has not been
		// loaded yet.
		if( csvLoader.m_string_common == null )
		{
			  csvLoader.Initialize();
		}

        switch (Global.m_MarketInfo.Get_Type())
        {
		    case MarketInfo.eType.Google:
                url = csvLoader.m_string_common.GetName(70000484);
                break;
            case MarketInfo.eType.Apple:
                url = csvLoader.m_string_common.GetName(70000483);

                int iosVerNum = 0;
                Util.Log("IOS Version = " + iosVer);
                // Only the first character of the version string is parsed, so "8.1" yields 8 and
                // takes the string for version 7 and up. An empty version, or one that starts with
                // a non-digit, keeps the Apple string read above.
                if (iosVer.Length >= 1)
                {
                    string iosVerStr = iosVer.Substring(0, 1);

                    if (int.TryParse(iosVerStr, out iosVerNum) == true && iosVerNum >= 7)
                    {
                        //iOS7 인 경우
                        url = csvLoader.m_string_common.GetName(70000482);
                    }
                }
                break;
        }

        if (Global.m_MarketInfo != null)
            Util.Log("Market =" + Global.m_MarketInfo.Get_Type() + "/ ios Ver=" + iosVer + "\n Get_URL_DownLoad = " + url);

        return url;
    }

    #region Banner Resource, Num ( Android, iOS )
    
    /// <summary>
    /// Banner types without a case here return 0. Get_BannerNum also returns 0 for markets other
    /// than Google and Apple.
    /// </summary>
    static private int Get_Banner_Num_Iphone(eGV_Banner _BannerType)
    {
        int Banner_Num = 0;

        switch (_BannerType)
        { 
            case eGV_Banner.OnLoginLogo_1:
                Banner_Num = 1646;
                break;

            case eGV_Banner.OnCameraOpeningEnd:
                Banner_Num = 1647;
                break;

            case eGV_Banner.OnLoginLogo_2:
                Banner_Num = 1648;
                break;
        }

        return Banner_Num;
    }

    static private int Get_Banner_Num_Google(eGV_Banner _BannerType)
    {
        int Banner_Num = 0;

        switch (_BannerType)
        {
            case eGV_Banner.OnLoginLogo_1:
                Banner_Num = 1649;
                break;

            case eGV_Banner.OnCameraOpeningEnd:
                Banner_Num = 1650;
                break;

            case eGV_Banner.OnLoginLogo_2:
                Banner_Num = 1651;
                break;
        }
        
        return Banner_Num;
    }

    static public int Get_BannerNum(eGV_Banner _BannerType)
    {
        int BannerNum = 0;

        switch (Global.m_MarketInfo.Get_Type())
        {
            case MarketInfo.eType.Google:
                BannerNum = Get_Banner_Num_Google(_BannerType);
                break;

            case MarketInfo.eType.Apple:
                BannerNum = Get_Banner_Num_Iphone(_BannerType);
                break;
        }

        return BannerNum;
    }

    #endregion

    #region Tile Count
    
    // 월드의 Max Count
    public static int MaxFloorCount = 20;

    /// <summary>
    /// MaxFloorCount times 7. With the default of 20 this is 140, and CenterTileIndex gives 70.
    /// Both follow MaxFloorCount if it changes at run time.
    /// </summary>
    public static int MaxTileCount()
    {
        return MaxFloorCount * 7;
    }

    /// <summary>
    /// This is integer division, so an odd count rounds down: 141 tiles would give 70.
    /// </summary>
    public static int CenterTileIndex()
    {
        return MaxTileCount() / 2;
    }
    #endregion

    public static byte _Max_Daily_Event_Count = 31;         // 하루 이벤트 최대수량
}
