using System;
using UnityEngine;

/// <summary>
/// Side-panel info of one user (eFBI_Flag.User_Main_Info): nickname, level, roses and support
/// point. The friend list takes the nickname and the point; while that user's house is visited,
/// the visitor's info bar shows the rest.
/// </summary>
public class PK_MC_LOAD_FRIEND_BASEINFO : PACKET
{
	public byte m_AnsCode;
	public Int32 m_iFriend_UserKey;
	public byte m_Flag;
	public Int32 m_Object_UKey;
	public string m_szNickName;
	public byte m_byLevel;
	public Int32 m_iRoseCount;
	public Int32 m_iSupportPoint;

	public PK_MC_LOAD_FRIEND_BASEINFO(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out m_iFriend_UserKey);
		GetData(out m_Flag);
		GetData(out m_Object_UKey);
		GetData(out m_szNickName, 13);
		GetData(out m_byLevel);
		GetData(out m_iRoseCount);
		GetData(out m_iSupportPoint);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + ", UKey: " + m_iFriend_UserKey + ", Flag: " + (eFBI_Flag)m_Flag
				+ ", Nick: " + m_szNickName + ", Lv: " + m_byLevel + ", Rose: " + m_iRoseCount + ", SupportPoint: " + m_iSupportPoint);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		Global.SetNickName_Friend(m_iFriend_UserKey, m_szNickName);
		Global.SetSupportPoint_Friend(m_iFriend_UserKey, m_iSupportPoint);

		if (Global.Get_IsMyHouse() == false && m_iFriend_UserKey == Global.m_VisitUser.UKey)
		{
			Global.m_VisitUser.NickName = m_szNickName;
			Global.m_VisitUser.Level = m_byLevel;
			Global.m_VisitUser.RoseNum = m_iRoseCount;
			UiMain.Refresh(eUI.UserInfo1);
		}
	}
}
