using System;
using UnityEngine;

/// <summary>
/// Answer to CM_NATIVE_SERVER_USER_JOIN: the game server takes this connection for the user. The
/// server's clock starts the game's time, the user's option flags set the game-connect switch, and the
/// user data of the house to load (own or visited) is asked for (its answer runs the shop load chain),
/// then the player's quests.
/// </summary>
public class PK_MC_NATIVE_SERVER_USER_JOIN : PACKET
{
	public byte m_AnsCode;
	public Int32 m_iUserKey;
	public string m_szNickName;
	public Int64 m_i64ServerTime;
	public COptionFlag m_cOption;

	public PK_MC_NATIVE_SERVER_USER_JOIN(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out m_iUserKey);
		GetData(out m_szNickName, 13);
		GetData(out m_i64ServerTime);
		GetData(out m_cOption);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + " / UKey : " + m_iUserKey + " / Nick : " + m_szNickName + " / ServerTime : " + m_i64ServerTime);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		Global.m_MyUserIndex.Set_Value(m_iUserKey);
		Global.m_MyNickName = m_szNickName;
		Global.Refresh_PrevRealTime(m_i64ServerTime);
		Tap_Option.m_GameConnect = m_cOption.m_byGameConnect;

		PK_CM_LOAD_USERDATA_INFO p = new PK_CM_LOAD_USERDATA_INFO();
		p.iView_UserKey = Global.Get_VisitedUserKey();
		p.Send();
		p = null;

		PK_CM_LOAD_ING_QUEST q = new PK_CM_LOAD_ING_QUEST();
		q.Send();
		q = null;
	}
}
