/*
 * Tests NetMgr's wire format against a TcpListener on loopback that plays the server. Connect
 * makes NetMgr connect to the listener's port and accepts the socket. Frame builds server frames:
 * an 8-byte header with four zero bytes, the total length as a ushort at offset 4, and the
 * protocol id at offset 6, followed by the body. Pump calls NetMgr.Process until a condition holds
 * or time runs out. Dispose disconnects and restores the user key and the game server globals that
 * the tests change.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// NetMgr / NetServer against a TcpListener on 127.0.0.1 that plays the server.
/// </summary>
public class NetTests : IDisposable
{
	/// <summary>
	/// Port 0 lets the system choose a free port; Connect reads back the port it was given.
	/// </summary>
	readonly TcpListener m_Listener = new TcpListener(IPAddress.Loopback, 0);
	readonly int m_OldUKey = Global.m_MyUserIndex.m_UKey;
	TcpClient m_Server;

	public NetTests() { m_Listener.Start(); }

	public void Dispose()
	{
		NetMgr.DisConnect(0);
		NetMgr.m_pServer = null;
		m_Server?.Close();
		m_Listener.Stop();
		Global.m_MyUserIndex.m_UKey = m_OldUKey;
		Global.GameServerIp = null;
		Global.GameServerPort = 0;
		Global.m_AlreadyReceived_GameServerIP = false;
		PlayerLoop.Reset();
	}

	NetworkStream Connect()
	{
		int port = ((IPEndPoint)m_Listener.LocalEndpoint).Port;
		Assert.True(NetMgr.Connect_ReTry("127.0.0.1", port, eSortOfServer.Game));
		m_Server = m_Listener.AcceptTcpClient();
		// With this timeout a missing reply makes Read fail after three seconds instead of
		// hanging.
		m_Server.ReceiveTimeout = 3000;
		return m_Server.GetStream();
	}

	static byte[] Frame(ushort ptcl, byte[] body)
	{
		// A 3-byte body gives an 11-byte frame, and 11 is written at offset 4.
		byte[] f = new byte[8 + body.Length];
		BitConverter.GetBytes((ushort)f.Length).CopyTo(f, 4);
		BitConverter.GetBytes(ptcl).CopyTo(f, 6);
		body.CopyTo(f, 8);
		return f;
	}

	/// <summary>
	/// Polls every 5 ms; a condition that never holds just spends the whole time.
	/// </summary>
	static void Pump(Func<bool> done, int ms)
	{
		Stopwatch sw = Stopwatch.StartNew();
		while (!done() && sw.ElapsedMilliseconds < ms)
		{
			NetMgr.Process();
			Thread.Sleep(5);
		}
	}

	[Fact]
	public void Request_IsHeaderThenUserIndexThenFixedWidthUtf16()
	{
		NetworkStream s = Connect();
		Global.m_MyUserIndex.m_UKey = 0x01020304;
		PK_CM_SEARCH_FRIEND_ID pk = new PK_CM_SEARCH_FRIEND_ID();
		pk.byPage = 2;
		pk.szID = "é1";
		pk.Send();

		// Header 8 bytes, user index 12, page 1, and an id field of 26 bytes (13 UTF-16 units).
		const int size = 8 + 12 + 1 + 26;
		byte[] got = new byte[size];
		int n = 0;
		while (n < size) n += s.Read(got, n, size - n);

		ushort ptcl = (ushort)PROTOCOL.CM_SEARCH_FRIEND_ID;
		byte[] expected = new byte[] { 0, 0, 0, 0, size, 0, (byte)ptcl, (byte)(ptcl >> 8) }
			.Concat(new byte[] { 0, 0, 0, 0, 0, 0, 0, 0, 4, 3, 2, 1 })		// DBID, SubGameID, SubGameUID, UKey
			.Concat(new byte[] { 2, 0xE9, 0, (byte)'1', 0 })
			.Concat(new byte[22]).ToArray();
		Assert.Equal(expected, got);
	}

	[Fact]
	public void Answer_SplitInTwoWrites_IsDispatched_AfterAnUnknownPtclIsSkipped()
	{
		new GameObject("ui_login").AddComponent<C_ui_login>();
		LoginInfo info = new GameObject("LoginInfo").AddComponent<LoginInfo>();
		info.m_Type = eLoginServerType.QA;
		NetworkStream s = Connect();

		MemoryStream body = new MemoryStream();
		BinaryWriter bw = new BinaryWriter(body);
		bw.Write((byte)1);		// result: found
		bw.Write((byte)0);		// version 0: live
		// The IP goes into a fixed 64-byte UTF-16 field padded with zeros.
		byte[] ip = new byte[64];
		Encoding.Unicode.GetBytes("10.1.2.3").CopyTo(ip, 0);
		bw.Write(ip);
		// The port is written as a little-endian int32.
		bw.Write(24123);
		byte[] unknown = Frame(0xFFF0, new byte[] { 9, 9, 9 });
		byte[] all = unknown.Concat(Frame((ushort)PROTOCOL.LbC_SEND_NEW_GAMESERVER_INFO, body.ToArray())).ToArray();

		// The unknown frame is 11 bytes, so the cut at 16 falls five bytes into the second header.
		int cut = unknown.Length + 5;		// inside the second frame's header
		s.Write(all, 0, cut);
		// Gives the client 150 ms with only part of a header; nothing may be dispatched yet.
		Pump(() => false, 150);
		Assert.Null(Global.GameServerIp);

		s.Write(all, cut, all.Length - cut);
		Pump(() => Global.GameServerIp != null, 3000);
		// The handler goes on to the login UI, which this scene lacks; its effects come first.
		Assert.Equal("10.1.2.3", Global.GameServerIp);
		Assert.Equal(24123, Global.GameServerPort);
		Assert.True(Global.m_AlreadyReceived_GameServerIP);
		// A version byte of 0 switches the login info to Live.
		Assert.Equal(eLoginServerType.Live, info.m_Type);
	}
}
