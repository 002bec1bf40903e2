using System;
using UnityEngine;

/// <summary>
/// Answer to a heart given in a friend's house (CM_GIVE_HEART_FRIEND): the balloon's key, the hearts
/// earned (0 when the friend takes no more today) and the player's heart point after it.
/// </summary>
public class PK_MC_GIVE_HEART_FRIEND : PACKET
{
	public byte m_AnsCode;
	public Int32 iNpcKey;
	public Int32 iEarnHeart;
	public Int32 iHeartPoint;

	public PK_MC_GIVE_HEART_FRIEND(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out iNpcKey);
		GetData(out iEarnHeart);
		GetData(out iHeartPoint);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + ", NpcKey: " + iNpcKey + ", EarnHeart: " + iEarnHeart + ", HeartPoint: " + iHeartPoint);

		// HG.Send_Give showed the loading overlay.
		UiMain.Show_Loading(false);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		Global.m_MyInfo.SetHeartPoint(iHeartPoint);

		// One more heart given to the visited friend today: the visit bar counts down.
		if (0 < iEarnHeart)
		{
			Global.m_VisitUser.HeartCount++;
			CFriendList p = Global.GetFriend_byUkey(Global.m_VisitUser.UKey);
			if (p != null)
				p.m_byHeartCount++;
			UiMain.Refresh(eUI.UserInfo1);
			QuestMgr.Checking_Heart_byFriendRoom_QuestCondition();
		}

		HGMgr.Receive_Give(iNpcKey, iEarnHeart);
	}
}
