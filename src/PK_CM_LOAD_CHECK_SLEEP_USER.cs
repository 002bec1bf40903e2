/// <summary>
/// Builds a request that sends the local user index and two Kakao keys to the main server. While
/// logging is on, it logs both keys before writing them.
/// </summary>
public class PK_CM_LOAD_CHECK_SLEEP_USER :PACKET 
{
	public CUserIndex m_cUserIdx;
	
	public long i64MyKakaoKey;
	public long i64FriendKakaoKey;
	
	public PK_CM_LOAD_CHECK_SLEEP_USER()			
	{
		ptcl = (int)PROTOCOL.CM_LOAD_CHECK_SLEEP_USER;
		
		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()		
	{
		Initialize_REQ ();
		
		if (Util.IsLoging)
		{	
			string ClassName = this.GetType ().ToString ();
			Util.Log (ClassName + " Process() \n" +
				" i64MyKakaoKey : " + i64MyKakaoKey + "\n" +
				" i64FriendKakaoKey : " + i64FriendKakaoKey);
		}
		
		SetData (ref m_cUserIdx);	
		SetData (ref i64MyKakaoKey);
		SetData (ref i64FriendKakaoKey);
		
		Release_REQ (ref NetMgr.m_pServer);		
	}
}
