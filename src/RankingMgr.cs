/*
 * Requests global ranking pages for the category in RankingInfo.mCurType and passes the received
 * rows to the rank UI. The page counter moves only through SetRankingPage and IncreaseRankingPage;
 * the Next and Prev calls just ask for the adjacent page.
 */
using UnityEngine;

public static class RankingMgr
{
    public static byte m_RankingPage = 0;

    /// <summary>
    /// Sets the page to 0, which also clears the rank UI, and requests page 1. For Exp and SP it
    /// also requests the player's own rank; Rose has no such request.
    /// </summary>
    public static void InitRanking()
    {
        SetRankingPage( 0 );
        NextRanking();

        PACKET pk = null;
        switch( RankingInfo.mCurType )
        {
        case RankingInfo.eType.Rose:
            break;
        case RankingInfo.eType.Exp:
            pk = new PK_CM_LOAD_MY_EXP_RANK();
            break;
        case RankingInfo.eType.SP:
            pk = new PK_CM_LOAD_MY_SOCIALPOINT_RANK();
            break;
        }
        if( pk != null )
        {
            pk.Send();
            pk = null;
        }
    }

    /// <summary>
    /// Builds the load packet that matches the current category. For Max, no packet is built and
    /// nothing is sent.
    /// </summary>
    private static void Send_Load( byte _Page )
    {
        PACKET pk = null;
        switch( RankingInfo.mCurType )
        {
        case RankingInfo.eType.Rose:
            pk = new PK_CM_LOAD_ROSE_RANKING();
            ((PK_CM_LOAD_ROSE_RANKING)pk).byPage = _Page;
            break;
        case RankingInfo.eType.Exp:
            pk = new PK_CM_LOAD_EXP_RANKING();
            ((PK_CM_LOAD_EXP_RANKING)pk).byPage = _Page;
            break;
        case RankingInfo.eType.SP:
            pk = new PK_CM_LOAD_SOCIALPOINT_RANKING();
            ((PK_CM_LOAD_SOCIALPOINT_RANKING)pk).byPage = _Page;
            break;
        }
        if( pk != null )
        {
            pk.Send();
            pk = null;
        }
    }

    /// <summary>
    /// From page 0 this requests page 1. At 255 the byte cast wraps the request to page 0.
    /// </summary>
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
    public static void SetRanking( int index,  int _iRankNumber, int _iUserKey, string _szID, int _iValue )
    {
        C_ui_rank ui = (C_ui_rank)UiMain.Get( eUI.Rank );
        if( ui != null )
        {
            ui.Setting( index, _iUserKey, _iRankNumber, _szID, _iValue );    
        }
    }
}
