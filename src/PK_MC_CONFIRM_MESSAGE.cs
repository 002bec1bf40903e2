using System;
using UnityEngine;

/// <summary>
/// Answer to CM_CONFIRM_MESSAGE: the message is marked read (byConfirmFlag 1); its row loses the
/// new mark.
/// </summary>
public class PK_MC_CONFIRM_MESSAGE : PACKET
{
	public byte m_AnsCode;
	public Int32 iMessageKey;
	public byte byConfirmFlag;

	public PK_MC_CONFIRM_MESSAGE(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out iMessageKey);
		GetData( out byConfirmFlag);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + ", iMessageKey: " + iMessageKey + ", byConfirmFlag: " + byConfirmFlag);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		Tap_Message tap = Tap_Message.Get();
		if (tap != null)
			tap.Set_Confirm(iMessageKey, byConfirmFlag);
	}
}
