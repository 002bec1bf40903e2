using System;
using UnityEngine;

/// <summary>
/// Answer for one messenger friend of Global.m_KakaoRestUser_Basic: whether that friend's account
/// sleeps (has not played for long), to be listed in the come-back tab, and whether the player
/// already invited them. When every friend asked has answered, the list is loaded.
/// </summary>
public class PK_MC_LOAD_CHECK_SLEEP_USER : PACKET
{
	public byte m_AnsCode;
	public Int64 i64FriendKakaoKey;
	public Int32 iFriend_UserKey;
	public byte bySleep;
	public byte byInvited;
	public string szNickName;

	public PK_MC_LOAD_CHECK_SLEEP_USER(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out i64FriendKakaoKey);
		GetData(out iFriend_UserKey);
		GetData(out bySleep);
		GetData(out byInvited);
		GetData(out szNickName, 13);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + ", KakaoKey: " + i64FriendKakaoKey + ", UKey: " + iFriend_UserKey
				+ ", sleep: " + bySleep + ", invited: " + byInvited + ", Nick: " + szNickName);

		Global.m_SleepLoadCount++;

		if (m_AnsCode == (byte)eAnsCode.eSUCCESS && bySleep == 1)
		{
			CKakaoRestUser p = new CKakaoRestUser();
			p.m_Key = iFriend_UserKey;
			p.m_KakaoKey = i64FriendKakaoKey;
			p.m_IsInviteUser = byInvited == 1;
			p.m_Nickname = szNickName;
			p.m_Picture = string.Empty;
			Global.m_KakaoRestUser.Add(p);
		}

		if (Global.m_SleepLoadCount >= Global.m_KakaoRestUser_Basic.Count)
			Global.m_SleepIsLoad = true;
	}
}
