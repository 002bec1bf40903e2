using System;
using UnityEngine;

/// <summary>
/// One page of a guestbook (byRoseFlag 0) or favour board (1): byArrayCount entries, up to 5. The
/// page becomes the pager's current page and the entries fill the guestbook window; an empty page
/// past the first keeps the page shown, or, right after a delete emptied it, asks for the one before.
/// </summary>
public class PK_MC_LOAD_GUESTBOOK : PACKET
{
	public byte m_AnsCode;
	public byte byPage;
	public byte byRoseFlag;
	public int iView_UserKey;
	public byte byArrayCount;
	public CGuestBook[] cGuestBook;

	public PK_MC_LOAD_GUESTBOOK(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out byPage);
		GetData( out byRoseFlag);
		GetData( out iView_UserKey);
		GetData( out byArrayCount);

		cGuestBook = new CGuestBook[byArrayCount];
		for(int i=0; i<byArrayCount; i++)
		{
			GetData( out cGuestBook[i]);
		}
		Release_ANS();
	}

	public override void Process()
	{
		if(Util.IsLoging)
		{
			string classname = this.GetType().ToString();
			Util.Log( classname + " Process() AnsCode: " + (eAnsCode)m_AnsCode + "\n byPage: " + byPage + "\n byRoseFlag: " + byRoseFlag
			         + "\n iView_UserKey: " + iView_UserKey + "\n byArrayCount: " + byArrayCount);
		}

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		bool bDelReload = GuestBookMgr.m_DelReload;
		GuestBookMgr.m_DelReload = false;

		if (byArrayCount == 0 && byPage > 1)
		{
			if (bDelReload)
				GuestBookMgr.PrevPage();
			return;
		}

		if (byRoseFlag == 1)
			RoseFriendGuestBookMgr.m_RoseFriendGuestBookgPage = byPage;
		else
			GuestBookMgr.SetGuestBook(byPage);

		GuestBookMgr.Clear();
		C_ui_guestBook ui = (C_ui_guestBook)UiMain.Get(eUI.GuestBook);
		if (ui != null)
			ui.Clear();

		for(int i=0; i<byArrayCount; i++)
		{
			CGuestBook book = cGuestBook[i];
			Global.m_FriendPictureURLMgr.Add(book.iSendUserKey, book.byPictureFlag, book.byShow_Picture_Flag);
			GuestBookMgr.SetGuestBook_Key(i, book.iGuestBook_Key);
			if (ui != null)
				ui.Setting(i, book);
		}
	}
}
