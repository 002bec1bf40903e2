using System;
using UnityEngine;

/// <summary>
/// Answer to CM_SHOW_MYSTERY_LETTER: the letter's state and when the last one came. The letter
/// timer takes requests again and the icon follows the state.
/// </summary>
public class PK_MC_SHOW_MYSTERY_LETTER : PACKET
{
	public byte m_AnsCode;
	public byte byMysteryLetterState;
	public Int64 i64LastMysteryLetterTime;

	public PK_MC_SHOW_MYSTERY_LETTER(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out byMysteryLetterState);
		GetData(out i64LastMysteryLetterTime);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + ", state: " + byMysteryLetterState + ", last letter: " + i64LastMysteryLetterTime);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		Global.m_MyInfo.m_Recommand_Friend_Info.m_byMysteryLetterState = byMysteryLetterState;
		Global.m_MyInfo.m_Recommand_Friend_Info.m_i64LastMysteryLetterTime = i64LastMysteryLetterTime;

		UnkownLetterEventMgr.UnLock();
		UnkownLetterEventMgr.CheckingIconState();

		if (Util.IsLoging)
			Util.Log("m_IsShowIcon : " + UnkownLetterEventMgr.m_IsShowIcon + " // m_IsShowTime : " + UnkownLetterEventMgr.m_IsShowTime + " // next letter in " + UnkownLetterEventMgr.GetGapTime() + " s");
	}
}
