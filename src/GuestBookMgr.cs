/*
 * Requests pages of the ordinary guestbook (rose flag 0) from the server and keeps the current
 * page number and the keys of the visible entries. Every load request is for the player's own
 * house or, when visiting, the visited user's. InitGuestBook has to run first so that the stored
 * page starts at 1.
 */
using UnityEngine;

public static class GuestBookMgr
{
    /// <summary>
    /// The page last requested through LoadGuestBook or set directly. It is a byte, so incrementing
    /// it past 255 wraps it to 0.
    /// </summary>
    public static byte m_GuestBookgPage = 0;
    public const int m_GuestBookKeySize = 5;
    /// <summary>
    /// Keys of the entries on the shown page, slots 0 to 4. Clear sets every slot to -1.
    /// </summary>
    public static int[] m_GuestBook_Key = new int[m_GuestBookKeySize];

    public static bool m_DelReload = false;

    /// <summary>
    /// Resets the page to 0, then LoadGuestBook raises it to 1, so the first request is for page 1.
    /// </summary>
    public static void InitGuestBook()
    {
        SetGuestBook( 0 );
        LoadGuestBook();
    }

    /// <summary>
    /// The index must be 0 to 4, otherwise the array throws. The packet sends whatever key that
    /// slot holds, including -1 after Clear.
    /// </summary>
    public static void Del( int _nIndex )
    {
        PK_CM_DELETE_GUESTBOOK pk = new PK_CM_DELETE_GUESTBOOK();

        pk.iGuestBox_Key = m_GuestBook_Key[ _nIndex ];
        pk.byConfirmFlag = 1;

        pk.Send();
    }

    public static void Clear()
    {
        for( int i = 0; i < m_GuestBookKeySize; i++ )
        {
            m_GuestBook_Key[i] = -1;
        }
    }

    public static void SetGuestBook_Key( int _index, int _key )
    {
        m_GuestBook_Key[_index] = _key;
    }

    //=================================
    public static void SetGuestBook( byte _page )
    {
        m_GuestBookgPage = _page;
    }

    //=================================
    public static void LoadGuestBook()
    {
        IncreaseGuestBoookPage() ;
        PK_CM_LOAD_GUESTBOOK pk = new PK_CM_LOAD_GUESTBOOK();

        pk.byPage = m_GuestBookgPage;
        pk.byRoseFlag = 0;					//0이면 사용용도, 1이면 품앗이게시방
        if( Global.Get_IsMyHouse() )
        {
            pk.iView_UserKey = Global.m_MyUserIndex.m_UKey;
        }
        else
        {
            pk.iView_UserKey = Global.m_VisitUser.UKey;
        }

        pk.Send();
    }

    public static void IncreaseGuestBoookPage()
    {
        m_GuestBookgPage++;
    }

    //=================================
    public static void NextPage()
    {
        PK_CM_LOAD_GUESTBOOK pk = new PK_CM_LOAD_GUESTBOOK();

        pk.byPage = (byte)(m_GuestBookgPage+1);
        pk.byRoseFlag = 0;					//0이면 사용용도, 1이면 품앗이게시방

        if( Global.Get_IsMyHouse() )
        {
            pk.iView_UserKey = Global.m_MyUserIndex.m_UKey;
        }
        else
        {
            pk.iView_UserKey = Global.m_VisitUser.UKey;
        }
        
        pk.Send();
    }
    
    //=================================
    public static void PrevPage()
    {
        // Page 1 is the first page, so there is nothing before it.
        if( m_GuestBookgPage <= 1 )
            return;

        PK_CM_LOAD_GUESTBOOK pk = new PK_CM_LOAD_GUESTBOOK();

        pk.byPage = (byte)(m_GuestBookgPage-1);
        pk.byRoseFlag = 0;					    //0이면 사용용도, 1이면 품앗이게시방

        if( Global.Get_IsMyHouse() )
        {
            pk.iView_UserKey = Global.m_MyUserIndex.m_UKey;
        }
        else
        {
            pk.iView_UserKey = Global.m_VisitUser.UKey;
        }
        
        pk.Send();
    }
    
    //=================================
    public static void WriteMessage( string _Message )
    {
        PK_CM_SEND_GUESTBOOK pk = new PK_CM_SEND_GUESTBOOK();
        pk.iFriend_UserKey = Global.Get_VisitedUserKey();
        pk.bySendType = 0;                                          // 0일 일반
        pk.szMessage = _Message;
        pk.Send();
    }

    //==================================
    public static void DelReloadPage()
    {
        m_DelReload = true;
        ReloadPage();
    }

    //=================================
    public static void ReloadPage()
    {
        PK_CM_LOAD_GUESTBOOK pk = new PK_CM_LOAD_GUESTBOOK();

        pk.byPage = m_GuestBookgPage;
        pk.byRoseFlag = 0;					    //0이면 사용용도, 1이면 품앗이게시방

        if( Global.Get_IsMyHouse() )
        {
            pk.iView_UserKey = Global.m_MyUserIndex.m_UKey;
        }
        else
        {
            pk.iView_UserKey = Global.m_VisitUser.UKey;
        }
        
        pk.Send();
    }

}
