using System;
using UnityEngine;

/// <summary>
/// The notice to all users, sent on by the server: the sender's nickname and the message, shown in
/// the notice popup.
/// </summary>
public class PK_MC_NOTICE_SEND_ALLUSER : PACKET
{
	public byte m_AnsCode;
	public string strNick;
	public string szNoticeMessage;

	public PK_MC_NOTICE_SEND_ALLUSER(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out strNick, 13);
		GetData(out szNoticeMessage, 121);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + " / from " + strNick + " : " + szNoticeMessage);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
			return;

		UiMain.Show_PopUp_Notice(strNick, szNoticeMessage);
	}
}
