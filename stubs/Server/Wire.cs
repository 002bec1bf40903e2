// The game's wire format (src/PACKET.cs): an 8-byte header of little-endian ushorts Mark, CheckSum,
// size (header included) and ptcl, then the body; strings are fixed counts of UTF-16 characters.
using System;
using System.IO;
using System.Text;

namespace StandInServer
{
	public sealed class BodyReader
	{
		readonly BinaryReader m_Reader;
		public BodyReader(byte[] body) { m_Reader = new BinaryReader(new MemoryStream(body)); }
		public byte Byte() { return m_Reader.ReadByte(); }
		public short Short() { return m_Reader.ReadInt16(); }
		public int Int() { return m_Reader.ReadInt32(); }
		public long Long() { return m_Reader.ReadInt64(); }
		public float Float() { return m_Reader.ReadSingle(); }

		public string Str(int chars)
		{
			string s = Encoding.Unicode.GetString(m_Reader.ReadBytes(chars * 2));
			int nul = s.IndexOf('\0');
			return nul >= 0 ? s.Substring(0, nul) : s;
		}

		/// <summary>Skips the CUserIndex that starts every request and returns its user key.</summary>
		public int UserIndex() { Short(); Short(); Int(); return Int(); }
	}

	public sealed class BodyWriter
	{
		readonly MemoryStream m_Stream = new MemoryStream();
		readonly BinaryWriter m_Writer;
		public BodyWriter() { m_Writer = new BinaryWriter(m_Stream); }
		public BodyWriter Byte(int v) { m_Writer.Write((byte)v); return this; }
		public BodyWriter Bool(bool v) { m_Writer.Write((byte)(v ? 1 : 0)); return this; }
		public BodyWriter Short(int v) { m_Writer.Write((short)v); return this; }
		public BodyWriter Int(int v) { m_Writer.Write(v); return this; }
		public BodyWriter Long(long v) { m_Writer.Write(v); return this; }
		public BodyWriter Float(float v) { m_Writer.Write(v); return this; }

		public BodyWriter Str(string s, int chars)
		{
			byte[] b = new byte[chars * 2];
			byte[] src = Encoding.Unicode.GetBytes(s ?? "");
			Array.Copy(src, b, Math.Min(src.Length, b.Length));
			m_Writer.Write(b);
			return this;
		}

		/// <summary>The whole frame: header, then this body.</summary>
		public byte[] Frame(int ptcl)
		{
			byte[] body = m_Stream.ToArray();
			byte[] frame = new byte[8 + body.Length];
			BitConverter.GetBytes((ushort)frame.Length).CopyTo(frame, 4);
			BitConverter.GetBytes((ushort)ptcl).CopyTo(frame, 6);
			body.CopyTo(frame, 8);
			return frame;
		}
	}
}
