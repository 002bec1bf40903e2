/*
 * Holds the single current NetServer and turns what it receives into handler objects. Connect or
 * Connect_ReTry replaces m_pServer; each Process call drains the socket, cuts whole frames off its
 * buffer and passes each one through Dispatch, which builds the matching PK_ handler and runs its
 * Process. m_pServer is the state everything shares: Process stops its loop when a handler swaps
 * it or empties its buffer. A failing handler is logged and the next frame still runs.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The one connection to the load balancer or the game server, and the dispatch of its answers.
/// Process() runs on the main thread every frame (GameMain, the login scene's driver).
/// </summary>
public static class NetMgr
{
	/// <summary>
	/// DisConnect closes this server but keeps the reference, and a failed Connect still leaves the
	/// new, unconnected server here, so this stays non-null once any Connect has run.
	/// </summary>
	public static NetServer m_pServer = null;

	/// <summary>
	/// Time.realtimeSinceStartup of the last frame received.
	/// </summary>
	public static float m_fLastReceiveTime = 0f;

	/// <summary>
	/// Each attempt blocks the calling thread for up to 3000 ms, so Connect_ReTry can wait about
	/// 9000 ms, plus any DNS lookup, before returning false.
	/// </summary>
	const int CONNECT_TIMEOUT_MS = 3000;
	const int CONNECT_TRY_COUNT = 3;
	const int HEADER_SIZE = 8;			// Mark, CheckSum, size, ptcl
	/// <summary>
	/// The frame's total length, header included, is a little-endian ushort at byte 4. For example,
	/// a value of 20 means an 8-byte header followed by a 12-byte body.
	/// </summary>
	const int HEADER_SIZE_OFFSET = 4;

	/// <summary>
	/// One attempt; the current connection, if any, is closed first.
	/// </summary>
	public static bool Connect(string _ip, int _port, eSortOfServer _Sort)
	{
		// Close empties the old server's receive buffer, so frames it had not yet popped are
		// dropped and never dispatched.
		DisConnect(0);

		// The server is made current before the attempt. If a handler calls Connect during
		// Process, the loop sees a different m_pServer and stops reading the old one.
		NetServer server = new NetServer(_Sort.ToString());
		server.m_SortOfServer = _Sort;
		m_pServer = server;

		// On timeout or error, NetServer.Connect returns false with no socket, so
		// IsConnectGameServer is false until a later attempt succeeds.
		bool ret = server.Connect(_ip, _port, CONNECT_TIMEOUT_MS);
		Util.Log("NetMgr.Connect " + _Sort + " " + _ip + ":" + _port + " -> " + ret);
		return ret;
	}

	public static bool Connect_ReTry(string _ip, int _port, eSortOfServer _Sort)
	{
		// Returns on the first success. Every retry goes through Connect, which closes and
		// replaces the server from the failed attempt.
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
		// Before the first Connect there is nothing to close.
		if (m_pServer == null)
			return;

		Util.Log("NetMgr.DisConnect " + m_pServer.m_strName + " reason : " + _Reason);
		// Close does not set the lost flag, so a deliberate disconnect is not reported by
		// IsLostGameServer. A flag that was already set stays set.
		m_pServer.Close();
	}

	public static bool IsConnectGameServer()
	{
		// All three must hold. The connection must exist, must be a game-server link rather than a
		// load-balancer one, and must have a live socket that NetServer has not marked lost.
		return m_pServer != null
			&& m_pServer.m_SortOfServer == eSortOfServer.Game
			&& m_pServer.IsConnected();
	}

	/// <summary>
	/// True when the game server dropped the link (not our own DisConnect).
	/// </summary>
	public static bool IsLostGameServer()
	{
		// NetServer sets the lost flag when a send or receive throws, when the peer closes, or
		// when PopFrame reads an impossible frame length.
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
		// A local copy, so the loop below can tell that a handler replaced m_pServer by comparing
		// references.
		NetServer server = m_pServer;
		if (server == null)
			return null;

		// Does nothing when the link is down. Frames buffered before a loss are still popped
		// below, because Lose keeps the buffer.
		server.Receive();

		PACKET ret = null;
		// A handler's DisConnect leaves m_pServer unchanged but empties the buffer, so the next
		// PopFrame returns null and the loop ends that way.
		while (server == m_pServer)
		{
			// Null while fewer than 8 bytes or only part of a frame have arrived, and also after a
			// bad length drops the link.
			byte[] frame = server.PopFrame(HEADER_SIZE_OFFSET, HEADER_SIZE);
			if (frame == null)
				break;

			// Updated only when a whole frame arrives; partial bytes do not count as receiving.
			m_fLastReceiveTime = Time.realtimeSinceStartup;

			// The PACKET stream covers the whole frame, header included. byteBuffer holds only the
			// body: with a 20-byte frame it gets bytes 8 to 19, 12 bytes in all.
			PACKET p = new PACKET(new MemoryStream(frame));
			p.byteBuffer = new byte[frame.Length - HEADER_SIZE];
			Array.Copy(frame, HEADER_SIZE, p.byteBuffer, 0, p.byteBuffer.Length);

			Util.__Packet_Log(p.ptcl, false);

			// A throwing handler is logged and skipped; ret keeps the last packet that dispatched
			// cleanly.
			try
			{
				ret = Dispatch(ref p);
			}
			catch (Exception e)
			{
				// A ptcl with no PROTOCOL member still prints, as its number.
				Debug.LogError("NetMgr: handler of " + (PROTOCOL)p.ptcl + " (" + p.ptcl + ") failed: " + e);
			}
		}
		// Null when no whole frame arrived this call. Otherwise this is the handler of the last
		// frame, or the raw PACKET if that protocol had no handler.
		return ret;
	}

	/// <summary>
	/// Protocol number -> answer handler. Class names do not always follow the PROTOCOL names.
	/// </summary>
	static PACKET Dispatch(ref PACKET p)
	{
		// Every case passes p by ref into the constructor of its handler. The handler's Process
		// runs only after the switch, once a case has matched.
		PACKET pk;
		switch ((PROTOCOL)p.ptcl)
		{
		// The only load-balancer answer handled here; every other case is a game-server protocol.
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
		case PROTOCOL.MC_LOAD_CHEF_MENU_STATE:		pk = new PK_MC_LOAD_CHEF_MENU_STATE(ref p);			break;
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

		// Friends and visits (hearts, coop requests)
		case PROTOCOL.MC_RECOMMEND_FRIEND:			pk = new PK_MC_RECOMMEND_FRIEND(ref p);				break;
		// The giving and the receiving of hearts have separate answers and separate handlers.
		case PROTOCOL.MC_GIVE_HEART_FRIEND:		pk = new PK_MC_GIVE_HEART_FRIEND(ref p);			break;
		case PROTOCOL.MC_LOAD_HEART_FROM_FRIEND:	pk = new PK_MC_LOAD_HEART_FROM_FRIEND(ref p);		break;
		case PROTOCOL.MC_GET_HEART_FROM_FRIEND:	pk = new PK_MC_GET_HEART_FROM_FRIEND(ref p);		break;
		case PROTOCOL.MC_REQUEST_COOP:				pk = new PK_MC_REQUEST_COOP(ref p);					break;
		case PROTOCOL.MC_FINISH_COOP_HARVEST:		pk = new PK_MC_FINISH_COOP_HARVEST(ref p);			break;
		case PROTOCOL.MC_FINISH_REJECT_COOP:		pk = new PK_MC_FINISH_REJECT_COOP(ref p);			break;

		// inventory
		case PROTOCOL.MC_INVEN_LOAD:				pk = new PK_MC_INVEN_LOAD(ref p);					break;
		case PROTOCOL.MC_RESETNEW_INVEN:			pk = new PK_MC_RESETNEW_INVEN(ref p);				break;
		case PROTOCOL.MC_EQUIP_INVENITEM:			pk = new PK_MC_EQUIP_INVENITEM(ref p);				break;
		case PROTOCOL.MC_DELETE_INVENITEM:			pk = new PK_MC_DELETE_INVENITEM(ref p);				break;
		case PROTOCOL.MC_INVEN_SIZEUP:				pk = new PK_MC_INVEN_SIZEUP(ref p);					break;
		case PROTOCOL.MC_INVEN_INTERIOR_INPUT:		pk = new PK_MC_INVEN_INTERIOR_INPUT(ref p);			break;
		case PROTOCOL.MC_INVEN_INTERIOR_OUTPUT:	pk = new PK_MC_INVEN_INTERIOR_OUTPUT(ref p);		break;

		// tutorial
		case PROTOCOL.MC_UPDATE_TUTORIAL:			pk = new PK_MC_UPDATE_TUTORIAL(ref p);				break;

		// editor tools
		case PROTOCOL.MC_TEST_SETINFO:				pk = new PK_MC_TEST_SETINFO(ref p);					break;

		// quests and level up
		case PROTOCOL.MC_GET_NEW_QUEST:				pk = new PK_MC_GET_NEW_QUEST(ref p);				break;
		case PROTOCOL.MC_UPDATE_INGQUEST_CURCOUNT:	pk = new PK_MC_UPDATE_INGQUEST_CURCOUNT(ref p);		break;
		case PROTOCOL.MC_UPDATE_INGQUEST_STATE:		pk = new PK_MC_UPDATE_INGQUEST_STATE(ref p);		break;
		case PROTOCOL.MC_COMPLETE_QUEST:			pk = new PK_MC_COMPLETE_QUEST(ref p);				break;
		case PROTOCOL.MC_USE_CANDY_END_QUEST:		pk = new PK_MC_USE_CANDY_END_QUEST(ref p);			break;
		case PROTOCOL.MC_SEND_LEVEL_UP:				pk = new PK_MC_SEND_LEVEL_UP(ref p);				break;
		case PROTOCOL.MC_LOAD_ALWAYS_QUEST:			pk = new PK_MC_LOAD_ALWAYS_QUEST(ref p);			break;
		case PROTOCOL.MC_UPDATE_ALWAYS_QUEST_STATE:	pk = new PK_MC_UPDATE_ALWAYS_QUEST_STATE(ref p);	break;
		case PROTOCOL.MC_COMPLETE_ALWAYS_QUEST:		pk = new PK_MC_COMPLETE_ALWAYS_QUEST(ref p);		break;
		case PROTOCOL.MC_USE_CANDY_END_ALWAYS_QUEST:	pk = new PK_MC_USE_CANDY_END_ALWAYS_QUEST(ref p);	break;
		case PROTOCOL.MC_LOAD_SOCIAL_QUEST:			pk = new PK_MC_LOAD_SOCIAL_QUEST(ref p);			break;
		case PROTOCOL.MC_GET_NEW_SOCIAL_QUEST:		pk = new PK_MC_GET_NEW_SOCIAL_QUEST(ref p);			break;

		// guestbook, roses and rankings
		case PROTOCOL.MC_LOAD_GUESTBOOK:			pk = new PK_MC_LOAD_GUESTBOOK(ref p);				break;
		case PROTOCOL.MC_SEND_GUESTBOOK:			pk = new PK_MC_SEND_GUESTBOOK(ref p);				break;
		case PROTOCOL.MC_DELETE_GUESTBOOK:			pk = new PK_MC_DELETE_GUESTBOOK(ref p);				break;
		case PROTOCOL.MC_GIVE_ROSE:					pk = new PK_MC_GIVE_ROSE(ref p);					break;
		// The three global ranking kinds share one handler class, which receives the same p with
		// its own ptcl.
		case PROTOCOL.MC_LOAD_ROSE_RANKING:
		case PROTOCOL.MC_LOAD_EXP_RANKING:
		case PROTOCOL.MC_LOAD_SOCIALPOINT_RANKING:	pk = new PK_MC_LOAD_RANKING(ref p);					break;
		// The three friend ranking kinds likewise share one class.
		case PROTOCOL.MC_LOAD_FRIEND_ROSERANK:
		case PROTOCOL.MC_LOAD_FRIEND_EXPRANK:
		case PROTOCOL.MC_LOAD_FRIEND_SOCIALPOINT_RANK:	pk = new PK_MC_LOAD_FRIEND_RANK(ref p);			break;
		// Both my-rank answers go to PK_MC_LOAD_MY_RANK.
		case PROTOCOL.MC_LOAD_MY_EXP_RANK:
		case PROTOCOL.MC_LOAD_MY_SOCIALPOINT_RANK:	pk = new PK_MC_LOAD_MY_RANK(ref p);					break;

		// buildings
		case PROTOCOL.MC_ACTIVE_STORE_COOP_OBJECT:
		// Activating a coop object with candy is answered by the same handler as an ordinary
		// activation.
		case PROTOCOL.MC_ACTIVE_FROM_CANDY_COOP_OBJECT:	pk = new PK_MC_ACTIVE_STORE_COOP_OBJECT(ref p);	break;
		case PROTOCOL.MC_HARVEST_STORE_COOP_OBJECT:	pk = new PK_MC_HARVEST_STORE_COOP_OBJECT(ref p);	break;
		case PROTOCOL.MC_SELL_STORE_FLOOR_TILE:
		case PROTOCOL.MC_SELL_STORE_WALL_OBJECT:
		case PROTOCOL.MC_SELL_STORE_NORMAL_OBJECT:
		case PROTOCOL.MC_SELL_STORE_COOP_OBJECT:
		// Selling any of the five object kinds ends in one handler.
		case PROTOCOL.MC_SELL_STORE_MEPA_OBJECT:	pk = new PK_MC_SELL_STORE_OBJECT(ref p);			break;
		case PROTOCOL.MC_MOVE_STORE_FLOOR_TILE:
		case PROTOCOL.MC_MOVE_STORE_WALL_OBJECT:
		case PROTOCOL.MC_MOVE_STORE_NORMAL_OBJECT:
		case PROTOCOL.MC_MOVE_STORE_COOP_OBJECT:
		// Moving any of the five object kinds ends in one handler.
		case PROTOCOL.MC_MOVE_STORE_MEPA_OBJECT:	pk = new PK_MC_MOVE_STORE_OBJECT(ref p);			break;
		case PROTOCOL.MC_INTERIOR_FAST_BUILDING:	pk = new PK_MC_INTERIOR_FAST_BUILDING(ref p);		break;
		case PROTOCOL.MC_INTERIOR_FAST_HARVEST:		pk = new PK_MC_INTERIOR_FAST_HARVEST(ref p);		break;
		case PROTOCOL.MC_SELECT_MAKE_COOKING:		pk = new PK_MC_SELECT_MAKE_COOKING(ref p);			break;
		case PROTOCOL.MC_HARVEST_STORE_COOKING_OBJECT:	pk = new PK_MC_HARVEST_STORE_COOKING_OBJECT(ref p);	break;
		case PROTOCOL.MC_COOK_FAST_HARVEST:			pk = new PK_MC_COOK_FAST_HARVEST(ref p);			break;
		case PROTOCOL.MC_INTERIOR_UPGRADE:			pk = new PK_MC_INTERIOR_UPGRADE(ref p);				break;
		case PROTOCOL.MC_HARVEST_GUEST_EVENT:		pk = new PK_MC_HARVEST_GUEST_EVENT(ref p);			break;

		// events
		case PROTOCOL.MC_CONNECT_EVENT_UP:			pk = new PK_MC_CONNECT_EVENT_UP(ref p);				break;
		case PROTOCOL.MC_EVENT_UP_VALUE:			pk = new PK_MC_EVENT_UP_VALUE(ref p);				break;
		case PROTOCOL.MC_DAILY_CHECK_EVENT:			pk = new PK_MC_DAILY_CHECK_EVENT(ref p);			break;
		case PROTOCOL.MC_SHOW_MYSTERY_LETTER:		pk = new PK_MC_SHOW_MYSTERY_LETTER(ref p);			break;
		case PROTOCOL.MC_LOAD_MYSTERY_LETTER:		pk = new PK_MC_LOAD_MYSTERY_LETTER(ref p);			break;
		case PROTOCOL.MC_MANAGER_MIDDLE_CALC:		pk = new PK_MC_MANAGER_MIDDLE_CALC(ref p);			break;
		case PROTOCOL.MC_MANAGER_HARVEST:			pk = new PK_MC_MANAGER_HARVEST(ref p);				break;

		// messages
		case PROTOCOL.MC_NOTICE_SEND_ALLUSER:		pk = new PK_MC_NOTICE_SEND_ALLUSER(ref p);			break;

		// shop
		case PROTOCOL.MC_BUY_STORE_FLOOR_TILE:
		case PROTOCOL.MC_BUY_STORE_WALL_OBJECT:
		case PROTOCOL.MC_BUY_STORE_NORMAL_OBJECT:
		case PROTOCOL.MC_BUY_STORE_COOP_OBJECT:
		// Buying any of the five object kinds ends in one handler, separate from the dollar and
		// other shop items below.
		case PROTOCOL.MC_BUY_STORE_MEPA_OBJECT:	pk = new PK_MC_BUY_STORE_OBJECT(ref p);				break;
		case PROTOCOL.MC_BUY_DOLLAR_ITEM:			pk = new PK_MC_BUY_DOLLAR_ITEM(ref p);				break;
		case PROTOCOL.MC_BUY_ETC_ITEM:				pk = new PK_MC_BUY_ETC_ITEM(ref p);					break;
		case PROTOCOL.MC_LOAD_FREE_GOTCHA:			pk = new PK_MC_LOAD_FREE_GOTCHA(ref p);				break;
		case PROTOCOL.MC_ACTION_GOTCHA:				pk = new PK_MC_ACTION_GOTCHA(ref p);				break;

		// billing
		case PROTOCOL.MC_REQUEST_AUTHENTICODE:		pk = new PK_MC_REQUEST_AUTHENTICODE(ref p);			break;
		case PROTOCOL.MC_REQUEST_RECEIPT:			pk = new PK_MC_REQUEST_RECEIPT(ref p);				break;
		case PROTOCOL.MC_LOG_PAYMENT:				pk = new PK_MC_LOG_PAYMENT(ref p);					break;
		case PROTOCOL.MC_REQUEST_RALRATIA_CPI:		pk = new PK_MC_REQUEST_RALRATIA_CPI(ref p);			break;

		// social window tabs: user info, options, gift box, messages
		case PROTOCOL.MC_LOAD_INTRDUCE_INFO:		pk = new PK_MC_LOAD_INTRODUCE_INFO(ref p);			break;
		case PROTOCOL.MC_LOAD_FRIENDCOUNT_INFO:		pk = new PK_MC_LOAD_FRIENDCOUNT_INFO(ref p);		break;
		case PROTOCOL.MC_SET_MYINTRODUCE:			pk = new PK_MC_SET_MYINTRODUCE(ref p);				break;
		case PROTOCOL.MC_SET_MYPICTURE:				pk = new PK_MC_SET_MYPICTURE(ref p);				break;
		case PROTOCOL.MC_ACTION_FRIEND:				pk = new PK_MC_ACTION_FRIEND(ref p);				break;
		case PROTOCOL.MC_ACCEPT_COOP:				pk = new PK_MC_ACCEPT_COOP(ref p);					break;
		case PROTOCOL.MC_REJECT_COOP:				pk = new PK_MC_REJECT_COOP(ref p);					break;
		case PROTOCOL.MC_UPDATE_OPTION:				pk = new PK_MC_UPDATE_OPTION(ref p);				break;
		case PROTOCOL.MC_RECEIVE_GIFT:				pk = new PK_MC_RECEIVE_GIFT(ref p);					break;
		case PROTOCOL.MC_LOAD_MESSAGE:				pk = new PK_MC_LOAD_MESSAGE(ref p);					break;
		case PROTOCOL.MC_SEND_MESSAGE:				pk = new PK_MC_SEND_MESSAGE(ref p);					break;
		case PROTOCOL.MC_CONFIRM_MESSAGE:			pk = new PK_MC_CONFIRM_MESSAGE(ref p);				break;

		// An unknown protocol is only logged. The unprocessed PACKET goes back to Process as its
		// result, and nothing is thrown.
		default:
			Util.Log("NetMgr: no handler for ptcl " + p.ptcl + " (" + (PROTOCOL)p.ptcl + ")");
			return p;
		}

		// This runs inside Process's try, so an exception here is logged there rather than
		// stopping the frame loop.
		pk.Process();
		return pk;
	}
}
