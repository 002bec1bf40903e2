using UnityEngine;

/// <summary>
/// Coop panel on a friend's producing table (its coop request balloon opens it): the table, what the
/// coop brings the player at its harvest, and whether the player may coop on it
/// (Global.GetCoopAbleState, the table's own state). Coop joins the table's production.
/// </summary>
public class C_ui_coopBuy : UiBase
{
	UILabel			m_Txt_Title;
	UILabel			m_Txt_Data;
	UILabel			m_Txt_State;
	GameObject		m_Bt_Coop;

	BuildingData	m_BuildingData = null;

	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		m_Txt_Title	= Util.FindChild(m_pGO, "ui_coopBuy_txt_title").GetComponent<UILabel>();
		m_Txt_Data	= Util.FindChild(m_pGO, "ui_coopBuy_txt_data").GetComponent<UILabel>();
		m_Txt_State	= Util.FindChild(m_pGO, "ui_coopBuy_txt_state").GetComponent<UILabel>();
		m_Bt_Coop	= Util.FindChild(m_pGO, "ui_coopBuy_bt_coop");

		Initialize_text(m_pGO, "ui_coopBuy_txt_close", 70000235);
	}

	/// <summary>
	/// The table to coop on; UiMain.Open_Coop_Buy shows the panel without one, and the panel then
	/// takes the visited house's first producing table that has no coop yet.
	/// </summary>
	public void Open(BuildingData _pBD)
	{
		m_BuildingData = _pBD;
		Refresh();
	}

	public override void Show()
	{
		base.Show();
		Refresh();
	}

	public override void Hide()
	{
		base.Hide();
		m_BuildingData = null;
	}

	BuildingData Find_Table()
	{
		foreach (BuildingData bd in BuildingMgr.m_Buildings_for_Production)
		{
			if (bd != null && bd.GetDbType() == eDbType.Coop &&
				bd.GetState() == BuildingType.eState.Producing && bd.GetCoopState() == eCoopState.Normal)
				return bd;
		}
		return null;
	}

	eCoopAbleState Get_AbleState()
	{
		if (m_BuildingData == null)
			return eCoopAbleState.No_Impossible_Coop;

		return m_BuildingData.m_BuildingType.GetCoopAbleState_Detail();
	}

	public override void Refresh()
	{
		if (m_BuildingData == null)
			m_BuildingData = Find_Table();

		m_Txt_Title.text = string.Empty;
		m_Txt_Data.text = string.Empty;

		if (m_BuildingData != null)
		{
			m_Txt_Title.text = m_BuildingData.m_BuildingType.m_Name;
			m_Txt_Data.text = string.Format(csvLoader.m_string_common.GetName(70000251), m_BuildingData.m_pItemData.Harvest_Coop_Get_Coin) +
				"  Exp " + m_BuildingData.m_pItemData.Harvest_Coop_Get_Exp;
		}

		eCoopAbleState state = Get_AbleState();
		m_Txt_State.text = (state == eCoopAbleState.Ok) ? Global.m_VisitUser.NickName : state.ToString();

		if (IsShowing && m_Bt_Coop != null)
			ObjLoader.Show_UI(m_Bt_Coop, state == eCoopAbleState.Ok);
	}

	/// <summary>
	/// Offline the coop is taken at once; online the request goes to the server and its answer
	/// (PK_MC_REQUEST_COOP) marks the table.
	/// </summary>
	public void ui_coopBuy_bt_coop()
	{
		if (Get_AbleState() != eCoopAbleState.Ok)
			return;

		BuildingData bd = m_BuildingData;
		Hide();

		if (Global.__IsOnlineMode)
		{
			PK_CM_REQUEST_COOP pk = new PK_CM_REQUEST_COOP();
			pk.Friend_UserKey	= Global.m_VisitUser.UKey;
			pk.iCoopObjectKey	= bd.GetUKey();
			pk.iItemID			= bd.GetItemCode();
			pk.Send();
			UiMain.Show_Loading(true);
			return;
		}

		Set_Requested(bd);
	}

	/// <summary>
	/// The player's request is on the table: its balloon changes and this house takes no other coop.
	/// </summary>
	public static void Set_Requested(BuildingData bd)
	{
		bd.Set_CoopState(eCoopState.Request);
		bd.Set_FriendInfo(Global.m_MyUserIndex.m_UKey, Global.m_MyNickName, Global.m_MyInfo.GetLevel());
		bd.Show_BalloonUI(eBUI_Type.Req_Coop, false);
		bd.Show_BalloonUI(eBUI_Type.Accept_Coop, true);
		Global.Set_IsCoopThisFriend(true);
	}

	public void ui_coopBuy_bt_close()
	{
		Hide();
	}
}
