/*
 * Reads the answer code, the viewed user's key and the friend count in that fixed order. On
 * success it passes the whole packet to the user info tab; a failure code shows the fail popup
 * instead.
 */
using System;
using UnityEngine;

/// <summary>
/// Answer to CM_LOAD_FRIENDCOUNT_INFO: how many friends the viewed user has.
/// </summary>
public class PK_MC_LOAD_FRIENDCOUNT_INFO : PACKET
{
	public byte m_AnsCode;
	public Int64 i64View_UserKey;
	public Int32 iFriendCount;

	public PK_MC_LOAD_FRIENDCOUNT_INFO(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out i64View_UserKey);
		GetData( out iFriendCount);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + ", i64View_UserKey: " + i64View_UserKey + ", iFriendCount: " + iFriendCount);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		Tap_UserInfo tap = Tap_UserInfo.Get();
		// If the tab is closed when the answer arrives, nothing keeps the count.
		if (tap != null)
			tap.Recv_MC_LOAD_FRIENDCOUNT_INFO(this);
	}
}
