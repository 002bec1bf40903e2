using System;
using UnityEngine;

/// <summary>
/// One page of the ranking among the player and friends, for MC_LOAD_FRIEND_ROSERANK,
/// MC_LOAD_FRIEND_EXPRANK and MC_LOAD_FRIEND_SOCIALPOINT_RANK alike: byArrayCount rows in ranking
/// order whose m_iRoseCount holds the ranked value; a row's rank is its place. The page becomes
/// RankingMgr_Friend's current page and its rows fill the rank window; an empty page past the first
/// keeps the page shown.
/// </summary>
public class PK_MC_LOAD_FRIEND_RANK : PACKET
{
	// Rows of a full page, as the server pages them.
	const int RowsPerPage = 10;

	public byte m_AnsCode;
	public byte byPageNum;
	public byte byArrayCount;
	public CFriendRoseRank[] cFriendRank;

	public PK_MC_LOAD_FRIEND_RANK(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData( out m_AnsCode);
		GetData( out byPageNum);
		GetData( out byArrayCount);

		cFriendRank = new CFriendRoseRank[byArrayCount];
		for(int i=0; i<byArrayCount; i++)
		{
			GetData( out cFriendRank[i]);
		}
		Release_ANS();
	}

	public override void Process()
	{
		if(Util.IsLoging)
		{
			string classname = this.GetType().ToString();
			Util.Log( classname + " Process() " + (PROTOCOL)this.ptcl + " AnsCode: " + (eAnsCode)m_AnsCode + "\n byPageNum: " + byPageNum + "\n byArrayCount: " + byArrayCount);
		}

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		if (byArrayCount == 0 && byPageNum > 1)
			return;

		RankingMgr_Friend.SetRankingPage(byPageNum);
		for(int i=0; i<byArrayCount; i++)
		{
			CFriendRoseRank rank = cFriendRank[i];
			Global.m_FriendPictureURLMgr.Add(rank.m_iFriend_UserKey, rank.m_byPictureFlag, rank.byShow_Picture_Flag);
			RankingMgr_Friend.SetRanking(i, (byPageNum - 1) * RowsPerPage + i + 1, rank.m_iFriend_UserKey, rank.m_szFriendID, rank.m_iRoseCount);
		}
	}
}
