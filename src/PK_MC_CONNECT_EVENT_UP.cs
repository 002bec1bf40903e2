using System;
using UnityEngine;

/// <summary>
/// Answer to CM_CONNECT_EVENT_UP: the login-hour reward of one slot. The slot becomes the day's
/// event state (LoginEventMgr asks for each slot once a day), the currency its new total, and a
/// reward given (not 0: the server had given that slot already) queues the reward popup.
/// </summary>
public class PK_MC_CONNECT_EVENT_UP : PACKET
{
	public byte m_AnsCode;
	public byte bySlot;
	public byte byEventType;		// eRewardsType: Coin, Candy or Heart
	public Int32 iValue;			// what was given
	public Int32 iTotal;			// the currency's total after the reward

	public PK_MC_CONNECT_EVENT_UP(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out bySlot);
		GetData(out byEventType);
		GetData(out iValue);
		GetData(out iTotal);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + ", slot: " + bySlot + ", type: " + (eRewardsType)byEventType + ", value: " + iValue + ", total: " + iTotal);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		Global.m_OpenEventState = bySlot;
		SaveMgr.Save();

		eRewardsType popup = eRewardsType.Free;
		switch ((eRewardsType)byEventType)
		{
			case eRewardsType.Coin:		Global.m_MyInfo.SetCoin(iTotal);			popup = eRewardsType.Login_Event_Coin;	break;
			case eRewardsType.Candy:	Global.m_MyInfo.SetCandy(iTotal);			popup = eRewardsType.Login_Event_Candy;	break;
			case eRewardsType.Heart:	Global.m_MyInfo.SetHeartPoint(iTotal);		popup = eRewardsType.Login_Event_Heart;	break;
		}

		if (iValue > 0 && popup != eRewardsType.Free)
			MsgMgr.AddMsg(eMsgType.RewardMsg, popup, iValue, false);
	}
}
