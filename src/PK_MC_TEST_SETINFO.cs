using System;
using UnityEngine;

/// <summary>
/// Answer to the test tool's CM_TEST_SETINFO: the player's exp, coin and candy as the server now
/// holds them.
/// </summary>
public class PK_MC_TEST_SETINFO : PACKET
{
	public byte m_AnsCode;
	public Int64 i64Exp;
	public Int64 i64Coin;
	public Int64 i64Candy;

	public PK_MC_TEST_SETINFO(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out i64Exp);
		GetData(out i64Coin);
		GetData(out i64Candy);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + ", exp: " + i64Exp + ", coin: " + i64Coin + ", candy: " + i64Candy);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		Global.m_MyInfo.SetExp((int)i64Exp);
		Global.m_MyInfo.SetCoin((int)i64Coin);
		Global.m_MyInfo.SetCandy((int)i64Candy);
	}
}
