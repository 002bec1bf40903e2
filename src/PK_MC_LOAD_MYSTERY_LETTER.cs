using System;
using UnityEngine;

/// <summary>
/// Answer to CM_LOAD_MYSTERY_LETTER: the opened letter's state and the user it recommends (key, ID,
/// introduction). The letter icon follows the state and the letter opens.
/// </summary>
public class PK_MC_LOAD_MYSTERY_LETTER : PACKET
{
	public byte m_AnsCode;
	public byte byMysteryLetterState;
	public Int32 iUserKey;
	public string szID;
	public string szIntroduce;

	public PK_MC_LOAD_MYSTERY_LETTER(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out byMysteryLetterState);
		GetData(out iUserKey);
		GetData(out szID, 13);
		GetData(out szIntroduce, 121);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + ", state: " + byMysteryLetterState + ", user: " + iUserKey + " " + szID);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		Recommand_Friend_Info info = Global.m_MyInfo.m_Recommand_Friend_Info;
		info.m_key = iUserKey;
		info.m_name = szID;
		info.m_board = szIntroduce;
		info.m_byMysteryLetterState = byMysteryLetterState;

		UnkownLetterEventMgr.EndEffenct();
		UiMain.RecomandOpen();
	}
}
