using System;
using UnityEngine;

/// <summary>
/// Answer to CM_LOAD_INTRODUCE_INFO: the viewed user's ID, level, what the user is to the player
/// (eFriendState), the picture flags and the self-introduction; the user info tab shows them.
/// </summary>
public class PK_MC_LOAD_INTRODUCE_INFO : PACKET
{
	public byte m_AnsCode;
	public Int32 iView_UserKey;
	public string szID;
	public byte byLevel;
	public byte byFriendState;
	public byte byPictureFlag;
	public byte byShow_Picture_Flag;
	public string szIntroduce;

	public PK_MC_LOAD_INTRODUCE_INFO(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out iView_UserKey);
		GetData( out szID, 13);
		GetData( out byLevel);
		GetData( out byFriendState);
		GetData( out byPictureFlag);
		GetData( out byShow_Picture_Flag);
		GetData( out szIntroduce, 121);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + ", iView_UserKey: " + iView_UserKey + ", szID: " + szID +
				", byLevel: " + byLevel + ", FriendState: " + (eFriendState)byFriendState + ", szIntroduce: " + szIntroduce);

		// Tap_UserInfo showed the loading overlay when it asked.
		UiMain.Show_Loading(false);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		Global.m_FriendPictureURLMgr.Add(iView_UserKey, byPictureFlag, byShow_Picture_Flag);

		Tap_UserInfo tap = Tap_UserInfo.Get();
		if (tap != null)
			tap.Recv_MC_LOAD_INTRODUCE_INFO(this);
	}
}
