using System;
using UnityEngine;

/// <summary>
/// One user found by ID search; the server sends one packet per user and sets byFinish_Flag on the
/// last. iView_UserKey 0 means no (further) user.
/// </summary>
public class PK_MC_SEARCH_FRIEND_ID : PACKET
{
	public byte m_AnsCode;
	public byte byFinish_Flag;
	public Int32 iView_UserKey;
	public string szID;

	public PK_MC_SEARCH_FRIEND_ID(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out byFinish_Flag);
		GetData( out iView_UserKey);
		GetData( out szID, 13);
		Release_ANS();
	}

	public override void Process()
	{
		if(Util.IsLoging)
		{
			string classname = this.GetType().ToString();
			Util.Log( classname + " Process() AnsCode: " + (eAnsCode)m_AnsCode +
			         "\n byFinish_Flag: " + byFinish_Flag +
			         "\n iView_UserKey: " + iView_UserKey +
			         "\n szID: " + szID);
		}

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			UiMain.Show_Loading(false);
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		Tap_AddFriend tap = null;
		C_ui_social window = UiMain.Get(eUI.SocialWindow) as C_ui_social;
		if (window != null)
			tap = window.GetTap(eTaps.AddFriend) as Tap_AddFriend;

		// The search tab hides the loading overlay on the last packet; with the window gone it is
		// hidden here.
		if (tap == null)
		{
			if (byFinish_Flag == 1)
				UiMain.Show_Loading(false);
			return;
		}

		tap.GetSearchTab().Recv_PK_MC_SEARCH_FRIEND_ID(this);
	}
}
