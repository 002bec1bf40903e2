using System;
using UnityEngine;

/// <summary>
/// The reward of a claimed guest event: a visitor (EGMgr) or a bonus box (BonusBoxMgr), by the event
/// type. It carries what was won; the receivers add it to the balances.
/// </summary>
public class PK_MC_HARVEST_GUEST_EVENT : PACKET
{
	public byte m_AnsCode;
	public byte m_byEventType;
	public int m_iEvent_Key;
	public int m_iCoin;
	public int m_iCandy;
	public int m_iHeart;

	public PK_MC_HARVEST_GUEST_EVENT(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out m_byEventType);
		GetData( out m_iEvent_Key);
		GetData( out m_iCoin);
		GetData( out m_iCandy);
		GetData( out m_iHeart);
		Release_ANS();
	}

	public override void Process()
	{
		if(Util.IsLoging)
		{
			Util.Log( this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode +
			         "\n m_byEventType: " + m_byEventType +
			         "\n m_iEvent_Key: " + m_iEvent_Key +
			         "\n m_iCoin: " + m_iCoin + ", m_iCandy: " + m_iCandy + ", m_iHeart: " + m_iHeart);
		}

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		if (m_byEventType == EGMgr.EVENT_TYPE_BONUSBOX)
			BonusBoxMgr.Receive_Get(m_iEvent_Key, m_iCoin, m_iCandy);
		else
			EGMgr.Receive_Get(m_iEvent_Key, m_iCoin, m_iCandy, m_iHeart);
	}
}
