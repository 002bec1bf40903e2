using System;
using UnityEngine;

/// <summary>
/// Answer to CM_SET_MYPICTURE: the player's picture flag (1: has a picture); the player's photo
/// frames read it.
/// </summary>
public class PK_MC_SET_MYPICTURE : PACKET
{
	public byte m_AnsCode;
	public byte byPictureFlag;

	public PK_MC_SET_MYPICTURE(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out byPictureFlag);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + ", byPictureFlag: " + byPictureFlag);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		Global.m_FriendPictureURLMgr.Add(Global.m_MyUserIndex.m_UKey, byPictureFlag, 0);

		Tap_UserInfo tap = Tap_UserInfo.Get();
		if (tap != null)
			tap.Refresh_Photo(Global.m_MyUserIndex.m_UKey);

		QuestMgr.Checking_Change_Picture_QuestCondition();
	}
}
