/*
 * Schedules notice broadcasts to all users. Reserve queues one entry per Msg_sec value, with text
 * taken from consecutive string codes. Update counts down only the first entry and sends it when
 * it reaches zero, so each delay starts when the previous notice is sent. With Msg_sec {10, 5},
 * the notices go out at 10 s and 15 s. OnGUI lists pending entries with their seconds left, under
 * a button that cancels them all.
 */
using UnityEngine;
using System.Collections.Generic;

public class Notice_to_all_Users : MonoBehaviour 
{
	public class cData
	{
		public float	_sec;
		public string 	_str;
	}
	
	public float[] Msg_sec;

	List<cData> m_List 		= new List<cData>();
	
	// Update is called once per frame
	void Update () 
	{
		if(m_List.Count < 1)
			return;

		float Temp_sec = Time.deltaTime ;
	
		cData cd  = m_List[0];
		cd._sec -= Temp_sec;
		if(cd._sec <= 0f)
		{
			Send_Notice_To_AllUser(cd._str);
			
			m_List.RemoveAt(0);
		}
	}


	public void Reserve()
	{
		for(int i=0;i<Msg_sec.Length;i++)
		{
			Util.Log(i+"]] Reserve   sec = " + Msg_sec[i]);	
			cData cd 	= new cData();
			cd._sec 	= Msg_sec[i];
			// Entry i uses the string code eText_70000546 plus i.
			cd._str	= csvLoader.m_string_common.GetName(eTEXT.eText_70000546+i);
			
			m_List.Add(cd);
		}
	}

	public void Cancel_All()
	{
		m_List.Clear();
	}

	public void OnGUI()
	{
		if(m_List.Count < 1)
			return;


		int iX = 200;
		int iY = 200;
		int iW = 400;
		int iH = 30;
		
		// The button grows 30 px per entry and sits under all the labels drawn after it.
		if(GUI.Button(	new Rect(iX, iY, iW, iH * m_List.Count), "-"))
		{
			Cancel_All();
		}	
		int temp_Y = iY;
		
		for(int i=0;i<m_List.Count;i++)
		{
			// The cast truncates, so 4.7 seconds shows as 4.
			string _s = (int)m_List[i]._sec +" ] " + m_List[i]._str;
			GUI.Label(new Rect(iX, temp_Y, iW, iH), _s );
			
			temp_Y += iH;
		}
	
	
	}


	void Send_Notice_To_AllUser(string _str)
	{
	
			PK_CM_NOTICE_SEND_ALLUSER pkNtlReq = new PK_CM_NOTICE_SEND_ALLUSER();
			
			// The notice is sent under the local user's nickname.
			pkNtlReq.strNick 				= Global.m_MyNickName;
			pkNtlReq.szNoticeMessage	= _str;

			pkNtlReq.Send();
	}

}
