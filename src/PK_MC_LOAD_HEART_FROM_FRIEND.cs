using System;
using UnityEngine;

/// <summary>
/// One page (10 slots) of the hearts that friends left in the player's house: heart key and the
/// friend's key. Each is reserved for a balloon; a full page asks for the next one, the last page
/// puts the reserved balloons on the guests.
/// </summary>
public class PK_MC_LOAD_HEART_FROM_FRIEND : PACKET
{
	public const int PAGE_SIZE = 10;

	public byte m_AnsCode;
	public byte byPage;
	public byte byCount;
	public Int32[] iHeartKey = new Int32[PAGE_SIZE];
	public Int32[] iFriendUKey = new Int32[PAGE_SIZE];

	public PK_MC_LOAD_HEART_FROM_FRIEND(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out byPage);
		GetData(out byCount);
		for (int i = 0; i < PAGE_SIZE; i++)
		{
			GetData(out iHeartKey[i]);
			GetData(out iFriendUKey[i]);
		}
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + ", byPage: " + byPage + ", count: " + byCount);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		for (int i = 0; i < byCount; i++)
			HGMgr.Reserve(iHeartKey[i], iFriendUKey[i], HG.eState.get_heart);

		if (byCount == PAGE_SIZE)
		{
			HGMgr.Send_Load((byte)(byPage + 1));
			return;
		}

		HGMgr.Adjust_Reservation();
	}
}
