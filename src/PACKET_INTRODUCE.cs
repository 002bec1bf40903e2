/// <summary>
/// Builds the introduce, comment, message, notice and friend-lookup requests for the main server.
/// Every constructor sets the protocol id and stamps the local user's key into a CUserIndex. Send
/// then calls Initialize_REQ, writes the user index followed by the class's own fields in
/// declaration order, and ends with Release_REQ on NetMgr.m_pServer. Some requests log their values
/// while logging is on. None of them shows the loading indicator.
/// </summary>
public class PK_CM_LOAD_COMMENT :PACKET 
{
	public CUserIndex m_cUserIdx;
	public byte byPage;
	/// <summary>
	/// The log prints this byte both as a number and cast to eLanguage, so a value outside that
	/// enum shows up as a bare number.
	/// </summary>
	public byte byLanguage_Code;

	public PK_CM_LOAD_COMMENT()			
	{
		ptcl = (int)PROTOCOL.CM_LOAD_COMMENT;
		
		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);		
	}

	public override void Send()		
	{
		Initialize_REQ ();
		
		SetData (ref m_cUserIdx);	
		SetData (ref byPage);
		SetData (ref byLanguage_Code);
		
		if (Util.IsLoging)
			Util.Log ("PK_CM_LOAD_COMMENT Send-----\n" + " m_cUserIdx = " + m_cUserIdx.m_UKey + "\n" +  " byPage = " +  byPage  + "\n" +
				"  byLanguage_Code= " + byLanguage_Code + "/ (eLanguage)=" + ((eLanguage)byLanguage_Code ));
		
		Release_REQ (ref NetMgr.m_pServer);	
	}
}

public class PK_CM_LOAD_FRIENDCOUNT_INFO :PACKET 
{
	public CUserIndex m_cUserIdx;
	/// <summary>
	/// The field's static type picks the SetData overload, so changing long to int here changes
	/// what is written.
	/// </summary>
	public long i64View_UserKey;

	public PK_CM_LOAD_FRIENDCOUNT_INFO()			
	{
		ptcl = (int)PROTOCOL.CM_LOAD_FRIENDCOUNT_INFO;
		
		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
		
	}

	public override void Send()		
	{
		Initialize_REQ ();
		
		SetData (ref m_cUserIdx);
		SetData (ref i64View_UserKey);
		
		if (Util.IsLoging)
		{
			string ClassName = this.GetType ().ToString ();
			Util.Log (ClassName + " Process() " + "i64View_UserKey: " +  i64View_UserKey);
		}
		
		Release_REQ (ref NetMgr.m_pServer);	
	}
}

public class PK_CM_LOAD_INTRODUCE_INFO :PACKET 
{
	public CUserIndex m_cUserIdx;
	/// <summary>
	/// Written as an int, although the log label calls it m_i64View_UserKey.
	/// </summary>
	public int m_iView_UserKey;

	public PK_CM_LOAD_INTRODUCE_INFO()			
	{
		ptcl = (int)PROTOCOL.CM_LOAD_INTRODUCE_INFO;
		
		m_cUserIdx = new CUserIndex();
		
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void  Send()		
	{
		Initialize_REQ ();
		
		SetData (ref m_cUserIdx);	
		SetData (ref m_iView_UserKey);	
		
		if (Util.IsLoging)
			Util.Log ("PK_CM_LOAD_INTRODUCE_INFO Send m_i64View_UserKey : "  + m_iView_UserKey);
		
		Release_REQ (ref NetMgr.m_pServer);	
	}
}

public class PK_CM_LOAD_MESSAGE :PACKET 
{
	public CUserIndex m_cUserIdx;
	public byte byPage;
	
	public PK_CM_LOAD_MESSAGE()			
	{
		ptcl = (int)PROTOCOL.CM_LOAD_MESSAGE;

		m_cUserIdx = new CUserIndex();
		
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void  Send()		
	{
		Initialize_REQ ();
		
		SetData (ref m_cUserIdx);	
		// Only the page byte follows the user index.
		SetData (ref  byPage);		
		
		Release_REQ (ref NetMgr.m_pServer);	
	}
	
}

public class PK_CM_LOAD_NOTICE :PACKET 
{
	public CUserIndex m_cUserIdx;
	
