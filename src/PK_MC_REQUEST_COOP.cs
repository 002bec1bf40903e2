using System;
using UnityEngine;

/// <summary>
/// Answer to a coop request on a friend's table: the friend, the table's key and item. The table
/// shows the request while that friend's house is visited.
/// </summary>
public class PK_MC_REQUEST_COOP : PACKET
{
	public byte m_AnsCode;
	public Int32 iFriend_UserKey;
	public Int32 iCoopObjectKey;
	public Int32 iItemID;

	public PK_MC_REQUEST_COOP(ref PACKET data)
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

		if (Global.Get_IsMyHouse() || Global.m_VisitUser.UKey != iFriend_UserKey)
			return;

		QuestMgr.Checking_Coop();
		QuestMgr.Checking_Friend_MagicPowder();

		BuildingData bd = BuildingMgr.Get(iCoopObjectKey, eDbType.Coop);
		if (bd != null)
			C_ui_coopBuy.Set_Requested(bd);
	}
}
