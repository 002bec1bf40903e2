/*
 * Does the same paging as RankingMgr, but only among friends. It uses the friend packets, whose
 * page field is byPageNum, and it shares the category in RankingInfo.mCurType and the rank UI.
 * Unlike RankingMgr, its init sends no request for the player's own rank.
 */
using UnityEngine;

public static class RankingMgr_Friend
{
    public static byte m_RankingPage = 0;

    public static void InitRanking()
    {
        SetRankingPage( 0 );
        NextRanking();
    }

    /// <summary>
    /// A packet is sent only for Rose, Exp or SP. Max leaves it null.
    /// </summary>
    private static void Send_Load( byte _Page )
    {
        PACKET pk = null;
        switch( RankingInfo.mCurType )
        {
        case RankingInfo.eType.Rose:
            pk = new PK_CM_LOAD_FRIEND_ROSERANK();
            ( (PK_CM_LOAD_FRIEND_ROSERANK)pk ).byPageNum = _Page;
            break;
        case RankingInfo.eType.Exp:
            pk = new PK_CM_LOAD_FRIEND_EXPRANK();
            ( (PK_CM_LOAD_FRIEND_EXPRANK)pk ).byPageNum = _Page;
            break;
        case RankingInfo.eType.SP:
            pk = new PK_CM_LOAD_FRIEND_SOCIALPOINT_RANK();
            ( (PK_CM_LOAD_FRIEND_SOCIALPOINT_RANK)pk ).byPageNum = _Page;
            break;
        }
        if( pk != null )
        {
            pk.Send();
            pk = null;
        }
    }

    //=================================
    public static void NextRanking()
    {
        Send_Load( (byte)(m_RankingPage+1) );
    }

    //=================================
    public static void PrevRanking()
    {
        if( m_RankingPage <= 1 )
            return;

        Send_Load( (byte)(m_RankingPage-1) );
    }
    
    //=================================
    public static void SetRankingPage( byte _page )
    {
        m_RankingPage = _page;

        C_ui_rank ui = (C_ui_rank)UiMain.Get( eUI.Rank );
        if( ui != null )
        {
            ui.Clear();
        }
    }
    
    //=================================
    public static void IncreaseRankingPage()
    {
        m_RankingPage++;
    }

    //=================================
    public static void SetRanking( int index,  int _iRankNumber, int _iUserKey, string _szID, int _value )
    {
        C_ui_rank ui = (C_ui_rank)UiMain.Get( eUI.Rank );
        if( ui != null )
        {
            ui.Setting( index, _iUserKey, _iRankNumber, _szID, _value  );    
        }
    }
}
