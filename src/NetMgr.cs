using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The one connection to the load balancer or the game server, and the dispatch of its answers.
/// Process() runs on the main thread every frame (GameMain, the login scene's driver).
/// </summary>
public static class NetMgr
{
	public static NetServer m_pServer = null;

	/// <summary>
	/// Time.realtimeSinceStartup of the last frame received.
	/// </summary>
	public static float m_fLastReceiveTime = 0f;

	const int CONNECT_TIMEOUT_MS = 3000;
	const int CONNECT_TRY_COUNT = 3;
	const int HEADER_SIZE = 8;			// Mark, CheckSum, size, ptcl
	const int HEADER_SIZE_OFFSET = 4;

	/// <summary>
	/// One attempt; the current connection, if any, is closed first.
	/// </summary>
	public static bool Connect(string _ip, int _port, eSortOfServer _Sort)
	{
		DisConnect(0);

		NetServer server = new NetServer(_Sort.ToString());
		server.m_SortOfServer = _Sort;
		m_pServer = server;

		bool ret = server.Connect(_ip, _port, CONNECT_TIMEOUT_MS);
		Util.Log("NetMgr.Connect " + _Sort + " " + _ip + ":" + _port + " -> " + ret);
		return ret;
	}

	public static bool Connect_ReTry(string _ip, int _port, eSortOfServer _Sort)
	{
		for (int i = 0; i < CONNECT_TRY_COUNT; i++)
		{
			if (Connect(_ip, _port, _Sort))
				return true;
		}
		return false;
	}

	/// <summary>
	/// _Reason only tells the log who closed.
	/// </summary>
	public static void DisConnect(int _Reason)
	{
		if (m_pServer == null)
			return;

		Util.Log("NetMgr.DisConnect " + m_pServer.m_strName + " reason : " + _Reason);
		m_pServer.Close();
	}

	public static bool IsConnectGameServer()
	{
		return m_pServer != null
			&& m_pServer.m_SortOfServer == eSortOfServer.Game
			&& m_pServer.IsConnected();
	}

	/// <summary>
	/// True when the game server dropped the link (not our own DisConnect).
	/// </summary>
	public static bool IsLostGameServer()
	{
		return m_pServer != null
			&& m_pServer.m_SortOfServer == eSortOfServer.Game
			&& m_pServer.IsLost();
	}

	/// <summary>
	/// Handles every whole frame that has arrived and returns the last one handled, or null.
	/// Stops when a handler replaces or closes the connection.
	/// </summary>
	public static PACKET Process()
	{
		NetServer server = m_pServer;
		if (server == null)
			return null;

		server.Receive();

		PACKET ret = null;
		while (server == m_pServer)
		{
			byte[] frame = server.PopFrame(HEADER_SIZE_OFFSET, HEADER_SIZE);
			if (frame == null)
				break;

			m_fLastReceiveTime = Time.realtimeSinceStartup;

			PACKET p = new PACKET(new MemoryStream(frame));
			p.byteBuffer = new byte[frame.Length - HEADER_SIZE];
			Array.Copy(frame, HEADER_SIZE, p.byteBuffer, 0, p.byteBuffer.Length);

			Util.__Packet_Log(p.ptcl, false);

			try
			{
				ret = Dispatch(ref p);
			}
			catch (Exception e)
			{
				Debug.LogError("NetMgr: handler of " + (PROTOCOL)p.ptcl + " (" + p.ptcl + ") failed: " + e);
			}
		}
		return ret;
	}

