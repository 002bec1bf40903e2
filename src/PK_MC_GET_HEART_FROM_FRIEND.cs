using System;
using UnityEngine;

/// <summary>
/// Answer to collecting a heart that a friend left (CM_GET_HEART_FROM_FRIEND): the heart's key,
/// the hearts earned and the player's heart point after it.
/// </summary>
public class PK_MC_GET_HEART_FROM_FRIEND : PACKET
{
	public byte m_AnsCode;
	public Int32 iHeartKey;
	public Int32 iEarnHeart;
	public Int32 iHeartPoint;

	public PK_MC_GET_HEART_FROM_FRIEND(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out iHeartKey);
		GetData(out iEarnHeart);
		GetData(out iHeartPoint);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + ", HeartKey: " + iHeartKey + ", EarnHeart: " + iEarnHeart + ", HeartPoint: " + iHeartPoint);

		// HG.Send_Get showed the loading overlay.
		UiMain.Show_Loading(false);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		Global.m_MyInfo.SetHeartPoint(iHeartPoint);
		HGMgr.Receive_Get(iHeartKey, iEarnHeart);
	}
}
