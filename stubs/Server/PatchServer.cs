// The patch file server: plain HTTP GET of the files in a folder (the patch list and the files it
// names), on 127.0.0.1. A missing file answers 404.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace StandInServer
{
	public sealed class PatchServer
	{
		readonly string m_Root;
		TcpListener m_Listener;

		public PatchServer(string root) { m_Root = Path.GetFullPath(root); }

		public void Start(int port)
		{
			m_Listener = new TcpListener(IPAddress.Loopback, port);
			m_Listener.Start();
			Log.Write("patch server on 127.0.0.1:" + port + " serving " + m_Root);
			new Thread(Accept) { IsBackground = true, Name = "patch" }.Start();
		}

		public void Stop() { m_Listener?.Stop(); }

		void Accept()
		{
			while (true)
			{
				TcpClient c;
				try { c = m_Listener.AcceptTcpClient(); }
				catch (Exception) { return; }
				new Thread(() => Serve(c)) { IsBackground = true }.Start();
			}
		}

		void Serve(TcpClient c)
		{
			using (c)
			using (NetworkStream ns = c.GetStream())
			{
				StreamReader reader = new StreamReader(ns, Encoding.ASCII);
				string request = reader.ReadLine() ?? "";
				while (!string.IsNullOrEmpty(reader.ReadLine())) { }
				string[] parts = request.Split(' ');
				string path = parts.Length > 1 ? Uri.UnescapeDataString(parts[1].Split('?')[0]).TrimStart('/') : "";
				string file = Path.GetFullPath(Path.Combine(m_Root, path));
				byte[] body;
				string status;
				if (parts[0] == "GET" && file.StartsWith(m_Root) && File.Exists(file))
				{
					body = File.ReadAllBytes(file);
					status = "200 OK";
				}
				else
				{
					body = Encoding.ASCII.GetBytes("not found");
					status = "404 Not Found";
				}
				Log.Write("patch GET /" + path + " -> " + status);
				byte[] head = Encoding.ASCII.GetBytes("HTTP/1.0 " + status + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
				ns.Write(head, 0, head.Length);
				ns.Write(body, 0, body.Length);
			}
		}
	}
}
