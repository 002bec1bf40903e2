/// <summary>
/// Builds the social friend and social quest requests for the main server. Each one stamps the
/// local user's key into a CUserIndex at construction. The new-quest request is filled through a
/// six-argument Send, which copies its arguments into a CSocial_LimitQuest before writing it after
/// the user index. The other requests use the ordinary parameterless Send override.
/// </summary>
public class PK_CM_GET_SOCIAL_FRIEND_GIFT :PACKET
{
	/// <summary>
	/// Private here and in the load-gift request below, so callers cannot replace the index the
	/// constructor stamps.
	/// </summary>
	CUserIndex		cUserIdx;	
	public int		iSocialFriendKey;
	public int 		iFriendKey;
	public int 		iQuestID;
	public PK_CM_GET_SOCIAL_FRIEND_GIFT()			
	{
		ptcl = (int)PROTOCOL.CM_GET_SOCIAL_FRIEND_GIFT;
		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()		
	{
		Initialize_REQ ();	
		SetData (ref cUserIdx);	
		// Written in order: social friend key, friend key, then quest id.
		SetData (ref iSocialFriendKey);		
		SetData (ref iFriendKey);
		SetData (ref iQuestID);				
		Release_REQ (ref NetMgr.m_pServer);		
	}
}
public class PK_CM_LOAD_SOCIAL_FRIEND_GIFT :PACKET
{
	CUserIndex		cUserIdx;			
	public PK_CM_LOAD_SOCIAL_FRIEND_GIFT()			
	{
		ptcl = (int)PROTOCOL.CM_LOAD_SOCIAL_FRIEND_GIFT;		
		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);

	}

	public override void Send()		
	{
		Initialize_REQ ();		
		SetData (ref cUserIdx);		
		Release_REQ (ref NetMgr.m_pServer);	
	}
}
public class PK_CM_GET_NEW_SOCIAL_QUEST :PACKET
{
	public CUserIndex		cUserIdx;
	/// <summary>
	/// Built once in the constructor and refilled on each Send, so a reused packet object sends the
	/// latest arguments.
	/// </summary>
	public CSocial_LimitQuest cIngQuest;	
	public PK_CM_GET_NEW_SOCIAL_QUEST()			
	{
		ptcl = (int)PROTOCOL.CM_GET_NEW_SOCIAL_QUEST;
		
		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
		
		cIngQuest = new CSocial_LimitQuest();	
	}

	/// <summary>
	/// This overload is not an override. It fills the quest from its arguments after Initialize_REQ
	/// and before the quest is written, so the values passed in are what goes out.
	/// </summary>
	public void Send(int FriendKey, byte Sex, int MainQuest, int SubQuest_A, int SubQuest_B, int SubQuest_C )		
	{
		Initialize_REQ ();
		cIngQuest.m_iFriendKey	=	FriendKey;
		cIngQuest.m_bySex   	=	Sex;			//성별
		// Slot 0 holds the main quest and slots 1 to 3 the sub quests, so m_iIngQuestID must have
		// at least four entries.
		cIngQuest.m_iIngQuestID[0]	=	MainQuest;
		cIngQuest.m_iIngQuestID[1]	=	SubQuest_A;
		cIngQuest.m_iIngQuestID[2]	= 	SubQuest_B;
		cIngQuest.m_iIngQuestID[3]	=	SubQuest_C;

		SetData (ref cUserIdx);	
		// The quest object is written as one unit after the user index.
		SetData (ref cIngQuest);		
		
		if (Util.IsLoging)
		{	
			string ClassName = this.GetType ().ToString ();
			Util.Log (ClassName + " Process() \n" + " m_iFriendKey : " + cIngQuest.m_iFriendKey  + "\n" +
				" m_bySex : " + cIngQuest.m_bySex + "\n" + 
				" cIngQuest.m_iIngQuestID[0] : " + cIngQuest.m_iIngQuestID[0] + "\n" + 
				" cIngQuest.m_iIngQuestID[1] : " + cIngQuest.m_iIngQuestID[1] + "\n" + 
				" cIngQuest.m_iIngQuestID[2] : " + cIngQuest.m_iIngQuestID[2] + "\n" + 
				" cIngQuest.m_iIngQuestID[3] : " + cIngQuest.m_iIngQuestID[3]);
		}		
		
		Release_REQ (ref NetMgr.m_pServer);		
	}
}
public class PK_CM_LOAD_SOCIAL_FRIEND :PACKET
{
	public CUserIndex		cUserIdx;			
	
	public PK_CM_LOAD_SOCIAL_FRIEND()			
	{
		ptcl = (int)PROTOCOL.CM_LOAD_SOCIAL_FRIEND;		
		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
		
	}

	public override void Send()		
	{
		Initialize_REQ ();		
		SetData (ref cUserIdx);	
		
		if (Util.IsLoging)
		{	
			string ClassName = this.GetType ().ToString ();
			Util.Log (ClassName + " Process() " );
		}
		
		Release_REQ (ref NetMgr.m_pServer);		
	}
}
public class PK_CM_LOAD_SOCIAL_QUEST :PACKET
{
	public CUserIndex		cUserIdx;			
	
	public PK_CM_LOAD_SOCIAL_QUEST()			
	{
		ptcl = (int)PROTOCOL.CM_LOAD_SOCIAL_QUEST;		
		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
		
	}

	public override void Send()		
	{
		Initialize_REQ ();		
		SetData (ref cUserIdx);	
		if (Util.IsLoging)
		{	
			string ClassName = this.GetType ().ToString ();
			Util.Log (ClassName + " Process() " );
		}
		Release_REQ (ref NetMgr.m_pServer);		
	}
}
