using System;
using UnityEngine;

/// <summary>
/// One page (10 slots) of the player's cooperations that have ended at friends' shops. Page 1
/// starts the list again; a full page asks for the next one; after the last page each is settled
/// (a final harvest, or the removal of one the friend never approved).
/// </summary>
public class PK_MC_LOAD_FINISH_COOP : PACKET
{
	public const int PAGE_SIZE = 10;

	public byte m_AnsCode;
	public byte byPageNum;
	public byte m_CurArrayCnt;

	CFriendCoopFinishState[] m_List = new CFriendCoopFinishState[PAGE_SIZE];

	public PK_MC_LOAD_FINISH_COOP(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out byPageNum);
		GetData(out m_CurArrayCnt);

		for (int i = 0; i < PAGE_SIZE; i++)
		{
			CFriendCoopFinishState p = new CFriendCoopFinishState();
			GetData(out p.m_Friend_UserKey);
			GetData(out p.m_CoopObjectKey);
			GetData(out p.m_iCoopObject_ID);
			GetData(out p.m_byCoopState);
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
			Global.m_Finish_CoopStateList.Clear();

		for (int i = 0; i < m_CurArrayCnt; i++)
			Global.m_Finish_CoopStateList.Add(m_List[i]);

		if (m_CurArrayCnt == PAGE_SIZE)
		{
			PK_CM_LOAD_FINISH_COOP msg = new PK_CM_LOAD_FINISH_COOP();
			msg.Send((byte)(byPageNum + 1));
			msg = null;
			return;
		}

		Global.Check_n_Send_Friend_Finish_CoopState();
	}
}
