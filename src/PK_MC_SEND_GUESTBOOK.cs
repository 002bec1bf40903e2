using System;
using UnityEngine;

/// <summary>
/// The entry was written; the guestbook window asks for its first page itself.
/// </summary>
public class PK_MC_SEND_GUESTBOOK : PACKET
{
	public byte m_AnsCode;
	public int iFriend_UserKey;

	public PK_MC_SEND_GUESTBOOK(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out iFriend_UserKey);
		Release_ANS();
	}

	public override void Process()
	{
		if(Util.IsLoging)
		{
			string classname = this.GetType().ToString();
			Util.Log( classname + " Process() AnsCode: " + (eAnsCode)m_AnsCode + "\n iFriend_UserKey: " + iFriend_UserKey);
		}

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
		}
	}
}
