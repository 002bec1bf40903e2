using System;
using UnityEngine;

/// <summary>
/// The player's own row of the exp or social point ranking (MC_LOAD_MY_EXP_RANK,
/// MC_LOAD_MY_SOCIALPOINT_RANK): the rank window shows its rank and value.
/// </summary>
public class PK_MC_LOAD_MY_RANK : PACKET
{
	public byte m_AnsCode;
	public CRoseRanking cMyRank;

	public PK_MC_LOAD_MY_RANK(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out cMyRank);
		Release_ANS();
	}

	public override void Process()
	{
		if(Util.IsLoging)
		{
			string classname = this.GetType().ToString();
			Util.Log( classname + " Process() " + (PROTOCOL)this.ptcl + " AnsCode: " + (eAnsCode)m_AnsCode
			         + "\n Rank: " + cMyRank.m_iRankNumber + "\n Value: " + cMyRank.m_iRoseCount);
		}

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		C_ui_rank ui = (C_ui_rank)UiMain.Get(eUI.Rank);
		if (ui != null)
			ui.Setting_My(cMyRank.m_iRankNumber, cMyRank.m_iRoseCount);
	}
}
