/*
 * Reads the answer to an event reward request and, on success, sets the player's candy and coin to
 * the values the server sent. byEventType is only read and logged. A failed answer shows the
 * failure popup and leaves both balances unchanged.
 */
using System;
using UnityEngine;

/// <summary>
/// Answer to CM_EVENT_UP_VALUE: the player's candy and coin after the event's amounts were added.
/// </summary>
public class PK_MC_EVENT_UP_VALUE : PACKET
{
	public byte m_AnsCode;
	public byte byEventType;
	public Int32 iCandy;
	public Int32 iCoin;

	public PK_MC_EVENT_UP_VALUE(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out byEventType);
		GetData(out iCandy);
		GetData(out iCoin);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + ", type: " + byEventType + ", candy: " + iCandy + ", coin: " + iCoin);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		// These are totals, not amounts added, so they replace the local balances.
		Global.m_MyInfo.SetCandy(iCandy);
		Global.m_MyInfo.SetCoin(iCoin);
	}
}
