/// <summary>
/// Builds two friend requests for the main server. Each one writes the local user index first and
/// then its own fields in a fixed order. The action request logs its fields before writing them,
/// which leaves the payload unchanged.
/// </summary>
public class PK_CM_ACTION_FRIEND :PACKET 
{
	public CUserIndex m_cUserIdx;
	public byte byActionFlag;
	public string SzID;				//이름검색
	public int iFriend_UserKey;	//이름검색이 아니더라도 넣어주자			
	
	public PK_CM_ACTION_FRIEND()			
	{
		ptcl = (int)PROTOCOL.CM_ACTION_FRIEND;
		
		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()		
	{
		Initialize_REQ ();
		
		if (Util.IsLoging)
		{	
			string ClassName = this.GetType ().ToString ();
			Util.Log (ClassName + " Process() \n" + " byActionFlag : " + byActionFlag + "\n" +
				" SzID : " + SzID + "\n" + 
				" iFriend_UserKey : " + iFriend_UserKey);
		}
		
		SetData (ref m_cUserIdx);
		SetData (ref byActionFlag);
		// The ID is written with a width of 13, the same width the ID search and mystery letter
		// requests use.
		SetData (ref	SzID, 13);		
		SetData (ref iFriend_UserKey);	
		
		Release_REQ (ref NetMgr.m_pServer);		
	}
}

public class PK_CM_CONFIRM_MESSAGE :PACKET 
{	
	public CUserIndex m_cUserIdx;
	public int Message_Key;
	public byte byConfirmFlag;
	
	public PK_CM_CONFIRM_MESSAGE()			
	{
		ptcl = (int)PROTOCOL.CM_CONFIRM_MESSAGE;
		
		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()		
	{
		Initialize_REQ ();		
		
		SetData (ref m_cUserIdx);		
		SetData (ref Message_Key);
		SetData (ref byConfirmFlag);				
		
		Release_REQ (ref NetMgr.m_pServer);
	}
}
