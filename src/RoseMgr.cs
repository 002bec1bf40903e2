/// <summary>
/// Sends a rose to the user whose key Global.Get_VisitedUserKey returns. Send_Free_Rose uses the
/// free rose entry's ID. Send_Rose uses the caller's code, and only when a free entry exists.
/// </summary>
public static class RoseMgr
{
    //===================================================
    public static void Send_Free_Rose()
    {
        PK_CM_GIVE_ROSE pk = new PK_CM_GIVE_ROSE();
        pk.iFriend_UKey = Global.Get_VisitedUserKey();


        D_rose_item_attribute._Data rose = csvLoader.m_rose_item_attribute.GetFree();
        if( rose != null )
        {
            pk.iRoseItemID = rose.mId;
        }

        pk.Send();
    }

    //===================================================
    public static void Send_Rose( int _ItemCode )
    {
        PK_CM_GIVE_ROSE pk = new PK_CM_GIVE_ROSE();
        pk.iFriend_UKey = Global.Get_VisitedUserKey();

        D_rose_item_attribute._Data rose = csvLoader.m_rose_item_attribute.GetFree();
        if( rose != null )
        {
            pk.iRoseItemID = _ItemCode;
        }

        pk.Send();
    }


}
