/*
 * Does the same paging as GuestBookMgr, but for the guestbook selected by rose flag 1. It keeps
 * its own page counter separate from GuestBookMgr's. InitRoseFriendGuestBook must run first so
 * that loading starts at page 1.
 */
using UnityEngine;

public static class RoseFriendGuestBookMgr
{
    public static byte m_RoseFriendGuestBookgPage = 0;

    public static void InitRoseFriendGuestBook()
    {
        m_RoseFriendGuestBookgPage = 0;
        LoadRoseFriendGuestBook();
    }

    //=================================
    public static void LoadRoseFriendGuestBook()
    {
        IncreaseRoseFriendGuestBoookPage() ;
        PK_CM_LOAD_GUESTBOOK pk = new PK_CM_LOAD_GUESTBOOK();

        pk.byPage = m_RoseFriendGuestBookgPage;
        pk.byRoseFlag = 1;					//0이면 사용용도, 1이면 품앗이게시방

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

    //=============================
    public static void IncreaseRoseFriendGuestBoookPage()
    {
        m_RoseFriendGuestBookgPage++;
    }

    //=================================
    public static void NextPage()
    {
        PK_CM_LOAD_GUESTBOOK pk = new PK_CM_LOAD_GUESTBOOK();

        pk.byPage = (byte)(m_RoseFriendGuestBookgPage+1);
        pk.byRoseFlag = 1;					//0이면 사용용도, 1이면 품앗이게시방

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
        if( m_RoseFriendGuestBookgPage <= 1 )
            return;

        PK_CM_LOAD_GUESTBOOK pk = new PK_CM_LOAD_GUESTBOOK();

        pk.byPage = (byte)(m_RoseFriendGuestBookgPage-1);
        pk.byRoseFlag = 1;					//0이면 사용용도, 1이면 품앗이게시방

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
