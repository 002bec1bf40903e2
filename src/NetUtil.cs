using System;
using System.Text;

/// <summary>
/// String fields on the wire have a fixed width and are zero padded.
/// </summary>
public static class NetUtil
{
	/// <summary>
	/// UTF-16LE in exactly _ByteCount bytes: cut when longer, zero padded when shorter.
	/// </summary>
	public static byte[] StringToByteArrayUniCode(string _str, int _ByteCount)
	{
		byte[] ret = new byte[_ByteCount];
		if (string.IsNullOrEmpty(_str))
			return ret;

		byte[] src = Encoding.Unicode.GetBytes(_str);
		Array.Copy(src, ret, Math.Min(src.Length, _ByteCount & ~1));
		return ret;
	}

	/// <summary>
	/// UTF-16LE up to the first NUL character.
	/// </summary>
	public static string ByteArrayToStringUniCode(byte[] _bytes)
	{
		if (_bytes == null)
			return string.Empty;

		int len = 0;
		while (len + 1 < _bytes.Length && (_bytes[len] != 0 || _bytes[len + 1] != 0))
			len += 2;

		return Encoding.Unicode.GetString(_bytes, 0, len);
	}

	/// <summary>
	/// One byte per character (UTF-8) in exactly _ByteCount bytes: cut when longer, zero padded
	/// when shorter.
	/// </summary>
	public static byte[] StringToByteArray(string _str, int _ByteCount)
	{
		byte[] ret = new byte[_ByteCount];
		if (string.IsNullOrEmpty(_str))
			return ret;

		byte[] src = Encoding.UTF8.GetBytes(_str);
		Array.Copy(src, ret, Math.Min(src.Length, _ByteCount));
		return ret;
	}
}
