using System;
using UnityEngine;

/// <summary>
/// Answer to CM_ACCEPT_COOP: the friend's coop on the owner's table is accepted; the table shows
/// the friend working on it instead of the request.
/// </summary>
public class PK_MC_ACCEPT_COOP : PACKET
{
	public byte m_AnsCode;
	public Int32 iFriend_UserKey;
	public Int32 iCoopObjectKey;
	public Int32 iItemID;

	public PK_MC_ACCEPT_COOP(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out iFriend_UserKey);
		GetData(out iCoopObjectKey);
		GetData(out iItemID);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + ", Friend: " + iFriend_UserKey + ", CoopObjectKey: " + iCoopObjectKey + ", ItemID: " + iItemID);

		UiMain.Show_Loading(false);

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(this.ptcl, m_AnsCode);
			return;
		}

		BuildingData bd = Global.Get_IsMyHouse() ? BuildingMgr.Get(iCoopObjectKey, eDbType.Coop) : null;
		if (bd != null)
		{
			bd.Set_CoopState(eCoopState.Accept);
			bd.Show_BalloonUI(eBUI_Type.Who_Req_Coop, false);
			bd.Create_MepaEffect();
			bd.Show_BalloonUI(eBUI_Type.Accept_Coop, true);
		}

		Tap_UserInfo tap = Tap_UserInfo.Get();
		if (tap != null)
			tap.Refresh_Coop(iFriend_UserKey);

		QuestMgr.Checking_Coop_Accept();
	}
}
