/*
 * String encryption helpers with two separate schemes whose outputs cannot be mixed. AESEncrypt128
 * and AESDecrypt128 derive the key and IV from a passphrase and encode text as UTF-16. Encrypt32
 * and Decrypt32 use the Key32 bytes directly in ECB mode with PKCS7 padding and encode text as
 * UTF-8. All ciphertext travels as Base64.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Text;
using System.Security.Cryptography.X509Certificates;

public static class UtillAes
{

	/// <summary>
	/// Its UTF-8 bytes are the key for Encrypt32 and Decrypt32, so it must encode to 16, 24 or 32
	/// bytes, or setting Key throws.
	/// </summary>
	public static string Key32 = "PLACEHOLDER_AES_KEY_32_BYTES_XXX";

	public static string AESEncrypt128(string Input, string key)
	{
		System.Security.Cryptography.RijndaelManaged RijndaelCipher = new System.Security.Cryptography.RijndaelManaged();
		// UTF-16 bytes, so the decrypting side must decode with Encoding.Unicode too.
		byte[] PlainText = System.Text.Encoding.Unicode.GetBytes(Input);
		// The salt is the key's length written as decimal digits: a 16-character key gives the
		// bytes of "16".
		byte[] Salt = System.Text.Encoding.ASCII.GetBytes(key.Length.ToString());
		System.Security.Cryptography.PasswordDeriveBytes SecretKey = new System.Security.Cryptography.PasswordDeriveBytes(key, Salt);
		// Takes the first 32 derived bytes as the key and the next 16 as the IV; decryption must
		// request them in the same order.
		System.Security.Cryptography.ICryptoTransform Encryptor = RijndaelCipher.CreateEncryptor(SecretKey.GetBytes(32), SecretKey.GetBytes(16));
		System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
		System.Security.Cryptography.CryptoStream cryptoStream = new System.Security.Cryptography.CryptoStream(memoryStream, Encryptor, System.Security.Cryptography.CryptoStreamMode.Write);
		cryptoStream.Write(PlainText, 0, PlainText.Length);
		cryptoStream.FlushFinalBlock();
		byte[] CipherBytes = memoryStream.ToArray();
		memoryStream.Close();
		cryptoStream.Close();
		string EncryptedData = System.Convert.ToBase64String(CipherBytes);

		return EncryptedData;
	}

	public static string AESDecrypt128(string Input, string key)
	{
		System.Security.Cryptography.RijndaelManaged RijndaelCipher = new System.Security.Cryptography.RijndaelManaged();

		byte[] EncryptedData = System.Convert.FromBase64String(Input);
		byte[] Salt = System.Text.Encoding.ASCII.GetBytes(key.Length.ToString());
		System.Security.Cryptography.PasswordDeriveBytes SecretKey = new System.Security.Cryptography.PasswordDeriveBytes(key, Salt);
		System.Security.Cryptography.ICryptoTransform Decryptor = RijndaelCipher.CreateDecryptor(SecretKey.GetBytes(32), SecretKey.GetBytes(16));
		System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(EncryptedData);
		System.Security.Cryptography.CryptoStream cryptoStream = new System.Security.Cryptography.CryptoStream(memoryStream, Decryptor, System.Security.Cryptography.CryptoStreamMode.Read);
		// Padded ciphertext is never shorter than the plaintext it holds, so its length is enough
		// for the buffer.
		byte[] PlainText = new byte[EncryptedData.Length];
		// Returns how many bytes were actually decrypted, and only that many are turned back into
		// text.
		int DecryptedCount = cryptoStream.ReadAtLeast(PlainText, PlainText.Length, false);
		memoryStream.Close();
		cryptoStream.Close();
		string DecryptedData = System.Text.Encoding.Unicode.GetString(PlainText, 0, DecryptedCount);

		return DecryptedData;
	}

	public static string Encrypt32(string toEncrypt)
	{
		byte[] keyArray = System.Text.Encoding.UTF8.GetBytes(Key32);
		byte[] toEncryptArray = System.Text.Encoding.UTF8.GetBytes(toEncrypt);

		var rDel = new System.Security.Cryptography.RijndaelManaged();
		rDel.Key = keyArray;
		rDel.Mode = System.Security.Cryptography.CipherMode.ECB; // http://msdn.microsoft.com/en-us/library/system.security.cryptography.ciphermode.aspx
		rDel.Padding = System.Security.Cryptography.PaddingMode.PKCS7; // http://msdn.microsoft.com/en-us/library/system.security.cryptography.paddingmode.aspx

		System.Security.Cryptography.ICryptoTransform cTransform = rDel.CreateEncryptor();
		// Encrypts in one call with no IV.
		byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
		return System.Convert.ToBase64String(resultArray, 0, resultArray.Length);
	}

	public static string Decrypt32(string toDecrypt)
	{
		byte[] keyArray = System.Text.Encoding.UTF8.GetBytes(Key32);
		byte[] toEncryptArray = System.Convert.FromBase64String(toDecrypt);

		var rDel = new System.Security.Cryptography.RijndaelManaged();
		rDel.Key = keyArray;
		rDel.Mode = System.Security.Cryptography.CipherMode.ECB; // http://msdn.microsoft.com/en-us/library/system.security.cryptography.ciphermode.aspx
		rDel.Padding = System.Security.Cryptography.PaddingMode.PKCS7; // http://msdn.microsoft.com/en-us/library/system.security.cryptography.paddingmode.aspx

		System.Security.Cryptography.ICryptoTransform cTransform = rDel.CreateDecryptor();
		byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
		// Throws if the padding check fails, such as with a different key.
		return System.Text.Encoding.UTF8.GetString(resultArray);
	}
}
