using System;
using UnityEngine;

/// <summary>
/// One page (10 slots) of the player's friends with their levels. Page 1 starts the list again; a
/// full page asks for the next one; the last page sorts the list and redraws the friend list.
/// </summary>
public class PK_MC_LOAD_FRIEND_LEVEL_LIST : PACKET
{
	public const int PAGE_SIZE = 10;

	public byte m_AnsCode;
	public byte byPageNum;
	public byte m_CurArrayCnt;

	Int32[] m_iUserKey = new Int32[PAGE_SIZE];
	string[] m_szNickName = new string[PAGE_SIZE];
	byte[] m_byLevel = new byte[PAGE_SIZE];
	byte[] m_byFriendState = new byte[PAGE_SIZE];
	byte[] m_byHeartCount = new byte[PAGE_SIZE];
	byte[] m_byNewFlag = new byte[PAGE_SIZE];

	public PK_MC_LOAD_FRIEND_LEVEL_LIST(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out byPageNum);
		GetData(out m_CurArrayCnt);

		for (int i = 0; i < PAGE_SIZE; i++)
		{
			GetData(out m_iUserKey[i]);
			GetData(out m_szNickName[i], 13);
			GetData(out m_byLevel[i]);
			GetData(out m_byFriendState[i]);
			GetData(out m_byHeartCount[i]);
			GetData(out m_byNewFlag[i]);
		}
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + ", count: " + m_CurArrayCnt + ", byPageNum: " + byPageNum);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		if (byPageNum == 1)
			Global.m_FriendList_Ex.Clear();

		for (int i = 0; i < m_CurArrayCnt; i++)
		{
			Global.Add_FriendList(m_iUserKey[i], m_byFriendState[i], m_szNickName[i]);

			CFriendList p = Global.GetFriend_byUkey(m_iUserKey[i]);
			if (p == null)
				continue;
			p.m_byHeartCount = m_byHeartCount[i];
			p.m_byNewFlag = m_byNewFlag[i];

			if (Util.IsLoging)
				Util.Log("friend " + m_iUserKey[i] + " " + m_szNickName[i] + " Lv." + m_byLevel[i]);
		}

		if (m_CurArrayCnt == PAGE_SIZE)
		{
			PK_CM_LOAD_FRIEND_LEVEL_LIST msg = new PK_CM_LOAD_FRIEND_LEVEL_LIST();
			msg.Send((byte)(byPageNum + 1));
			msg = null;
			return;
		}

		Global.Sorting_FriendList();
		Global.Refresh_FriendCount();
		UiMain.Refresh(eUI.FriendList);

		// A friend added counts once the list holds it.
		QuestMgr.Checking_AddFriend_QuestCondition();
	}
}
