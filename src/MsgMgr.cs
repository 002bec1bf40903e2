/*
 * Queues popup requests and shows them one at a time, front first, so the next item waits while a
 * blocking window is on screen. Each AddMsg overload and AddRewardRose wraps its arguments in a
 * MsgData subclass, tags it with an eMsgType and appends it to the shared static list. Update has
 * to be called repeatedly: every tenth call it checks whether any blocking window is showing, and
 * if none is it calls Process. Process dispatches the front item to MsgBox or UiMain according to
 * its type, then removes it. AddCompulsionMsg skips the queue and asks MsgBox for a popup at once.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 출력 순서 및 순차적으로 처리를 위한 메세지 매니저
/// </summary>
public static class MsgMgr
{
    /// <summary>
    /// Pending items in arrival order. Index 0 is the next item to show, and only Process removes
    /// it, after dispatching it.
    /// </summary>
    static private List<MsgData>    m_MsgDataList       = new List< MsgData >();
    /// <summary>
    /// Counts Update calls made while the queue is not empty. A check happens only when it reaches
    /// 10, and the counter then starts again.
    /// </summary>
    static private int              DelayCount          = 0;    //딜레이 마다 처리

    /// <summary>
    /// These eight flags are sampled from the UI only in the game-main branch of Update and read
    /// only there, so between checks they keep the last sampled values.
    /// </summary>
    static private bool IsMsgBoxFlag            = false;    // 메시지 박스가 빠지는동안 다음 메세지는 출력을 하지 않게 한다. 
    static private bool IsPopup_RewardFlag      = false;    // 리워드 팝업 출력을 알아내기 위한 플래그 
    static private bool IsLevelUpFlag           = false;    // 레벨업 팝업 
    static private bool IsSocialPopupFlag       = false;    // 소셜 팝업 ( 협회 진행후 완료 또는 거절 팝업 )
    static private bool IsInfo_RecipeFlag       = false;    // 레시피 처방 설명 팝업
    static private bool IsPopup_BigChanceFlag   = false;    // 빅찬스 확인 팝업
    static private bool IsPopup_DailyEventFlag  = false;    // 이벤트 툴위의 데일리 이벤트 
    static private bool IsPopup_RoseRewardFlag  = false;    //로즈 보상 팝업 

    /// <summary>
    /// Goes straight to MsgBox without entering m_MsgDataList, so none of the delay or window
    /// checks in Update apply to it.
    /// </summary>
    static public void AddCompulsionMsg(int nStrCode, ePopupStyle _Style, PopupInfo.OnCloseCallBack fOnCloseCallBack)
    {
        MsgBox.AddMsgPopup(nStrCode, _Style, fOnCloseCallBack);
    }

    /// <summary>
    /// 컨트롤러를 통한 서버에서의 Recv
    /// MsgMgr.AddMsg( eMsgType.CommonMsg_byString , m_RetPacket.szMsg ); 와 같은 형태..
    /// </summary>
    static public void AddMsg( eMsgType m_Type , int StringCode )
    {
        if (Util.IsLoging)
        {
            Util.Log("AddMsg : " + m_Type + " / StringCode : " + StringCode);
        }
        // m_Type has to match the data class, because Process casts by tag. For this overload use
        // CommonMsg_byStringCode, whose case reads the stored code.
        MsgCommonMsgData pNew = new MsgCommonMsgData();

        pNew.m_Type = m_Type;
        pNew.SetCommomMsg(StringCode);

        m_MsgDataList.Add(pNew);
    }
    /// <summary>
    /// Pairs with CommonMsg_byString, whose case in Process reads m_CommonMsg_String. Nothing is
    /// checked for duplicates here.
    /// </summary>
    static public void AddMsg(eMsgType m_Type, string _String)
    {
        if (Util.IsLoging)
        {
            Util.Log("AddMsg : " + m_Type + " / _String : " + _String);
        }
        MsgCommonMsgData pNew = new MsgCommonMsgData();

        pNew.m_Type = m_Type;
        pNew.SetCommomMsg(_String);

        m_MsgDataList.Add(pNew);
    }
    /// <summary>
    /// Pairs with CommonMsgYesNo_byStringCode, whose case passes the stored code, style and close
    /// callback on to MsgBox.
    /// </summary>
    static public void AddMsg(eMsgType m_Type, int nStrCode, ePopupStyle _Style, PopupInfo.OnCloseCallBack fOnCloseCallBack)
    {
        if (Util.IsLoging)
        {
            Util.Log("AddMsg : " + m_Type + " / nStrCode : " + nStrCode + " / _Style : " + _Style);
        }
        MsgCommonMsgData pNew = new MsgCommonMsgData();

        pNew.m_Type = m_Type;
        pNew.SetCommomMsg(nStrCode, _Style, fOnCloseCallBack);

        m_MsgDataList.Add(pNew);
    }

    /// <summary>
    /// 요기는 중복가능 
    /// </summary>
    static public void AddMsg(eMsgType m_Type, string nString, ePopupStyle _Style, PopupInfo.OnCloseCallBack fOnCloseCallBack, int _IsDupulicationFlag)
    {
        if (Util.IsLoging)
        {
            Util.Log("AddMsg : " + m_Type + " / nString : " + nString + " / _Style : " + _Style + " / _IsDupulicationFlag : " + _IsDupulicationFlag);
        }
        MsgCommonMsgData pNew = new MsgCommonMsgData();

        pNew.m_Type                 = m_Type;
        // The flag is stored on the item, so later calls with the same value find it while it is
        // still waiting in the queue.
        pNew.IsDupulicationFlag     = _IsDupulicationFlag;
        pNew.SetCommomMsg(nString, _Style, fOnCloseCallBack);

        // 중복 처리 를 지원
        if(_IsDupulicationFlag != -1 )
        {
            for(int i=0; i<m_MsgDataList.Count;i++)
            {
                if(m_MsgDataList[i].IsDupulicationFlag == _IsDupulicationFlag )
                {
                    return; // 중복 
                }
            }
        }

        m_MsgDataList.Add(pNew);
    }

    /// <summary>
    /// Works like the overload above with no duplicate check. It fits CommonMsgYesNo_byString and
    /// CommonMsgClose_byString, whose cases read the string, style and callback.
    /// </summary>
    static public void AddMsg(eMsgType m_Type, string nString, ePopupStyle _Style, PopupInfo.OnCloseCallBack fOnCloseCallBack)
    {
        if (Util.IsLoging)
        {
            Util.Log("AddMsg : " + m_Type + " / nString : " + nString + " / _Style : " + _Style );
        }
        MsgCommonMsgData pNew = new MsgCommonMsgData();

        pNew.m_Type = m_Type;
        pNew.SetCommomMsg(nString, _Style, fOnCloseCallBack);

        m_MsgDataList.Add(pNew);
    }


    /// <summary>
    /// 각각 가변 인자를 다르게 하여 요기서 재정의, 요 메세지는 _Type 이 나 있는곳에서 처리 
    /// </summary>
    static public void AddMsg( eMsgType m_Type , eRewardsType _Type , int _Value ,bool _Is_Receive_Inven)
    {
        if (Util.IsLoging)
        {
            Util.Log("AddMsg : " + m_Type + " / _Type : " + _Type + " / _Value : " + _Value);
        }
        // With m_Type RewardMsg, Process passes the reward type, value and inventory flag to
        // UiMain.Show_PopUp_Reward.
        MsgRewardMsgData pNew = new MsgRewardMsgData();

        pNew.m_Type = m_Type;

        pNew.SetRewardMsg(_Type, _Value , _Is_Receive_Inven);

        m_MsgDataList.Add(pNew);
    }

    /// <summary>
    /// Read by the LevelUp case, which opens the level-up window and passes it the level and both
    /// bonuses.
    /// </summary>
    static public void AddMsg(eMsgType m_Type, byte _Levle, int _BonusCandy, int _BonusMepa)
    {
        if (Util.IsLoging)
        {
            Util.Log("AddMsg : " + m_Type + " / _Levle : " + _Levle + " / _BonusCandy : " + _BonusCandy + " / _BonusMepa : " + _BonusMepa);
        }
        MsgLevelUpData pNew = new MsgLevelUpData();

        pNew.m_Type = m_Type;
        pNew.SetLevelUpMsg(_Levle, _BonusCandy, _BonusMepa);

        m_MsgDataList.Add(pNew);
    }


    /// <summary>
    /// Overloads differ only by parameter types. Int, string, int, int selects the co-op finish
    /// data; string followed by int selects the reject data.
    /// </summary>
    static public void AddMsg(eMsgType m_Type, int _Friend_UserKey, string _szID, int _GetCoin, int _GetExp)
    {
        if (Util.IsLoging)
        {
            Util.Log("AddMsg : " + m_Type + " / _Friend_UserKey : " + _Friend_UserKey + " / _szID : " + _szID + " / _GetCoin : " + _GetCoin + " / _GetExp : " + _GetExp);
        }
        MsgCoopFinishPopupData pNew = new MsgCoopFinishPopupData();

        pNew.m_Type = m_Type;
        pNew.SetCoopFinishPopupMsg(_Friend_UserKey, _szID, _GetCoin, _GetExp);

        m_MsgDataList.Add(pNew);
    }


    static public void AddMsg(eMsgType m_Type, string _szID, int _Friend_UserKey)
    {
        if (Util.IsLoging)
        {
            Util.Log("AddMsg : " + m_Type + " / _Friend_UserKey : " + _Friend_UserKey + " / _szID : " + _szID );
        }
        MsgCoopRejectPopupData pNew = new MsgCoopRejectPopupData();

        pNew.m_Type = m_Type;
        pNew.SetCoopRejectPopupMsg(_Friend_UserKey, _szID);

        m_MsgDataList.Add(pNew);
    }

    /// <summary>
    /// Queued for RecipInfoPopup, whose case passes the recipe, chef and cook index to
    /// UiMain.Show_PopUp_Info_Recipe_Pass.
    /// </summary>
    static public void AddMsg(eMsgType m_Type, RecipeData _pRecipeData, byte _Chef_ID, byte _cook_Index)
    {
        if (Util.IsLoging)
        {
            Util.Log("AddMsg : " + m_Type + " / _Chef_ID : " + _Chef_ID + " / _cook_Index : " + _cook_Index);
        }
        MsgReceipeInfoMsgData pNew = new MsgReceipeInfoMsgData();

        pNew.m_Type = m_Type;
        pNew.SetReceipeInfoMsg(_pRecipeData, _Chef_ID, _cook_Index);

        m_MsgDataList.Add(pNew);
    }

    /// <summary>
    /// Used by BigChancePopup only; the bool reaches UiMain.Show_PopUp_BigChance as it was given.
    /// </summary>
    static public void AddMsg(eMsgType m_Type, bool _IsTable)
    {
        if (Util.IsLoging)
        {
            Util.Log("AddMsg : " + m_Type + " / _IsTable : " + _IsTable);
        }
        MsgBigChancePopupData pNew = new MsgBigChancePopupData();

        pNew.m_Type = m_Type;
        pNew.SetBigChancePopupMsg(_IsTable);

        m_MsgDataList.Add(pNew);
    }


    /// <summary>
    /// Has its own name but queues the same way as AddMsg; ranking and rose count go to the setter
    /// in this same order.
    /// </summary>
    static public void AddRewardRose(eMsgType m_Type, int Ranking, int RoseCount)
    {
        if (Util.IsLoging)
        {
            Util.Log("AddMsg : " + m_Type + " / Ranking : " + Ranking + " / RoseCount : " + RoseCount );
        }
        MsgRewardRosePopupData pNew = new MsgRewardRosePopupData();

        pNew.m_Type = m_Type;
        pNew.SetMsgRewardPopupMsg(Ranking, RoseCount);

        m_MsgDataList.Add(pNew);
    }

    /// <summary>
    /// 출력되는 중에는 다음 메세지 박스를 출력하지 않게 한다.
    /// </summary>
    static public void Update( bool _IsGameMain )
    {
        // Because this returns before the increment, the delay counter stands still while the
        // queue is empty.
        if (m_MsgDataList.Count == 0)
            return;

        // Trace: the counter starts at 0, so the first check comes on the 11th call with a
        // non-empty queue. After each check the counter is set to 0 and then incremented to 1,
        // which gives one check per 10 calls. The reset happens whether or not Process runs.
        if (DelayCount == 10)    // 1초에 10번씩만 처리 딜레이 없도 처리 하면 안되더라..
        {
            // 메인일때랑 아닐때랑 다시 처리를 해준다. 
            if( _IsGameMain == false )
            {
                if (!MsgBox.IsShow( ))
                {
                    Process();
                }
            }
            else
            {
                IsMsgBoxFlag            = MsgBox.IsShow();
                IsPopup_RewardFlag      = UiMain.Get_IsShowing(eUI.Popup_Reward);
                IsLevelUpFlag           = UiMain.Get_IsShowing(eUI.LevelUp );
                IsSocialPopupFlag       = UiMain.Get_IsShowing(eUI.SocialPopup);
                IsInfo_RecipeFlag       = UiMain.Get_IsShowing(eUI.Info_Recipe);
                IsPopup_BigChanceFlag   = UiMain.Get_IsShowing(eUI.Popup_BigChance);
                IsPopup_DailyEventFlag  =UiMain.Get_IsShowing(eUI.DailyEvent_UI);
                IsPopup_RoseRewardFlag  = UiMain.Get_IsShowing(eUI.RoseReward);

                // If any one of the eight windows is showing, the front item waits for the next
                // check ten calls later. Nothing is dropped.
                if (!(IsMsgBoxFlag || IsPopup_RewardFlag || IsLevelUpFlag || IsSocialPopupFlag || IsInfo_RecipeFlag || IsPopup_BigChanceFlag || IsPopup_DailyEventFlag || IsPopup_RoseRewardFlag))
                    Process();
            }
            DelayCount = 0 ;  
        }
        DelayCount++ ;
    }

    /// <summary>
    /// Called only from Update after its non-empty check, so index 0 exists. Each cast assumes the
    /// item came from the overload that matches its m_Type; a mismatch throws InvalidCastException.
    /// </summary>
    static void Process( )
    {
        if (Util.IsLoging)
        {
            Util.Log("Process : m_MsgDataList[0].m_Type " + m_MsgDataList[0].m_Type  );
        }

        // Each case removes the front item only after dispatching it, so a call starts at most one
        // popup.
        switch (m_MsgDataList[0].m_Type)
        {
            case eMsgType.CommonMsg_byString:
                MsgBox.AddMsgPopup(((MsgCommonMsgData)m_MsgDataList[0]).m_CommonMsg_String);
                m_MsgDataList.RemoveAt(0);
                break;
            case eMsgType.CommonMsg_byStringCode:
                MsgBox.AddMsgPopup(((MsgCommonMsgData)m_MsgDataList[0]).m_CommonMsg_StringCode);
                m_MsgDataList.RemoveAt(0);
                break;
            case eMsgType.CommonMsgYesNo_byStringCode:
                MsgBox.AddMsgPopup(((MsgCommonMsgData)m_MsgDataList[0]).m_CommonMsg_StringCode, ((MsgCommonMsgData)m_MsgDataList[0]).m_Style , ((MsgCommonMsgData)m_MsgDataList[0]).m_fOnCloseCallBack );
                m_MsgDataList.RemoveAt(0);
                break;
            case eMsgType.CommonMsgYesNo_byString:
                MsgBox.AddMsgPopup(((MsgCommonMsgData)m_MsgDataList[0]).m_CommonMsg_String, ((MsgCommonMsgData)m_MsgDataList[0]).m_Style, ((MsgCommonMsgData)m_MsgDataList[0]).m_fOnCloseCallBack);
                m_MsgDataList.RemoveAt(0);
                break;
            // Handled exactly like CommonMsgYesNo_byString; only the tag differs.
            case eMsgType.CommonMsgClose_byString:
                MsgBox.AddMsgPopup(((MsgCommonMsgData)m_MsgDataList[0]).m_CommonMsg_String, ((MsgCommonMsgData)m_MsgDataList[0]).m_Style, ((MsgCommonMsgData)m_MsgDataList[0]).m_fOnCloseCallBack);
                m_MsgDataList.RemoveAt(0);
                break;
            case eMsgType.RewardMsg:
                UiMain.Show_PopUp_Reward(((MsgRewardMsgData)m_MsgDataList[0]).m_RewardMsg_Type , ((MsgRewardMsgData)m_MsgDataList[0]).m_RewardMsg_Value, ((MsgRewardMsgData)m_MsgDataList[0]).m_RewardMsg_Is_Receive_Inven);
                m_MsgDataList.RemoveAt(0);
                break;
            case eMsgType.LevelUp:
                UiMain.Show( eUI.LevelUp , true);
                UiMain.Refresh( eUI.LevelUp);
                // Get returns the window as a general type, and it is cast to the level-up popup
                // class. The cast throws if eUI.LevelUp belongs to another class.
                C_ui_lvUpPopup UI = (C_ui_lvUpPopup)UiMain.Get(eUI.LevelUp);

                UI.Open(((MsgLevelUpData)m_MsgDataList[0]).m_Level, ((MsgLevelUpData)m_MsgDataList[0]).m_BonusCandy, ((MsgLevelUpData)m_MsgDataList[0]).m_BonusMepa);

                m_MsgDataList.RemoveAt(0);
                break;
            case eMsgType.CoopFinishPopup:
                {
                    UiMain.Show(eUI.SocialPopup, true);
                    UiMain.Refresh(eUI.SocialPopup);
                    C_ui_socialPopup pUI = (C_ui_socialPopup)UiMain.Get(eUI.SocialPopup);

                    pUI.__Show_CoopFinishPopup(((MsgCoopFinishPopupData)m_MsgDataList[0]).m_Friend_UserKey, ((MsgCoopFinishPopupData)m_MsgDataList[0]).m_szID, ((MsgCoopFinishPopupData)m_MsgDataList[0]).m_GetCoin, ((MsgCoopFinishPopupData)m_MsgDataList[0]).m_GetExp);

                    m_MsgDataList.RemoveAt(0);
                }
                break;
            case eMsgType.CoopRejectPopup:
                {
                    UiMain.Show(eUI.SocialPopup, true);
                    UiMain.Refresh(eUI.SocialPopup);
                    C_ui_socialPopup pUI = (C_ui_socialPopup)UiMain.Get(eUI.SocialPopup);

                    // Title and body come from the common string table; the body entry is used as
                    // a format pattern whose {0} receives m_szID.
                    string szTitle = csvLoader.m_string_common.GetName(70000165);
                    pUI.SetText_Title(szTitle);

                    string sz_naem = csvLoader.m_string_common.GetName(70000022);

                    string szInfo = string.Format(sz_naem, ((MsgCoopRejectPopupData)m_MsgDataList[0]).m_szID ) ;
                    pUI.SetText_Middle(szInfo);

                    pUI.Show_FriendPhoto( true , ((MsgCoopRejectPopupData)m_MsgDataList[0]).m_Friend_UserKey); 

                    // Hides state backgrounds 0, 1 and 2 for the reject popup.
                    pUI.Show_StateBack(0, false);
                    pUI.Show_StateBack(1, false);
                    pUI.Show_StateBack(2, false);

                    m_MsgDataList.RemoveAt(0);
                }
                break;
            case eMsgType.RecipInfoPopup:
                {
                    UiMain.Show_PopUp_Info_Recipe_Pass(((MsgReceipeInfoMsgData)m_MsgDataList[0]).m_pRecipeData, ((MsgReceipeInfoMsgData)m_MsgDataList[0]).m_Chef_ID, ((MsgReceipeInfoMsgData)m_MsgDataList[0]).m_cook_Index);
                    m_MsgDataList.RemoveAt(0);
                }
                break;
            case eMsgType.BigChancePopup:
                {
                    UiMain.Show_PopUp_BigChance( ((MsgBigChancePopupData)m_MsgDataList[0]).m_IsTable );
                    m_MsgDataList.RemoveAt(0);
                }
                break;
            case eMsgType.RewardRosPopup:
                {
                    UiMain.OpenRoseReward(((MsgRewardRosePopupData)m_MsgDataList[0]).m_Ranking, ((MsgRewardRosePopupData)m_MsgDataList[0]).m_RoseCount);
                    m_MsgDataList.RemoveAt(0);
                }
                break;
            
        }
    }

    /// <summary>
    /// Scans only the pending items. An item that Process has already removed no longer counts,
    /// even if its popup is still on screen.
    /// </summary>
    static public bool IsExist( eMsgType _Type )
    {
        if (m_MsgDataList.Count == 0)
            return false;

        foreach (MsgData pData in m_MsgDataList)
        {
            if (pData.m_Type == _Type)
                return true;
        }

        return false;
    }
}

/// <summary>
/// Data for RecipInfoPopup. Its fields are set through SetReceipeInfoMsg and read back by Process.
/// </summary>
public class MsgReceipeInfoMsgData : MsgData
{
    public RecipeData   m_pRecipeData;
    public byte         m_Chef_ID;
    public byte         m_cook_Index;
    public MsgReceipeInfoMsgData()
    {

    }

    public void SetReceipeInfoMsg(RecipeData _pRecipeData, byte _Chef_ID, byte _cook_Index)
    {
        m_pRecipeData = _pRecipeData;
        m_Chef_ID = _Chef_ID;
        m_cook_Index = _cook_Index;
    }
}

/// <summary>
/// Data for RewardMsg, read by the matching case in Process.
/// </summary>
public class MsgRewardMsgData : MsgData
{
    public eRewardsType m_RewardMsg_Type;
    public int          m_RewardMsg_Value;
    public bool         m_RewardMsg_Is_Receive_Inven;
    public MsgRewardMsgData()
    {

    }
    public void SetRewardMsg( eRewardsType _Type, int _Value , bool _Is_Receive_Inven)
    {
        m_RewardMsg_Type = _Type;
        m_RewardMsg_Value = _Value;
        m_RewardMsg_Is_Receive_Inven = _Is_Receive_Inven;
    }
}


/// <summary>
/// Data for RewardRosPopup. The setter takes ranking first and then count, although the fields are
/// declared count first.
/// </summary>
public class MsgRewardRosePopupData : MsgData
{
    public int     m_RoseCount;
    public int     m_Ranking;

    public MsgRewardRosePopupData()
    {

    }
    public void SetMsgRewardPopupMsg(int _Ranking, int _RoseCount)
    {
        m_RoseCount = _RoseCount;
        m_Ranking = _Ranking;
    }
}
