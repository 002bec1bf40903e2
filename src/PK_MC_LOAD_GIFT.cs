using System;
using UnityEngine;

/// <summary>
/// One page of received gifts: byArrayCount gifts follow the count, each the gift key, the sender's
/// key and ID, the product code, the message and the send time. GiftMono keeps a page on an object.
/// </summary>
public class PK_MC_LOAD_GIFT : PACKET
{
	public byte m_AnsCode;
	public byte byPage;
	public byte byArrayCount;

	public int[] iGiftKey;
	public int[] iSend_UserKey;
	public string[] szSendID;
	public int[] iProductCode;
	public string[] szMessage;
	public long[] i64SendTime;

	public PK_MC_LOAD_GIFT(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out byPage);
		GetData( out byArrayCount);

		iGiftKey = new int[byArrayCount];
		iSend_UserKey = new int[byArrayCount];
		szSendID = new string[byArrayCount];
		iProductCode = new int[byArrayCount];
		szMessage = new string[byArrayCount];
		i64SendTime = new long[byArrayCount];
		for(int i=0; i<byArrayCount; i++)
		{
			GetData( out iGiftKey[i]);
			GetData( out iSend_UserKey[i]);
			GetData( out szSendID[i], 13);
			GetData( out iProductCode[i]);
			GetData( out szMessage[i], 121);
			GetData( out i64SendTime[i]);
		}
		Release_ANS();
	}

	public override void Process()
	{
		if(Util.IsLoging)
		{
			string classname = this.GetType().ToString();
			string strLog = classname + " Process() AnsCode: " + (eAnsCode)m_AnsCode + "\n byPage: " + byPage + "\n byArrayCount: " + byArrayCount;
			for(int i=0; i<byArrayCount; i++)
			{
				strLog += "\n " + i + "] iGiftKey: " + iGiftKey[i] + " / iSend_UserKey: " + iSend_UserKey[i] + " / szSendID: " + szSendID[i] +
					" / iProductCode: " + iProductCode[i] + " / szMessage: " + szMessage[i] + " / i64SendTime: " + i64SendTime[i];
			}
			Util.Log(strLog);
		}

		// PK_CM_LOAD_GIFT showed the loading overlay when it asked for the page.
		UiMain.Show_Loading(false);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		Tap_Gift tap = Tap_Gift.Get();
		if (tap != null)
			tap.Recv_MC_LOAD_GIFT(this);
	}
}
