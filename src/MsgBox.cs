/*
 * Shows queued messages one at a time in a single shared popup GameObject. The public Popup
 * overloads hand requests to MsgMgr, while the AddMsgPopup overloads resolve text and enqueue
 * directly through Popup_Real. Popup_Real builds the popup on first use, drops text that is
 * already queued, and shows the queue head. Close removes the head and runs its callback, then
 * shows the next entry. When the queue is empty it re-enables the camera scroll and zoom that show
 * disabled. Visibility is set by moving objects between render layers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// One queued popup: its text, its button style, and the callback that Close invokes with whether
/// OK was pressed.
/// </summary>
public class PopupInfo
{
	public string mText;
	public ePopupStyle mStyle;

	public delegate void OnCloseCallBack(bool IsOk);
	public OnCloseCallBack mOnCloseCallBack;

	public int		m_Value;
}

public static class MsgBox
{
	static GameObject m_pGO = null;
	static UILabel	mText;
	static GameObject	m_btn_Yes;
	static GameObject	m_btn_No;
	static GameObject	m_btn_Close;
	static PopupInfo	mCurPopup = null;
	
	static bool		m_IsInitialize = false;

	/// <summary>
	/// The head of the queue is the popup on screen; show only peeks at it, so it stays queued
	/// until Close dequeues it.
	/// </summary>
	public static Queue<PopupInfo> mPopups = new Queue<PopupInfo>();

	static bool m_IsShow = false;
	public static bool IsShow()
	{
		return m_IsShow;
	}

	/// <summary>
	/// Needs a GameObject named uiCamera. Creates the popup prefab under it and attaches
	/// MsgBox_Listener to receive button events. Finds the label and the three buttons by name,
	/// then Close_All hides the popup and empties the queue.
	/// </summary>
	public static void initialize()
	{
		GameObject uiCamera 	= GameObject.Find("uiCamera");
		m_pGO = ObjLoader.Create("UI_data/0_prefab/1_common/", "ui_systemPopup", uiCamera.transform);

		m_pGO.AddComponent<MsgBox_Listener>();
		mText 	= GameObject.Find("ui_systemPopup_txt_data").GetComponent<UILabel>();
		
		m_btn_Yes 	= GameObject.Find("ui_systemPopup_bt_ok");
		m_btn_No 	= GameObject.Find("ui_systemPopup_bt_cancel");
		m_btn_Close = GameObject.Find("ui_systemPopup_bt_close");

		Util.Initialize_text(m_pGO, "ui_systemPopup_txt_ok", 	eTEXT.eText_70000235);
		Util.Initialize_text(m_pGO, "ui_systemPopup_txt_close", eTEXT.eText_70000235);
		Util.Initialize_text(m_pGO, "ui_systemPopup_txt_cancel", 	eTEXT.eText_70000236);
		Close_All();

		m_IsInitialize = true;
	}
	
	/// <summary>
	/// Lets the listener act on the close button only for Close-style popups.
	/// </summary>
	public static bool IsPopupStyleClose()
	{
		if(mCurPopup == null)
			return false;

		if(mCurPopup.mStyle == ePopupStyle.Close)
			return true;
	
		return false;
	}

	/// <summary>
	/// Compares against every queued text, including the one on screen; a match makes Popup_Real
	/// discard the new request.
	/// </summary>
	public static bool IsSame(string _text)
	{
		PopupInfo[] t_ary = mPopups.ToArray();
		foreach(PopupInfo temp in t_ary )
		{
			if(temp.mText == _text)
			{
				Util.Log("already PopUp ______ "+ _text);
				return true;
			}
		}
		

		return false;
	}

	/// <summary>
	/// Runs after every enqueue, so with a popup already up it shows the same head again, and new
	/// entries wait until Close reaches them.
	/// </summary>
	static void show()
	{
		if(mPopups.Count == 0)
		{
			Util.Log("show() but if (mPopups.Count == 0) return ");
			return;
		}
		m_IsShow = true;

		mCurPopup = mPopups.Peek();
		
		mText.text = mCurPopup.mText;

		Util.Log("Popup show--> "+ mCurPopup.mText);

		ObjLoader.SetLayer_UI_PopUp(m_pGO);
		// Styles other than Close and YesNo leave the button layers as they were.
		switch(mCurPopup.mStyle)
		{	
			case ePopupStyle.Close:
			{		
				ObjLoader.SetLayer_Not_Render(m_btn_Yes);
				ObjLoader.SetLayer_Not_Render(m_btn_No);
				ObjLoader.SetLayer_UI_PopUp(m_btn_Close);
			}
			break;
			case ePopupStyle.YesNo:
			{
				ObjLoader.SetLayer_UI_PopUp(m_btn_Yes);
				ObjLoader.SetLayer_UI_PopUp(m_btn_No);
				ObjLoader.SetLayer_Not_Render(m_btn_Close);
			}
			break;
		}
	
		Global.Set_EnableCamScroll(false);
		Global.Set_EnableCamZoom(false);
	}

	/// <summary>
	/// Drops queued popups without running their callbacks, and leaves camera scroll and zoom as
	/// they are.
	/// </summary>
	public static void Close_All()
	{
		ObjLoader.SetLayer_Not_Render(m_pGO);
		
		mPopups.Clear();
		
		m_IsShow = false;
	}

	public static void Close(bool _IsOk)
	{
		m_IsShow = false;

		Util.Log("Close :: "+_IsOk);

		ObjLoader.SetLayer_Not_Render(m_pGO);
		
		// The head is dequeued before its callback runs, so a popup queued inside the callback is
		// shown next.
		mPopups.Dequeue();

		if(mCurPopup.mOnCloseCallBack != null)
			mCurPopup.mOnCloseCallBack(_IsOk);

		if(mPopups.Count > 0) 
		{
			show();
		}
		else
		{
			Global.Set_EnableCamScroll(true);
			Global.Set_EnableCamZoom(true);
		}
	}
	
	public static int GetCount()
	{
		return mPopups.Count;
	}

	//< : 원본 팝업
	static void Popup_Real(string _Text, ePopupStyle _Style, PopupInfo.OnCloseCallBack fOnCloseCallBack)
	{
		// Builds the popup on first use.
		if(m_IsInitialize == false)
			initialize();

		if(IsSame(_Text) == true)
			return;
	
		PopupInfo pPopup = new PopupInfo();
		pPopup.mText 			= _Text;
		pPopup.mStyle			= _Style;
		pPopup.mOnCloseCallBack = fOnCloseCallBack;
	
		mPopups.Enqueue(pPopup);
		
		show();
	}

	//< : 단순 문자 띄우기
	public static void Popup(string _Text)
	{
		MsgMgr.AddMsg( eMsgType.CommonMsg_byString,_Text);
	}
	
	public static void Popup(int  nStrCode)
	{
		MsgMgr.AddMsg( eMsgType.CommonMsg_byStringCode,nStrCode);
	}

	public static void AddMsgPopup(int nStrCode)
	{
		string _Text = csvLoader.m_string_common.GetName( nStrCode);
		Popup_Real(_Text,ePopupStyle.Close, null);
	}

	public static void AddMsgPopup(string _Text)
	{
		Popup_Real(_Text,ePopupStyle.Close, null);
	}

	public static void Popup(int nStrCode, ePopupStyle _Style, PopupInfo.OnCloseCallBack fOnCloseCallBack)
	{
		MsgMgr.AddMsg( eMsgType.CommonMsgYesNo_byStringCode, nStrCode, _Style, fOnCloseCallBack);
	}

	public static void AddMsgPopup(int nStrCode, ePopupStyle _Style, PopupInfo.OnCloseCallBack fOnCloseCallBack)
	{
		string _Text = csvLoader.m_string_common.GetName( nStrCode);
		
		Popup_Real(_Text,_Style, fOnCloseCallBack);
	}

	public static void Popup(string _Text, ePopupStyle _Style, PopupInfo.OnCloseCallBack fOnCloseCallBack, int _IsDupulicationFlag)
	{	
		// A flag of -1 routes to the three-argument overload; any other value is passed on to
		// MsgMgr with the request.
		if(_IsDupulicationFlag != -1)
		{
			if(_Style == ePopupStyle.YesNo)
			{
				MsgMgr.AddMsg( eMsgType.CommonMsgYesNo_byString, _Text, _Style, fOnCloseCallBack, _IsDupulicationFlag);
			}
			else if(_Style == ePopupStyle.Close)
			{
				MsgMgr.AddMsg( eMsgType.CommonMsgClose_byString, _Text, _Style, fOnCloseCallBack, _IsDupulicationFlag);		
			}
		}
		else 
		{
			Popup(_Text, _Style, fOnCloseCallBack);
		}
	}

	public static void Popup(string _Text, ePopupStyle _Style, PopupInfo.OnCloseCallBack fOnCloseCallBack)
	{		
		// Only YesNo and Close styles are forwarded; other styles queue nothing.
		if(_Style == ePopupStyle.YesNo)
		{
			MsgMgr.AddMsg( eMsgType.CommonMsgYesNo_byString, _Text, _Style, fOnCloseCallBack);
		}
		else if(_Style == ePopupStyle.Close)
		{
			MsgMgr.AddMsg( eMsgType.CommonMsgClose_byString, _Text, _Style, fOnCloseCallBack);		
		}
		
	}
	public static void AddMsgPopup(string _Text, ePopupStyle _Style, PopupInfo.OnCloseCallBack fOnCloseCallBack)
	{
		Popup_Real(_Text,_Style, fOnCloseCallBack);
	}

	public static void Popup_FAIL(ushort _Ptcl, byte _AnsCode)
	{
		// Shown only when Util.IsLoging is true. In the editor the message names the protocol and
		// answer-code enums; elsewhere the raw numbers are formatted into a localized template.
		if(Util.IsLoging == false)
			return ;

		string sPopupMessage = string.Empty;

		if(Application.isEditor == true)
		{
			sPopupMessage = "Protocol :"+ _Ptcl +"->"+(PROTOCOL)_Ptcl+"\n AnsCode : "+ _AnsCode+" -> "+(eAnsCode)_AnsCode;
		}
		else 
		{
			sPopupMessage = string.Format( csvLoader.m_string_common.GetName(eTEXT.eText_70000010), _Ptcl, _AnsCode);
		}
		
		Popup(sPopupMessage);
	}


	public static void Popup_NotEnough_Candy(int _Gap)
	{	
		string _Text = csvLoader.m_string_common.GetName( eTEXT.eText_70000098);
		
		// A gap of 0 uses the plain text. A gap of 30 formats 30 into the other template, and the
		// YesNo callback sends the user to the candy shop.
		if(_Gap != 0)
		{
			_Text = string.Format( csvLoader.m_string_common.GetName( eTEXT.eText_70000005), _Gap);
		}
		
		Popup(_Text, ePopupStyle.YesNo, UiMain.MoveToShop_Candy);
	}

	public static void Popup_NotEnough_Coin(int _Gap)
	{	
		//< : 팜콩이 부족합니다. 상점으로 이동? 
		string _Text = string.Format( csvLoader.m_string_common.GetName( eTEXT.eText_70000180), _Gap);
		
		Popup(_Text,ePopupStyle.YesNo, UiMain.MoveToShop_Coin);
	}

	/// <summary>
	/// Unlike the candy and coin variants, the caller supplies the YesNo callback.
	/// </summary>
	public static void Popup_NotEnough_Mepa(int _Gap, PopupInfo.OnCloseCallBack _Func)
	{	
		string _Text = string.Format( csvLoader.m_string_common.GetName( eTEXT.eText_70000140), _Gap);
		
		Popup(_Text,ePopupStyle.YesNo, _Func);
	}

	public static void Popup_NotEnough_Heart(int _Gap)
	{	
		//< : 하트가 부족합니다.
		string _Text = string.Format( csvLoader.m_string_common.GetName( eTEXT.eText_70000486), _Gap);
		
		// Shown as a Close-style message with no shop link.
		Popup(_Text);
	}

}
