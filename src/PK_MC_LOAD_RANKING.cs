using System;
using UnityEngine;

/// <summary>
/// One page of the ranking of all users, for MC_LOAD_ROSE_RANKING, MC_LOAD_EXP_RANKING and
/// MC_LOAD_SOCIALPOINT_RANKING alike: byArrayCount rows whose m_iRoseCount holds the ranked value
/// (roses, exp or social points). The page becomes RankingMgr's current page and its rows fill the
/// rank window; an empty page past the first keeps the page shown.
/// </summary>
public class PK_MC_LOAD_RANKING : PACKET
{
	public byte m_AnsCode;
	public byte byPage;
	public byte byArrayCount;
	public CRoseRanking[] cRanking;

	public PK_MC_LOAD_RANKING(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out byPage);
		GetData( out byArrayCount);

		cRanking = new CRoseRanking[byArrayCount];
		for(int i=0; i<byArrayCount; i++)
		{
			GetData( out cRanking[i]);
		}
		Release_ANS();
	}

	public override void Process()
	{
		if(Util.IsLoging)
		{
			string classname = this.GetType().ToString();
			Util.Log( classname + " Process() " + (PROTOCOL)this.ptcl + " AnsCode: " + (eAnsCode)m_AnsCode + "\n byPage: " + byPage + "\n byArrayCount: " + byArrayCount);
		}

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		if (byArrayCount == 0 && byPage > 1)
			return;

		RankingMgr.SetRankingPage(byPage);
		for(int i=0; i<byArrayCount; i++)
		{
			CRoseRanking rank = cRanking[i];
			Global.m_FriendPictureURLMgr.Add(rank.m_iUserKey, rank.m_byPictureFlag, rank.m_byShow_Picture_Flag);
			RankingMgr.SetRanking(i, rank.m_iRankNumber, rank.m_iUserKey, rank.m_szID, rank.m_iRoseCount);
		}
	}
}
