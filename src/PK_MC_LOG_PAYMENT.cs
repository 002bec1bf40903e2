using System;
using UnityEngine;

/// <summary>
/// The server kept the log of a purchase that went through (CM_LOG_PAYMENT).
/// </summary>
public class PK_MC_LOG_PAYMENT : PACKET
{
	public byte m_AnsCode;

	public PK_MC_LOG_PAYMENT(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		Release_ANS();
	}

	public override void Process()
	{
		if(Util.IsLoging)
			Util.Log( this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
	}
}
