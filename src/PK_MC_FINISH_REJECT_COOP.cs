using System;
using UnityEngine;

/// <summary>
/// Answer to CM_FINISH_REJECT_COOP: the friend rejected the cooperation, or let it expire; the
/// coop-reject popup names the friend.
/// </summary>
public class PK_MC_FINISH_REJECT_COOP : PACKET
{
	public byte m_AnsCode;
	public Int32 iFriend_UserKey;
	public Int32 iCoopObjectKey;
	public Int32 iItemID;
	public string szNickName;

	public PK_MC_FINISH_REJECT_COOP(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out iFriend_UserKey);
		GetData(out iCoopObjectKey);
		GetData(out iItemID);
		GetData(out szNickName, 13);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + ", Friend: " + iFriend_UserKey + " " + szNickName + ", CoopObjectKey: " + iCoopObjectKey);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		MsgMgr.AddMsg(eMsgType.CoopRejectPopup, szNickName, iFriend_UserKey);
	}
}