	public PK_CM_LOAD_NOTICE()			
	{
		ptcl = (int)PROTOCOL.CM_LOAD_NOTICE;
		
		m_cUserIdx = new CUserIndex();
		
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()		
	{
		Initialize_REQ ();
		
		// The notice request carries nothing but the user index.
		SetData (ref m_cUserIdx);			
		
		Release_REQ (ref NetMgr.m_pServer);	
	}
}

public class PK_CM_RECOMMEND_FRIEND :PACKET 
{
	public CUserIndex m_cUserIdx;
	public byte byLevel;
	public byte byRecommend_Flag;	//추천 RECOMMEND_LEVEL , 친구 찾기 RECOMMEND_FR

	public PK_CM_RECOMMEND_FRIEND()			
	{
		ptcl = (int)PROTOCOL.CM_RECOMMEND_FRIEND;
		
		m_cUserIdx = new CUserIndex();
		
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()		
	{
		Initialize_REQ ();
		
		SetData (ref m_cUserIdx);	
		SetData (ref byLevel);	
		// Written after byLevel. The flag's meaning is given by the existing note on its field.
		SetData (ref byRecommend_Flag);	
		
		if (Util.IsLoging)
			Util.Log ("PK_CM_RECOMMEND_FRIEND Send " + "byLevel : " + byLevel + " / byRecommend_Flag : " +  byRecommend_Flag);
		
		Release_REQ (ref NetMgr.m_pServer);	
	}
	
}

public class PK_CM_REQ_FACEBOOK_FRIEND_STATE :PACKET 
{	
	public CUserIndex m_cUserIdx;
	public byte byCount;
	public long[] i64Kakao_Key;
	
	 public PK_CM_REQ_FACEBOOK_FRIEND_STATE()			
	{
		ptcl = (int)PROTOCOL.CM_REQ_FACEBOOK_FRIEND_STATE;
		
		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);		
		
		// Ten slots are always written whatever byCount holds, and slots the caller leaves
		// untouched go out as 0. An array shorter than ten makes Send throw
		// IndexOutOfRangeException.
		i64Kakao_Key = new long[10];
		
		// Sets the zeros a new long array already holds.
		for (int i = 0; i < 10; ++i)
		{
			i64Kakao_Key[i] = 0;
		}
		
	}

	public override void Send()		
	{
		Initialize_REQ ();
		
		
		
		SetData (ref m_cUserIdx);		
		SetData (ref byCount);
		
		for (int i = 0; i < 10; ++i)
		{
			// Each slot is written by reference straight from the array, in index order 0 to 9.
			SetData (ref i64Kakao_Key[i]);
		}		
		
		if (Util.IsLoging)
		{
			string str = "PK_CM_REQ_FACEBOOK_FRIEND_STATE + byCount = " + byCount;
			for(int i = 0; i < 10; ++i)
			{
				str = str + "\n " + i + "] Key= " + i64Kakao_Key[i];
			}
			
			Util.Log (str);
		}
		
		Release_REQ (ref NetMgr.m_pServer);			
	}
}

public class PK_CM_REWARD_SLEEP_USER_INVITE :PACKET 
{
	public CUserIndex m_cUserIdx;
	
	public long i64MyKakaoKey;
	public long i64FriendKakaoKey;
	
