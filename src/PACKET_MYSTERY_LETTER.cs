/// <summary>
/// Builds the four mystery letter requests for the main server. Each one stamps the local user's
/// key at construction and writes the user index first in Send. While logging is on, each logs with
/// a long marker prefix.
/// </summary>
public class PK_CM_CHECK_MYSTERY_LETTER :PACKET
{
	public CUserIndex	cUserIdx;
	public PK_CM_CHECK_MYSTERY_LETTER()		
	{
		ptcl = (int)PROTOCOL.CM_CHECK_MYSTERY_LETTER;
		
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
			Util.Log ("#############################" + ClassName + " Process() ");
		}	
		Release_REQ (ref NetMgr.m_pServer);		
	}	
}

public class PK_CM_LOAD_MYSTERY_LETTER :PACKET
{
	public CUserIndex	cUserIdx;
	/// <summary>
	/// Sent right after the user index, and the only extra field of the load request.
	/// </summary>
	public byte 		byLoadType;
	
	public PK_CM_LOAD_MYSTERY_LETTER()		
	{
		ptcl = (int)PROTOCOL.CM_LOAD_MYSTERY_LETTER;
		
		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()			
	{
		Initialize_REQ ();
	
		SetData (ref cUserIdx);		
		SetData (ref byLoadType);
		if (Util.IsLoging)
		{	
			string ClassName = this.GetType ().ToString ();
			Util.Log ("#############################" + ClassName + " Process() \n" + " byLoadType : " + byLoadType);
		}	
		Release_REQ (ref NetMgr.m_pServer);		
	}	
}

public class PK_CM_REQUEST_FRIEND_MYSTERY_LETTER :PACKET
{
	public CUserIndex	cUserIdx;
	public byte 		byActionFlag;
	public string		szID;
	public int 			iFriend_UserKey;
	public int			iGetCoin;

	public PK_CM_REQUEST_FRIEND_MYSTERY_LETTER()		
	{	
		ptcl = (int)PROTOCOL.CM_REQUEST_FRIEND_MYSTERY_LETTER;
		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()			
	{
		Initialize_REQ ();
		
		SetData (ref cUserIdx);
		SetData (ref byActionFlag);
		// The ID is written with a width of 13, after the action flag and before the friend key
		// and coin amount.
		SetData (ref szID, 13);			
		SetData (ref iFriend_UserKey);
		SetData (ref iGetCoin);

		if (Util.IsLoging)
		{	
			string ClassName = this.GetType ().ToString ();
			Util.Log ("#############################" + ClassName + " Process() \n"	+ " byActionFlag : " + byActionFlag + "\n"	+ " szID : " + szID + "\n" + " iFriend_UserKey : " + iFriend_UserKey + "\n" + " iGetCoin : " + iGetCoin	);
		}
		Release_REQ (ref NetMgr.m_pServer);		
	}	
}

public class PK_CM_SHOW_MYSTERY_LETTER :PACKET
{
	public CUserIndex	cUserIdx;

	public PK_CM_SHOW_MYSTERY_LETTER()		
	{
		ptcl = (int)PROTOCOL.CM_SHOW_MYSTERY_LETTER;

		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
		
	}

	public override void Send()			
	{
		Initialize_REQ ();
		// The show request, like the check request, carries only the user index.
		SetData (ref cUserIdx);		
		
		if (Util.IsLoging)
		{	
			string ClassName = this.GetType ().ToString ();
			Util.Log ("#############################" + ClassName + " Process() ");
		}		
		Release_REQ (ref NetMgr.m_pServer);		
	}
}
