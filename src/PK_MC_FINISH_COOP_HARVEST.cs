using System;
using UnityEngine;

/// <summary>
/// Answer to CM_FINISH_COOP_HARVEST: the cooperation at the friend's table was harvested. The coins and
/// exp it brought are in the balances given (more exp may raise the level), and the coop-finish popup
/// names the friend.
/// </summary>
public class PK_MC_FINISH_COOP_HARVEST : PACKET
{
	public byte m_AnsCode;
	public Int32 iFriend_UserKey;
	public Int32 iCoopObjectKey;
	public Int32 iItemID;
	public string szNickName;
	public Int32 iGetCoin;
	public Int32 iGetExp;
	public Int32 iCoin;
	public Int32 iExp;

	public PK_MC_FINISH_COOP_HARVEST(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out iFriend_UserKey);
		GetData(out iCoopObjectKey);
		GetData(out iItemID);
		GetData(out szNickName, 13);
		GetData(out iGetCoin);
		GetData(out iGetExp);
		GetData(out iCoin);
		GetData(out iExp);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + ", Friend: " + iFriend_UserKey + " " + szNickName
				+ ", CoopObjectKey: " + iCoopObjectKey + ", GetCoin: " + iGetCoin + ", GetExp: " + iGetExp + ", Coin: " + iCoin + ", Exp: " + iExp);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		Global.m_MyInfo.SetCoin(iCoin);
		Global.m_MyInfo.SetExp(iExp);
		MsgMgr.AddMsg(eMsgType.CoopFinishPopup, iFriend_UserKey, szNickName, iGetCoin, iGetExp);
	}
}
