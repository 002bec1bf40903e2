using System;
using UnityEngine;

/// <summary>
/// One page (10 slots) of the cooperations the player runs at friends' shops. Page 1 starts the
/// list again; a full page asks for the next one; after the last page the visited friend's coop
/// mark is set from the list and the overdue ones are settled (auto reject, auto harvest).
/// </summary>
public class PK_MC_LOAD_COOPSTATE : PACKET
{
	public const int PAGE_SIZE = 10;

	public byte m_AnsCode;
	public byte byPageNum;
	public byte m_CurArrayCnt;

	CFriendCoopState[] m_List = new CFriendCoopState[PAGE_SIZE];

	public PK_MC_LOAD_COOPSTATE(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out byPageNum);
		GetData(out m_CurArrayCnt);

		for (int i = 0; i < PAGE_SIZE; i++)
		{
			CFriendCoopState p = new CFriendCoopState();
			GetData(out p.m_Friend_UserKey);
			GetData(out p.m_CoopObjectKey);
			GetData(out p.m_iCoopObject_ID);
			GetData(out p.m_byCoopState);
			GetData(out p.m_FirstCoopFailTime);
			GetData(out p.m_SecondCoopFailTime);
			m_List[i] = p;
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
			Global.m_FriendCoopStateList.Clear();

		for (int i = 0; i < m_CurArrayCnt; i++)
			Global.m_FriendCoopStateList.Add(m_List[i]);

		if (m_CurArrayCnt == PAGE_SIZE)
		{
			PK_CM_LOAD_COOPSTATE msg = new PK_CM_LOAD_COOPSTATE();
			msg.Send((byte)(byPageNum + 1));
			msg = null;
			return;
		}

		Global.Check_FriendCoopState();
		Global.Check_n_Send_FriendCoopState();
	}
}
