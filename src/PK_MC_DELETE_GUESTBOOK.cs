using System;
using UnityEngine;

/// <summary>
/// The entry was deleted; the guestbook window asks for its page again itself.
/// </summary>
public class PK_MC_DELETE_GUESTBOOK : PACKET
{
	public byte m_AnsCode;
	public int iGuestBox_Key;

	public PK_MC_DELETE_GUESTBOOK(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out iGuestBox_Key);
		Release_ANS();
	}

	public override void Process()
	{
		if(Util.IsLoging)
		{
			string classname = this.GetType().ToString();
			Util.Log( classname + " Process() AnsCode: " + (eAnsCode)m_AnsCode + "\n iGuestBox_Key: " + iGuestBox_Key);
		}

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
		}
	}
}
