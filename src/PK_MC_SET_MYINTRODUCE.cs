/*
 * On success, hands the returned introduction to the open user-info tab under the player's own
 * user key. With that tab closed, nothing visible happens.
 */
using System;
using UnityEngine;

/// <summary>
/// Answer to CM_SET_MYINTRODUCE: the self-introduction the server now keeps.
/// </summary>
public class PK_MC_SET_MYINTRODUCE : PACKET
{
	public byte m_AnsCode;
	public string szIntroduce;

	public PK_MC_SET_MYINTRODUCE(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		// Read with length 121, the same length the notice message uses.
		GetData( out szIntroduce, 121);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + ", szIntroduce: " + szIntroduce);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		Tap_UserInfo tap = Tap_UserInfo.Get();
		if (tap != null)
			tap.Set_Introduce(Global.m_MyUserIndex.m_UKey, szIntroduce);
	}
}
