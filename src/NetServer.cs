using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

/// <summary>
/// One TCP connection. Sends block briefly; received bytes wait in a buffer that the main thread
/// polls with Receive() and cuts into frames with PopFrame(), so nothing blocks a frame.
/// </summary>
public class NetServer
{
	public string m_strName;
	public eSortOfServer m_SortOfServer;

	Socket m_Socket;
	bool m_IsLost = false;		// dropped by the other side or by an error, not by Close()

	byte[] m_RecvBuffer = new byte[0x10000];
	int m_RecvLength = 0;

	public NetServer(string _Name)
	{
		m_strName = _Name;
	}

	/// <summary>
	/// _Host is an IP or a DNS name. Gives up after _TimeOutMs.
	/// </summary>
	public bool Connect(string _Host, int _Port, int _TimeOutMs)
	{
		Close();
		m_IsLost = false;
		m_RecvLength = 0;

		try
		{
			IPAddress address;
			if (IPAddress.TryParse(_Host, out address) == false)
			{
				IPAddress[] list = Dns.GetHostAddresses(_Host);
				address = null;
				foreach (IPAddress a in list)
				{
					if (a.AddressFamily == AddressFamily.InterNetwork) { address = a; break; }
				}
				if (address == null && list.Length > 0)
					address = list[0];
				if (address == null)
					return false;
			}

			Socket s = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
			s.NoDelay = true;

			IAsyncResult ar = s.BeginConnect(new IPEndPoint(address, _Port), null, null);
			if (ar.AsyncWaitHandle.WaitOne(_TimeOutMs) == false)
			{
				s.Close();
				Util.Log(m_strName + " connect timeout : " + _Host + ":" + _Port);
				return false;
			}
			s.EndConnect(ar);

			m_Socket = s;
			return true;
		}
		catch (Exception e)
		{
			Util.Log(m_strName + " connect fail : " + _Host + ":" + _Port + " : " + e.Message);
			Close();
			return false;
		}
	}

	public bool IsConnected()
	{
		return m_Socket != null && m_IsLost == false && m_Socket.Connected;
	}

	/// <summary>
	/// True once the other side closed the link or an error broke it; a Close() of ours is not a
	/// loss.
	/// </summary>
	public bool IsLost()
	{
		return m_IsLost;
	}

	/// <summary>
	/// Our own close: what is still unread is dropped.
	/// </summary>
	public void Close()
	{
		CloseSocket();
		m_RecvLength = 0;
	}

	void CloseSocket()
	{
		if (m_Socket == null)
			return;

		try { m_Socket.Shutdown(SocketShutdown.Both); } catch (Exception) { }
		m_Socket.Close();
		m_Socket = null;
	}

	/// <summary>
	/// Frames that arrived before the loss stay readable.
	/// </summary>
	void Lose(string _Why)
	{
		Util.Log(m_strName + " connection lost : " + _Why);
		CloseSocket();
		m_IsLost = true;
	}

	/// <summary>
	/// Sends bytes [0, size) of the stream, size being the header's field at offset 4.
	/// </summary>
	public void FlushSendBuffer(ref MemoryStream _ms, ref BinaryWriter _bw)
	{
		_bw.Flush();
		byte[] data = _ms.GetBuffer();
		int size = BitConverter.ToUInt16(data, 4);
		Send(data, size);
	}

	public void Send(byte[] _Data, int _Size)
	{
		if (IsConnected() == false)
			return;

		try
		{
			int sent = 0;
			while (sent < _Size)
				sent += m_Socket.Send(_Data, sent, _Size - sent, SocketFlags.None);
		}
		catch (Exception e)
		{
			Lose(e.Message);
		}
	}

	/// <summary>
	/// Moves whatever has arrived into the receive buffer, without waiting.
	/// </summary>
	public void Receive()
	{
		if (IsConnected() == false)
			return;

		try
		{
			while (true)
			{
				int available = m_Socket.Available;
				if (available == 0)
				{
					// Readable with nothing to read: the other side closed.
					if (m_Socket.Poll(0, SelectMode.SelectRead) && m_Socket.Available == 0)
						Lose("closed by peer");
					return;
				}

				if (m_RecvLength + available > m_RecvBuffer.Length)
					Array.Resize(ref m_RecvBuffer, Math.Max(m_RecvBuffer.Length * 2, m_RecvLength + available));

				int n = m_Socket.Receive(m_RecvBuffer, m_RecvLength, available, SocketFlags.None);
				if (n <= 0)
				{
					Lose("closed by peer");
					return;
				}
				m_RecvLength += n;
			}
		}
		catch (Exception e)
		{
			Lose(e.Message);
		}
	}

	/// <summary>
	/// Takes one whole frame off the receive buffer, or returns null while it is incomplete. The
	/// frame's total length is the little-endian ushort at _SizeOffset; a length below
	/// _HeaderSize cannot be framed, so the link is dropped.
	/// </summary>
	public byte[] PopFrame(int _SizeOffset, int _HeaderSize)
	{
		if (m_RecvLength < _HeaderSize)
			return null;

		int size = BitConverter.ToUInt16(m_RecvBuffer, _SizeOffset);
		if (size < _HeaderSize)
		{
			Lose("bad frame size " + size);
			m_RecvLength = 0;
			return null;
		}
		if (m_RecvLength < size)
			return null;

		byte[] frame = new byte[size];
		Array.Copy(m_RecvBuffer, 0, frame, 0, size);
		m_RecvLength -= size;
		Array.Copy(m_RecvBuffer, size, m_RecvBuffer, 0, m_RecvLength);
		return frame;
	}
}
