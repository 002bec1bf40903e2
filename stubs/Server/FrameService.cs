// A TCP listener on 127.0.0.1 whose clients send framed messages: each frame carries its whole size and
// a command number at fixed offsets of its header. Each client is served on its own thread.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace StandInServer
{
	public sealed class Client
	{
		readonly Socket m_Socket;
		readonly object m_SendLock = new object();
		/// <summary>The account this connection logged in as, or null.</summary>
		public Account User;
		/// <summary>The sign-in of the last login on this connection, for the sign-up that may follow.</summary>
		public SignIn LastSignIn;
		public Client(Socket s) { m_Socket = s; }

		public void Send(byte[] frame)
		{
			lock (m_SendLock)
				try { m_Socket.Send(frame); }
				catch (Exception e) { Log.Write("send failed: " + e.Message); }
		}

		internal Socket Socket { get { return m_Socket; } }
	}

	public abstract class FrameService
	{
		readonly string m_Name;
		readonly int m_HeaderSize, m_SizeOffset, m_CmdOffset;
		TcpListener m_Listener;
		readonly List<Client> m_Clients = new List<Client>();

		protected FrameService(string name, int headerSize, int sizeOffset, int cmdOffset)
		{
			m_Name = name;
			m_HeaderSize = headerSize;
			m_SizeOffset = sizeOffset;
			m_CmdOffset = cmdOffset;
		}

		public int Port { get; private set; }

		public void Start(int port)
		{
			m_Listener = new TcpListener(IPAddress.Loopback, port);
			m_Listener.Start();
			Port = ((IPEndPoint)m_Listener.LocalEndpoint).Port;
			Log.Write(m_Name + " listening on 127.0.0.1:" + Port);
			new Thread(Accept) { IsBackground = true, Name = m_Name }.Start();
		}

		/// <summary>Stops listening and drops every connection, as a server going down would.</summary>
		public void Stop()
		{
			m_Listener?.Stop();
			lock (m_Clients)
			{
				foreach (Client c in m_Clients) c.Socket.Close();
				m_Clients.Clear();
			}
		}

		void Accept()
		{
			while (true)
			{
				Socket s;
				try { s = m_Listener.AcceptSocket(); }
				catch (Exception) { return; }
				s.NoDelay = true;
				Client c = new Client(s);
				lock (m_Clients) m_Clients.Add(c);
				new Thread(() => Serve(c)) { IsBackground = true }.Start();
			}
		}

		void Serve(Client c)
		{
			try
			{
				using (NetworkStream ns = new NetworkStream(c.Socket, true))
				{
					byte[] header = new byte[m_HeaderSize];
					while (ReadFull(ns, header, m_HeaderSize))
					{
						int size = BitConverter.ToUInt16(header, m_SizeOffset);
						int cmd = BitConverter.ToUInt16(header, m_CmdOffset);
						byte[] body = new byte[Math.Max(0, size - m_HeaderSize)];
						if (!ReadFull(ns, body, body.Length)) break;
						try { Handle(c, cmd, new BodyReader(body)); }
						catch (Exception e) { Log.Write(m_Name + ": request " + cmd + " failed: " + e); }
					}
				}
			}
			catch (IOException) { }
			catch (ObjectDisposedException) { }
			finally
			{
				lock (m_Clients) m_Clients.Remove(c);
				Closed(c);
			}
		}

		static bool ReadFull(Stream s, byte[] buffer, int count)
		{
			int got = 0;
			while (got < count)
			{
				int n = s.Read(buffer, got, count - got);
				if (n <= 0) return false;
				got += n;
			}
			return true;
		}

		/// <summary>The connections open now.</summary>
		protected List<Client> Clients() { lock (m_Clients) return new List<Client>(m_Clients); }

		protected abstract void Handle(Client c, int cmd, BodyReader r);
		protected virtual void Closed(Client c) { }
	}

	public static class Log
	{
		public static void Write(string line)
		{
			lock (typeof(Log)) Console.Error.WriteLine("[server] " + line);
		}
	}
}
