using System;
using UnityEngine;

/// <summary>
/// A rose was given: the receiver's roses, whether today's free rose is still there, and the
/// player's coin, candy and hearts after paying. The visited user's info bar shows the new count.
/// </summary>
public class PK_MC_GIVE_ROSE : PACKET
{
	public byte m_AnsCode;
	public int iFriend_UKey;
	public int iRoseItemID;
	public int iRoseCount;
	public byte byRoseSendAble;
	public int iCoin;
	public int iCandy;
	public int iHeart;

	public PK_MC_GIVE_ROSE(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out iFriend_UKey);
		GetData( out iRoseItemID);
		GetData( out iRoseCount);
		GetData( out byRoseSendAble);
		GetData( out iCoin);
		GetData( out iCandy);
		GetData( out iHeart);
		Release_ANS();
	}

	public override void Process()
	{
		if(Util.IsLoging)
		{
			string classname = this.GetType().ToString();
			Util.Log( classname + " Process() AnsCode: " + (eAnsCode)m_AnsCode + "\n iFriend_UKey: " + iFriend_UKey + "\n iRoseItemID: " + iRoseItemID
			         + "\n iRoseCount: " + iRoseCount + "\n byRoseSendAble: " + byRoseSendAble + "\n iCoin: " + iCoin + "\n iCandy: " + iCandy + "\n iHeart: " + iHeart);
		}

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		// As in the user data: 0 means the free rose is still there.
		Global.m_MyInfo.mFreeRose = (byRoseSendAble == 0);
		Global.m_MyInfo.SetCoin(iCoin);
		Global.m_MyInfo.SetCandy(iCandy);
		Global.m_MyInfo.SetHeartPoint(iHeart);

		if (Global.Get_IsMyHouse() == false && iFriend_UKey == Global.m_VisitUser.UKey)
		{
			Global.m_VisitUser.RoseNum = iRoseCount;
			UiMain.Refresh(eUI.UserInfo1);
		}
	}
}
