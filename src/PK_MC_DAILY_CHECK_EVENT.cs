using System;
using UnityEngine;

/// <summary>
/// Answer to CM_DAILY_CHECK_EVENT: the days checked so far, and whether today's check is new.
/// </summary>
public class PK_MC_DAILY_CHECK_EVENT : PACKET
{
	public byte m_AnsCode;
	public byte byDailyEventCount;
	public byte byNewCheck;			// 1: today was counted by this request

	public PK_MC_DAILY_CHECK_EVENT(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out byDailyEventCount);
		GetData(out byNewCheck);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + ", count: " + byDailyEventCount + ", new: " + byNewCheck);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		DailyEventMgr.Receive(byDailyEventCount, byNewCheck == 1);
	}
}
