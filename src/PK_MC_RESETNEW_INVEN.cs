using System;
using UnityEngine;

/// <summary>
/// The server has forgotten the new marks of one inventory; the panel cleared its own as it drew them.
/// </summary>
public class PK_MC_RESETNEW_INVEN : PACKET
{
	public byte m_AnsCode;
	public byte byInvenType;

	public PK_MC_RESETNEW_INVEN(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out byInvenType);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + ", byInvenType: " + (eInvenType)byInvenType);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
	}
}
