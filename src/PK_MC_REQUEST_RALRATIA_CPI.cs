using System;
using UnityEngine;

/// <summary>
/// A gift code was redeemed: the coins and candy it gave are shown as rewards and the balances are
/// the server's. A code already redeemed, or another account's, gives nothing.
/// </summary>
public class PK_MC_REQUEST_RALRATIA_CPI : PACKET
{
	public byte m_AnsCode;
	public int iAddCoin;
	public int iAddCandy;
	public int iTotalCoin;
	public int iTotalCandy;

	public PK_MC_REQUEST_RALRATIA_CPI(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out iAddCoin);
		GetData( out iAddCandy);
		GetData( out iTotalCoin);
		GetData( out iTotalCandy);
		Release_ANS();
	}

	public override void Process()
	{
		if(Util.IsLoging)
		{
			Util.Log( this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode +
			         "\n iAddCoin: " + iAddCoin +
			         "\n iAddCandy: " + iAddCandy +
			         "\n iTotalCoin: " + iTotalCoin +
			         "\n iTotalCandy: " + iTotalCandy);
		}

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		Global.m_MyInfo.SetCoin(iTotalCoin);
		Global.m_MyInfo.SetCandy(iTotalCandy);
		UiMain.Refresh(eUI.UserInfo0);
		UiMain.ShoprenewalAnsUpdate();

		if (iAddCoin != 0)
			MsgMgr.AddMsg(eMsgType.RewardMsg, eRewardsType.Coin, iAddCoin, false);
		if (iAddCandy != 0)
			MsgMgr.AddMsg(eMsgType.RewardMsg, eRewardsType.Candy, iAddCandy, false);
	}
}
