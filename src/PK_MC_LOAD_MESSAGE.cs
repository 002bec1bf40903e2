using System;
using UnityEngine;

/// <summary>
/// One page of the messages that users sent the player, newest first: byArrayCount messages follow
/// the count, each the message key, the sender's key and ID, the text, the send time and whether the
/// player has read it (byConfirmFlag 1).
/// </summary>
public class PK_MC_LOAD_MESSAGE : PACKET
{
	public byte m_AnsCode;
	public byte byPage;
	public byte byArrayCount;

	public int[] iMessageKey;
	public int[] iSend_UserKey;
	public string[] szSendID;
	public string[] szMessage;
	public long[] i64SendTime;
	public byte[] byConfirmFlag;

	public PK_MC_LOAD_MESSAGE(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out byPage);
		GetData( out byArrayCount);

		iMessageKey = new int[byArrayCount];
		iSend_UserKey = new int[byArrayCount];
		szSendID = new string[byArrayCount];
		szMessage = new string[byArrayCount];
		i64SendTime = new long[byArrayCount];
		byConfirmFlag = new byte[byArrayCount];
		for (int i = 0; i < byArrayCount; i++)
		{
			GetData( out iMessageKey[i]);
			GetData( out iSend_UserKey[i]);
			GetData( out szSendID[i], 13);
			GetData( out szMessage[i], 121);
			GetData( out i64SendTime[i]);
			GetData( out byConfirmFlag[i]);
		}
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
		{
			string strLog = this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + "\n byPage: " + byPage + "\n byArrayCount: " + byArrayCount;
			for (int i = 0; i < byArrayCount; i++)
			{
				strLog += "\n " + i + "] iMessageKey: " + iMessageKey[i] + " / iSend_UserKey: " + iSend_UserKey[i] + " / szSendID: " + szSendID[i] +
					" / szMessage: " + szMessage[i] + " / i64SendTime: " + i64SendTime[i] + " / byConfirmFlag: " + byConfirmFlag[i];
			}
			Util.Log(strLog);
		}

		// Tap_Message showed the loading overlay when it asked for the page.
		UiMain.Show_Loading(false);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		Tap_Message tap = Tap_Message.Get();
		if (tap != null)
			tap.Recv_MC_LOAD_MESSAGE(this);
	}
}
