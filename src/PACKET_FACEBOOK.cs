/// <summary>
/// Builds three gift requests for the main server. Each constructor stamps the local user's key
/// into a new CUserIndex. Each Send writes its fields between Initialize_REQ and Release_REQ on
/// NetMgr.m_pServer, and the order of those SetData calls is the payload layout. The load and send
/// requests also turn on the loading indicator after sending, while the receive request does not.
/// </summary>
public class PK_CM_LOAD_GIFT :PACKET
{
	public CUserIndex m_cUserIdx;
	public byte byPage;
	public PK_CM_LOAD_GIFT()			
	{
		ptcl = (int)PROTOCOL.CM_LOAD_GIFT;
		
		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()		
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);	
		SetData (ref byPage);	
		
		if (Util.IsLoging)
		{	
			string ClassName = this.GetType ().ToString ();
			Util.Log (ClassName + " Process() \n" + " byPage : " + byPage);
		}
		
		
		Release_REQ (ref NetMgr.m_pServer);		
		
		// Runs after Release_REQ, so the indicator appears only once the request has been handed
		// to the server connection.
		UiMain.Show_Loading (true);
	}
}

public class PK_CM_RECEIVE_GIFT :PACKET
{
	public CUserIndex m_cUserIdx;
	public int iGiftKey;
	public int m_ProductCode;
	public byte byInvenType;
	public byte byScale;
	
	public PK_CM_RECEIVE_GIFT()			
	{
		ptcl = (int)PROTOCOL.CM_RECEIVE_GIFT;
		
		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()		
	{
		Initialize_REQ ();
		
		SetData (ref m_cUserIdx);
		SetData (ref iGiftKey);
		SetData (ref m_ProductCode);
		SetData (ref byInvenType);		
		SetData (ref byScale);		
		
		if (Util.IsLoging)
		{	
			string ClassName = this.GetType ().ToString ();
			Util.Log (ClassName + " Process() \n" + " iGiftKey : " + iGiftKey + "\n" +
				" m_ProductCode : " + m_ProductCode + "\n" + 
				" byInvenType : " + byInvenType + "\n" + 
				" byScale : " + byScale);
		}
		
		Release_REQ (ref NetMgr.m_pServer);		
	}
}

public class PK_CM_SEND_GIFT :PACKET 
{
	public CUserIndex m_cUserIdx;
	public int i64Recv_UserKey;
	public int m_ProductCode;
	public string szMessage;
	

	public PK_CM_SEND_GIFT()			
	{
		ptcl = (int)PROTOCOL.CM_SEND_GIFT;
		
		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()		
	{
		Initialize_REQ ();
		
		SetData (ref m_cUserIdx);			
		SetData (ref i64Recv_UserKey);
		SetData (ref m_ProductCode);
		// The message is written with a width of 121, the same width the comment, message and
		// introduction requests use.
		SetData (ref szMessage, 121);

		
		if (Util.IsLoging)
		{	
			Util.Log ("PK_CM_SEND_GIFT----\n ReceiveUser : " + i64Recv_UserKey  + "\n " + 
			"m_ProductCode : " + m_ProductCode + "\n " + 
			"szMessage : " + szMessage);
		}
		
		Release_REQ (ref NetMgr.m_pServer);		
		
		UiMain.Show_Loading (true);
	}
}
