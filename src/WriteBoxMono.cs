/*
 * Message-entry box behind the social message prefab. Show makes it visible by layer and finds its
 * child widgets on first use. It then clears the field, sets the length limit, stores the close
 * callback and focuses the input. OnChanged keeps the remaining-character label current. The send
 * and end buttons pass true or false plus the field text to the callback, then hide the box.
 */
using UnityEngine;

public class WriteBoxMono : MonoBehaviour 
{
	public	delegate	void	OnClose(bool bRet, string strMsg);

	UILabel		mId;
	
	UILabel		mTextNum;
	UIInput		mMsgField;
	
	public OnClose	mOnClose = null;
	
	public void Hide()
	{
		ObjLoader.SetLayer_Not_Render(gameObject);
	}
	
	public void Show (string strId, OnClose pFunc, int nMaxCharLen)
	{
		ObjLoader.SetLayer_UI_PopUp(gameObject);

		// mId marks whether the child widgets were found; the lookups and the onChange hook happen
		// only once.
		if(mId == null)
		{
			mId 		= Util.FindChild (gameObject, "ui_socialMessage_txt_id").GetComponent<UILabel>();
			mMsgField 	= Util.FindChild (gameObject, "ui_socialMessage_bt_talk").GetComponent<UIInput>();
			mMsgField.onChange = OnChanged;
			
			mTextNum 	= Util.FindChild (gameObject, "ui_socialMessage_txt_textNum").GetComponent<UILabel>();
		}
		
		mId.text 		= strId;
		
		mMsgField.text 	= string.Empty;
		mMsgField.maxChars 	= nMaxCharLen;
		
		mOnClose = pFunc;
		
		UICamera.selectedObject = mMsgField.gameObject;
		mMsgField.selected = true;

		// Refreshes the counter so it shows the full limit for the empty field.
		OnChanged( string.Empty);
	}
	
	void	OnChanged(string inputString)
	{
		// With maxChars 40 and 12 characters typed the label shows 28; the count is clamped at 0.
		int nRemainCharNum = mMsgField.maxChars - inputString.Length;
		if(nRemainCharNum < 0)
		{
			nRemainCharNum = 0;
		}
		mTextNum.text = nRemainCharNum.ToString();
	}
	
	void ui_socialMessage_bt_send()
	{
		string strContent = mMsgField.text;
		// Sending an empty field does nothing: no callback runs and the box stays open.
		if(strContent.Length == 0)
		{
			return;
		}

		if(mOnClose != null)
		{
			mOnClose(true, mMsgField.text);
		}
		
		ObjLoader.SetLayer_Not_Render(gameObject);	
	}
	
	void ui_socialMessage_bt_end()
	{
		// The end button reports false but still passes the current text.
		if(mOnClose != null)
		{
			mOnClose(false, mMsgField.text);
		}
		
		ObjLoader.SetLayer_Not_Render(gameObject);	
	}
	
	/// <summary>
	/// Clears the text and resets the counter without closing the box.
	/// </summary>
	void ui_socialMessage_bt_del()
	{
		mMsgField.text	= string.Empty;
		OnChanged( string.Empty);
	}
}
