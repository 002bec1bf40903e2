/*
 * Checks the AES round trips, the currency icon for the device country, and the friend picture URL
 * cache. The fields capture csvLoader and Global values at construction, and Dispose restores them
 * after each test changes them, then deletes any table files that were written.
 */
using System;
using System.Linq;
using Xunit;

/// <summary>
/// UtillAes, CountryUtil / FIcon, CFriendPictureURL.
/// </summary>
public class UtilTests : IDisposable
{
	readonly D_string_common m_OldCommon = csvLoader.m_string_common;
	readonly int m_OldUKey = Global.m_MyUserIndex.m_UKey;
	readonly eLoginServerType m_OldType = Global.m_LoginServerType;
	readonly bool m_OldOnline = Global.__IsOnlineMode;
	readonly int m_OldRecommend = Global.m_MyInfo.m_Recommand_Friend_Info.m_key;

	public void Dispose()
	{
		csvLoader.m_string_common = m_OldCommon;
		Global.m_MyUserIndex.m_UKey = m_OldUKey;
		Global.m_LoginServerType = m_OldType;
		Global.__IsOnlineMode = m_OldOnline;
		Global.m_MyInfo.m_Recommand_Friend_Info.m_key = m_OldRecommend;
		TestFiles.DeleteAll();
	}

	[Fact]
	public void Aes_EncryptThenDecrypt_GivesTheInputBack()
	{
		// The inputs cover ASCII, multi-byte UTF-8 text, and a long string built from 300 repeats.
		string[] inputs = { "hello", "한글 テキスト ü €", string.Concat(Enumerable.Repeat("long text 긴 글 ", 300)) };
		foreach (string s in inputs)
		{
			// Both the keyed 128 pair and the keyless 32 pair must change the text and decrypt it
			// back exactly.
			string c128 = UtillAes.AESEncrypt128(s, "some key");
			string c32 = UtillAes.Encrypt32(s);
			Assert.NotEqual(s, c128);
			Assert.NotEqual(s, c32);
			Assert.Equal(s, UtillAes.AESDecrypt128(c128, "some key"));
			Assert.Equal(s, UtillAes.Decrypt32(c32));
		}
	}

	[Fact]
	public void CashIcon_FollowsTheDeviceCountry_UsIsDollar()
	{
		// The stand-in PhonePlugin reports "US"; the other countries can't be reached from a test.
		csvLoader.m_string_common = new D_string_common(TestFiles.Write("test_string_currency",
			"70000178#$", "70000786#€", "70000787#£", "70000717#₩", "70000788#¥", "70000789#元"));
		Assert.Equal(CountryUtil.Currency.DOLLAR, CountryUtil.GetCurrency());
		Assert.Equal("$", FIcon._Cash());
	}

	[Fact]
	public void PictureUrl_OwnByFlag_UnknownShown_FriendNeedsBothFlags_ResetKeepsRecommended()
	{
		// Online mode on the Live server with own key 10 makes URLs available and identifies key
		// 10 as the player.
		Global.__IsOnlineMode = true;
		Global.m_LoginServerType = eLoginServerType.Live;
		Global.m_MyUserIndex.m_UKey = 10;
		CFriendPictureURL urls = new CFriendPictureURL();

		// For the player's own key, only the first flag matters: (0, 1) gives an empty URL and (1,
		// 0) gives one.
		urls.Add(10, 0, 1);
		Assert.Equal("", urls.GetPictureURL(10));
		urls.Add(10, 1, 0);
		Assert.Equal("http://images.example/user_images/10.jpg", urls.GetPictureURL(10));

		// Key 20 was never added but still gets a URL. Keys 30 and 40 each have a single flag set
		// and give empty strings until 30 gets both.
		Assert.Equal("http://images.example/user_images/20.jpg", urls.GetPictureURL(20));
		urls.Add(30, 1, 0);
		urls.Add(40, 0, 1);
		Assert.Equal("", urls.GetPictureURL(30));
		Assert.Equal("", urls.GetPictureURL(40));
		urls.Add(30, 1, 1);
		Assert.Equal("http://images.example/user_images/30.jpg", urls.GetPictureURL(30));

		// Reset keeps only the recommended friend's entry, with its show flag back at 0.
		Global.m_MyInfo.m_Recommand_Friend_Info.m_key = 30;
		urls.Reset();
		Assert.Equal("", urls.GetPictureURL(30));
		// Reset dropped key 40, so it is treated as never added again and gets its URL.
		Assert.Equal("http://images.example/user_images/40.jpg", urls.GetPictureURL(40));

		// Offline mode gives an empty URL even for a key that had one before.
		Global.__IsOnlineMode = false;
		Assert.Equal("", urls.GetPictureURL(20));
	}
}
