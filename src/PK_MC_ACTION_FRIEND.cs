using System;
using UnityEngine;

/// <summary>
/// Answer to CM_ACTION_FRIEND (add or remove a friend): the user and what the user is to the player
/// now (eFriendState). The friend list is loaded again and the user info tab shows the new state; a
/// visited user who becomes a friend turns the guests' bubbles into hearts.
/// </summary>
public class PK_MC_ACTION_FRIEND : PACKET
{
	public byte m_AnsCode;
	public byte byActionFlag;
	public Int32 iFriend_UserKey;
	public byte byFriendState;

	public PK_MC_ACTION_FRIEND(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out byActionFlag);
		GetData( out iFriend_UserKey);
		GetData( out byFriendState);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + ", byActionFlag: " + byActionFlag +
				", iFriend_UserKey: " + iFriend_UserKey + ", FriendState: " + (eFriendState)byFriendState);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		PK_CM_LOAD_FRIEND_LEVEL_LIST msg = new PK_CM_LOAD_FRIEND_LEVEL_LIST();
		msg.Send(1);
		msg = null;

		Tap_UserInfo tap = Tap_UserInfo.Get();
		if (tap != null)
			tap.Set_FriendState(iFriend_UserKey, (eFriendState)byFriendState);

		// The visited user became a friend: the guests there now take hearts.
		eFriendState state = (eFriendState)byFriendState;
		if (!Global.Get_IsMyHouse() && iFriend_UserKey == Global.m_VisitUser.UKey &&
			(state == eFriendState.Buddy || state == eFriendState.Support))
		{
			Global.m_VisitUser.FriendState = state;
			HGMgr.Change_All_Heart();
		}
	}
}