	public PK_CM_REWARD_SLEEP_USER_INVITE()			
	{
		ptcl = (int)PROTOCOL.CM_REWARD_SLEEP_USER_INVITE;
		
		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()		
	{
		// Logs before writing the fields. The send and check sleep-user requests use the same
		// three-field layout.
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

public class PK_CM_SEARCH_FRIEND_ID :PACKET
{
	public CUserIndex m_cUserIdx;
	public byte byPage;
	public string szID;
	
	public PK_CM_SEARCH_FRIEND_ID()			
	{
		ptcl = (int)PROTOCOL.CM_SEARCH_FRIEND_ID;
		
		m_cUserIdx = new CUserIndex();		
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()		
	{
		Initialize_REQ ();
		
		SetData (ref m_cUserIdx);	
		SetData (ref byPage);	
		// The page is written before the ID, unlike the friend action request, which writes its ID
		// after the action flag.
		SetData (ref szID, 13);	
		
		if (Util.IsLoging)
		{	
			string ClassName = this.GetType ().ToString ();
			Util.Log (ClassName + " Process() \n" + " byPage : " + byPage + "\n" + " szID : " + szID);
		}
		
		Release_REQ (ref NetMgr.m_pServer);		
	}
}

public class PK_CM_SEND_COMMENT :PACKET
{
	public CUserIndex m_cUserIdx;
	public string  szMessage;
	public byte byLanguage_Code;
	
	public PK_CM_SEND_COMMENT()			
	{
		ptcl = (int)PROTOCOL.CM_SEND_COMMENT;
		
		m_cUserIdx = new CUserIndex();		
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
		
		// The language code is captured when the object is built, so it reflects the setting at
		// construction time, not at Send.
		byLanguage_Code =  (byte)Global.Get_Known_LC_for_Server ();
	}

	public override void Send()		
	{
		Initialize_REQ ();
		
		SetData (ref m_cUserIdx);	
		// Written before the language byte, which is the last field in the payload.
		SetData (ref szMessage , 121);	
		SetData (ref byLanguage_Code);	
		
		if (Util.IsLoging)
			Util.Log ( "PK_CM_SEND_COMMENT Send-----\n" + " m_cUserIdx = " + m_cUserIdx.m_UKey + "\n" +  " szMessage = " +  szMessage  + "\n" +
				"  byLanguage_Code= " + byLanguage_Code + "/ (eLanguage)=" + ((eLanguage)byLanguage_Code ));
		
		Release_REQ (ref NetMgr.m_pServer);		
	}
}

public class PK_CM_SEND_MESSAGE :PACKET 
{
	public CUserIndex m_cUserIdx;
	public int iFriend_UserKey;
	public string szMessage;
	
	public PK_CM_SEND_MESSAGE()			
	{
		ptcl = (int)PROTOCOL.CM_SEND_MESSAGE;
		
		m_cUserIdx = new CUserIndex();		
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void  Send()		
	{
		Initialize_REQ ();
		
		SetData (ref m_cUserIdx);
		SetData (ref iFriend_UserKey);
		// The friend key comes before the 121-wide message.
		SetData (ref szMessage , 121);		
		
		Release_REQ (ref NetMgr.m_pServer);	
	}
}

public class PK_CM_SEND_SLEEP_USER_INVITE :PACKET 
{
	public CUserIndex m_cUserIdx;
	
	public long i64MyKakaoKey;
	public long i64FriendKakaoKey;
	
	public PK_CM_SEND_SLEEP_USER_INVITE()			
	{
		ptcl = (int)PROTOCOL.CM_SEND_SLEEP_USER_INVITE;
		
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
		
		// Has the same layout as the reward request above, and only the protocol id set in the
		// constructor differs.
		SetData (ref m_cUserIdx);	
		SetData (ref i64MyKakaoKey);
		SetData (ref i64FriendKakaoKey);
		
		Release_REQ (ref NetMgr.m_pServer);			
	}
}


public class PK_CM_SET_MYINTRODUCE :PACKET 
{
	public CUserIndex m_cUserIdx;
	public string szIntroduce;

	public PK_CM_SET_MYINTRODUCE()			
	{
		ptcl = (int)PROTOCOL.CM_SET_MYINTRODUCE;
		
		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()		
	{
		Initialize_REQ ();
		
		SetData (ref m_cUserIdx);	
		// The introduction text is written with a width of 121.
		SetData (ref szIntroduce , 121);		
		
		Release_REQ (ref NetMgr.m_pServer);	
	}	
}

public class PK_CM_SET_MYPICTURE :PACKET 
{
	public CUserIndex m_cUserIdx;
	/// <summary>
	/// Defaults to 1, so a caller that never sets it sends 1.
	/// </summary>
	public byte byPictureFlag = 1;

	public PK_CM_SET_MYPICTURE()			
	{
		ptcl = (int)PROTOCOL.CM_SET_MYPICTURE;
		
		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()		
	{
		Initialize_REQ ();
		
		SetData (ref m_cUserIdx);	
		SetData (ref byPictureFlag);			
		
		Release_REQ (ref NetMgr.m_pServer);			
	}
}
