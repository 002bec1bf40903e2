/// <summary>
/// UI identifiers numbered from 0 in declaration order with no explicit values, so inserting an
/// entry shifts every later number.
/// </summary>
public enum eUI
{
	UnderBt,	
        Coop_Buy,
        RecipeBook_New,
        Rose_Give,
        Rose_GiveFree,
        Rank,
        RoseReward,
        GuestBook,
        Shop_Renewal,
        Shop_Preview,
        Gotcha,
        GotchaPlay,
        Choice_Recipe,
        Edit_Mode,
        View_Mode,
        UnderBtMgr,
        Notice,
        Sliding_Alarm,
        Popup_Invite,
        Popup_Reward,
        Popup_BigChance,
        Loading,
        Loading_Buy,
        LevelUp,
        Blind,
        SocialPopup,
        SocialWindow,
        EventGuest_GuideUI,
        QuestUI         ,
        AlwayLimit_Quest_UI,
        Info_Recipe     ,
        Info_Normal     ,
        Info_Manager    ,
    FriendList      ,
    /// <summary>
    /// MainBt0, UserInfo0, MainBt1 and UserInfo1 are four distinct values, 34 to 37.
    /// </summary>
    MainBt0         ,
    UserInfo0       ,
    MainBt1         ,
    UserInfo1       ,
    Recommend_UI    ,
    Inven_UI        ,
    Kakao_Login_UI  ,
    Kakao_Story     ,
    AccountUI       ,
    Tutorial_UI,
    Tutorial_Model_UI,
    MoneyGuide_UI,
    DailyEvent_UI,
	/// <summary>
	/// Max equals 47, the count of entries above it; new entries go above Max to keep that true.
	/// </summary>
	Max
};