	/// <summary>
	/// Protocol number -> answer handler. Class names do not always follow the PROTOCOL names.
	/// </summary>
	static PACKET Dispatch(ref PACKET p)
	{
		PACKET pk;
		switch ((PROTOCOL)p.ptcl)
		{
		case PROTOCOL.LbC_SEND_NEW_GAMESERVER_INFO:	pk = new PK_LbC_SEND_NEW_GAMESERVER_INFO(ref p);	break;

		case PROTOCOL.MC_CHECK_LOGIN:				pk = new PK_MC_CHECK_LOGIN(ref p);					break;
		case PROTOCOL.MC_LOGIN:						pk = new PK_MC_LOGIN(ref p);						break;
		case PROTOCOL.MC_MAKE_ACCOUNT:				pk = new PK_MC_MAKE_ACCOUNT(ref p);					break;
		case PROTOCOL.MC_OVERLAP_RALRATIA_ID:		pk = new PK_MC_OVERLAP_RALRATIA_ID(ref p);			break;
		case PROTOCOL.MC_RECOMMENDER_CHECK:			pk = new PK_MC_RECOMMENDER_CHECK(ref p);			break;
		case PROTOCOL.MC_REQ_FACEBOOK_FRIEND_STATE:	pk = new PK_MC_REQ_FACEBOOK_FRIEND_STATE(ref p);	break;

		case PROTOCOL.MC_NATIVE_SERVER_USER_JOIN:	pk = new PK_MC_NATIVE_SERVER_USER_JOIN(ref p);		break;
		case PROTOCOL.MC_LOAD_USERDATA_INFO:		pk = new PK_MC_LOAD_USERDATA_INFO(ref p);			break;
		case PROTOCOL.MC_LOAD_STORE_BASE:			pk = new PK_MC_LOAD_STORE_BASE(ref p);				break;
		case PROTOCOL.MC_LOAD_STORE_FLOOR_TILE:		pk = new PK_MC_LOAD_STORE_FLOOR(ref p);				break;
		case PROTOCOL.MC_LOAD_STORE_WALL_OBJECT:	pk = new PK_MC_LOAD_STORE_WALL(ref p);				break;
		case PROTOCOL.MC_LOAD_STORE_NORMAL_OBJECT:	pk = new PK_MC_LOAD_STORE_NORMAL(ref p);			break;
		case PROTOCOL.MC_LOAD_STORE_COOP_OBJECT:	pk = new PK_MC_LOAD_STORE_COOP(ref p);				break;
		case PROTOCOL.MC_LOAD_STORE_MEPA_OBJECT:	pk = new PK_MC_LOAD_STORE_MEPA(ref p);				break;
		case PROTOCOL.MC_LOAD_CHEF_STATE:			pk = new PK_MC_LOAD_CHEF_STATE(ref p);				break;
		case PROTOCOL.MC_LOAD_FRIEND_LEVEL_LIST:	pk = new PK_MC_LOAD_FRIEND_LEVEL_LIST(ref p);		break;
		case PROTOCOL.MC_LOAD_ING_QUEST:			pk = new PK_MC_LOAD_ING_QUEST(ref p);				break;
		case PROTOCOL.MC_LOAD_COOPSTATE:			pk = new PK_MC_LOAD_COOPSTATE(ref p);				break;
		case PROTOCOL.MC_LOAD_FINISH_COOP:			pk = new PK_MC_LOAD_FINISH_COOP(ref p);				break;
		case PROTOCOL.MC_LOAD_FRIEND_BASEINFO:		pk = new PK_MC_LOAD_FRIEND_BASEINFO(ref p);			break;
		case PROTOCOL.MC_LOAD_CHECK_SLEEP_USER:		pk = new PK_MC_LOAD_CHECK_SLEEP_USER(ref p);		break;
		case PROTOCOL.MC_TEST_PING:					pk = new PK_MC_TEST_PING(ref p);					break;

		case PROTOCOL.MC_LOAD_GIFT:					pk = new PK_MC_LOAD_GIFT(ref p);					break;
		case PROTOCOL.MC_LOAD_COMMENT:				pk = new PK_MC_LOAD_COMMENT(ref p);					break;
		case PROTOCOL.MC_SEARCH_FRIEND_ID:			pk = new PK_MC_SEARCH_FRIEND_ID(ref p);				break;

		default:
			Util.Log("NetMgr: no handler for ptcl " + p.ptcl + " (" + (PROTOCOL)p.ptcl + ")");
			return p;
		}

		pk.Process();
		return pk;
	}
}
