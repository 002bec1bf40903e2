/*
 * Reads the answer code and the friend key, and only acts when the send failed, by showing the
 * fail popup. On success nothing changes here, and the key is used only in the log.
 */
using System;
using UnityEngine;

/// <summary>
/// Answer to CM_SEND_MESSAGE: the message went to that user.
/// </summary>
public class PK_MC_SEND_MESSAGE : PACKET
{
	public byte m_AnsCode;
	public Int32 iFriend_UserKey;

	public PK_MC_SEND_MESSAGE(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out iFriend_UserKey);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + ", iFriend_UserKey: " + iFriend_UserKey);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
	}
}
