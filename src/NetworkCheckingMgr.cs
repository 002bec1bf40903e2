using System;
using UnityEngine;

/// <summary>
/// Watches the game-server link from GameMain.Update.
/// - The shop load chain marks each finished stage with SetReceveInfo(ptcl); the next stage is
///   then awaited. When nothing at all arrives for WAIT_SEC, the awaited stage's first request is
///   sent once more; if that also goes unanswered the watch ends and the loading overlay's own
///   timeout takes over.
/// - While KeepAliveEventor.IsOn, a link dropped by the server brings up the reconnect popup.
/// Reset() restarts the clock (after a pause, whose time must not count).
/// </summary>
public static class NetworkCheckingMgr
{
	const float WAIT_SEC = 5f;

	static ushort m_LastPtcl = 0;
	static ushort m_AwaitPtcl = 0;		// 0: nothing awaited
	static float m_fMarkTime = 0f;
	static bool m_IsRetried = false;

	public static void SetReceveInfo(ushort _ptcl)
	{
		m_LastPtcl = _ptcl;
		m_AwaitPtcl = NextStage(_ptcl);
		m_fMarkTime = Time.realtimeSinceStartup;
		m_IsRetried = false;

		if (Util.IsLoging)
			Util.Log("NetworkCheckingMgr received " + (PROTOCOL)_ptcl + ", awaiting " + (m_AwaitPtcl == 0 ? "nothing" : ((PROTOCOL)m_AwaitPtcl).ToString()));
	}

	public static void Reset()
	{
		m_fMarkTime = Time.realtimeSinceStartup;
		m_IsRetried = false;
	}

	public static void Update()
	{
		if (KeepAliveEventor.IsOn && NetMgr.IsLostGameServer())
		{
			KeepAliver.Quit("game server lost");
			m_AwaitPtcl = 0;
			Popup_ReConnect();
			return;
		}

		if (m_AwaitPtcl == 0)
			return;

		float now = Time.realtimeSinceStartup;
		if (now - Math.Max(m_fMarkTime, NetMgr.m_fLastReceiveTime) < WAIT_SEC)
			return;

		// A popup already asks the player, or one retry went unanswered: stop watching.
		if (m_IsRetried || MsgBox.GetCount() > 0 || NetMgr.IsConnectGameServer() == false)
		{
			Util.Log("NetworkCheckingMgr: no answer after " + (PROTOCOL)m_LastPtcl + ", awaited " + (PROTOCOL)m_AwaitPtcl);
			m_AwaitPtcl = 0;
			return;
		}

		Util.Log("NetworkCheckingMgr: " + (PROTOCOL)m_AwaitPtcl + " is late, asking again");
		ReSend(m_AwaitPtcl);
		m_IsRetried = true;
		m_fMarkTime = now;
	}

	/// <summary>
	/// The stage whose end is awaited after _ptcl's: floor, wall, normal, chef state, shared menu,
	/// cooperation, then the base info in the own house.
	/// </summary>
	static ushort NextStage(ushort _ptcl)
	{
		switch ((PROTOCOL)_ptcl)
		{
		case PROTOCOL.MC_LOAD_USERDATA_INFO:		return (ushort)PROTOCOL.MC_LOAD_STORE_FLOOR_TILE;
		case PROTOCOL.MC_LOAD_STORE_FLOOR_TILE:		return (ushort)PROTOCOL.MC_LOAD_STORE_WALL_OBJECT;
		case PROTOCOL.MC_LOAD_STORE_WALL_OBJECT:	return (ushort)PROTOCOL.MC_LOAD_STORE_NORMAL_OBJECT;
		case PROTOCOL.MC_LOAD_STORE_NORMAL_OBJECT:	return (ushort)PROTOCOL.MC_LOAD_CHEF_STATE;
		case PROTOCOL.MC_LOAD_CHEF_STATE:			return (ushort)PROTOCOL.MC_LOAD_STORE_MEPA_OBJECT;
		case PROTOCOL.MC_LOAD_STORE_MEPA_OBJECT:	return (ushort)PROTOCOL.MC_LOAD_STORE_COOP_OBJECT;
		case PROTOCOL.MC_LOAD_STORE_COOP_OBJECT:
			if (Global.Get_IsMyHouse())
				return (ushort)PROTOCOL.MC_LOAD_STORE_BASE;
			return 0;
		}
		return 0;
	}

	/// <summary>
	/// The request that starts the awaited stage, as its previous stage sent it.
	/// </summary>
	static void ReSend(ushort _Await)
	{
		switch ((PROTOCOL)_Await)
		{
		case PROTOCOL.MC_LOAD_STORE_FLOOR_TILE:
			{ PK_CM_LOAD_STORE_FLOOR msg = new PK_CM_LOAD_STORE_FLOOR(); msg.Send(1); }
			break;
		case PROTOCOL.MC_LOAD_STORE_WALL_OBJECT:
			{ PK_CM_LOAD_STORE_WALL msg = new PK_CM_LOAD_STORE_WALL(); msg.Send(1); }
			break;
		case PROTOCOL.MC_LOAD_STORE_NORMAL_OBJECT:
			{ PK_CM_LOAD_STORE_NORMAL msg = new PK_CM_LOAD_STORE_NORMAL(); msg.Send(1); }
			break;
		case PROTOCOL.MC_LOAD_CHEF_STATE:
			{ PK_CM_LOAD_CHEF_STATE msg = new PK_CM_LOAD_CHEF_STATE(); msg.Send(); }
			break;
		case PROTOCOL.MC_LOAD_STORE_MEPA_OBJECT:
			{ PK_CM_LOAD_STORE_MEPA msg = new PK_CM_LOAD_STORE_MEPA(); msg.Send(1); }
			break;
		case PROTOCOL.MC_LOAD_STORE_COOP_OBJECT:
			{ PK_CM_LOAD_STORE_COOP msg = new PK_CM_LOAD_STORE_COOP(); msg.Send(1); }
			break;
		case PROTOCOL.MC_LOAD_STORE_BASE:
			{ PK_CM_LOAD_STORE_BASE msg = new PK_CM_LOAD_STORE_BASE(); msg.m_byFriendFlag = 0; msg.Send(); }
			break;
		}
	}

	/// <summary>
	/// The same question and answers as the loading overlay's timeout (C_ui_loading_server).
	/// </summary>
	static void Popup_ReConnect()
	{
		C_ui_loading_server loading = (C_ui_loading_server)UiMain.Get(eUI.Loading);
		if (loading == null)
		{
			Util.Log("NetworkCheckingMgr: game server lost, no loading panel to reconnect with");
			return;
		}

		string str = string.Format(csvLoader.m_string_common.GetName(70000003), 1);
		MsgBox.Popup(str, ePopupStyle.YesNo, loading.Try_ReConnect);
	}
}
