/*
 * Reads a list of recommended users from the answer. It passes each (user key, ID) pair, in order,
 * to the add-friend window's random tab, but only when the answer succeeded, the flag equals
 * RECOMMEND_FR and the social window is open. Any other flag is parsed and then ignored.
 */
using System;
using UnityEngine;

/// <summary>
/// Users the server recommends (CM_RECOMMEND_FRIEND): byArrayCount of (user key, ID). With the
/// friend-finding flag they fill the add-friend window's random tab.
/// </summary>
public class PK_MC_RECOMMEND_FRIEND : PACKET
{
	/// <summary>
	/// The only flag value that gets past the check in Process.
	/// </summary>
	const byte RECOMMEND_FR = 1;

	public byte m_AnsCode;
	public byte byRecommend_Flag;
	public byte byArrayCount;
	public Int32[] iUserKey;
	public string[] szID;

	public PK_MC_RECOMMEND_FRIEND(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out byRecommend_Flag);
		GetData(out byArrayCount);

		// Both arrays are sized from the byte count, so a count of 0 gives empty arrays and no
		// more than 255 pairs can be read.
		iUserKey = new Int32[byArrayCount];
		szID = new string[byArrayCount];
		for (int i = 0; i < byArrayCount; i++)
		{
			GetData(out iUserKey[i]);
			GetData(out szID[i], 13);
		}
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + ", flag: " + byRecommend_Flag + ", count: " + byArrayCount);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		C_ui_social window = UiMain.Get(eUI.SocialWindow) as C_ui_social;
		if (byRecommend_Flag != RECOMMEND_FR || window == null)
			return;

		Tap_AddFriend tap = window.GetTap(eTaps.AddFriend) as Tap_AddFriend;
		for (int i = 0; i < byArrayCount; i++)
			tap.GetRandomTab().Recv_Recommend_Friend(iUserKey[i], szID[i]);
	}
}
