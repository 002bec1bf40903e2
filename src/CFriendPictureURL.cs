/*
 * Tracks, per user key, whether that user's photo may be shown, and builds the photo URL only when
 * it is allowed. Add records the flags from incoming data, but keeps the local user's own flag in
 * MyIsKeyView instead of the map. GetPictureURL reads those flags and returns an empty string when
 * offline or when a flag forbids the photo. Reset clears the map but carries over the IsKeyView of
 * the entry keyed by the recommended friend's key.
 */
using UnityEngine;
using System.Collections.Generic;

public class CFriendPictureURL
{
	/// <summary>
	/// Per-friend flags; a photo URL is produced only when _Show_Picture_Flag is nonzero and
	/// IsKeyView is 1.
	/// </summary>
	public class _CFriendPictureURLData
	{
		public byte IsKeyView;
		public byte _Show_Picture_Flag;
	}

	public Dictionary<int, _CFriendPictureURLData> m_FriendPictureMap = new Dictionary<int, _CFriendPictureURLData>();
	
	public string MyPictureURL;
	public byte MyIsKeyView;

	bool m_IsLog = false;

	public void Reset()
	{
		// The recommended friend's entry is rebuilt with only IsKeyView, so its _Show_Picture_Flag
		// comes back as 0 and GetPictureURL returns empty for that key until Add runs again.
		bool bIsMyKeyView = false;
		byte bKeyView = 0;
		if(m_FriendPictureMap.ContainsKey(Global.m_MyInfo.m_Recommand_Friend_Info.m_key))
		{
			bIsMyKeyView = true;
			bKeyView = m_FriendPictureMap[Global.m_MyInfo.m_Recommand_Friend_Info.m_key].IsKeyView;			
		}

		m_FriendPictureMap.Clear();


		if(bIsMyKeyView == true)
		{
			_CFriendPictureURLData NewData = new _CFriendPictureURLData();
			NewData.IsKeyView = bKeyView;
			m_FriendPictureMap.Add(Global.m_MyInfo.m_Recommand_Friend_Info.m_key, NewData);
		}
	}
	
    public void Add(int Key, byte Flag, byte _Show_Picture_Flag)
	{
		if(m_IsLog == true)
		{
			Util.Log("CFriendPictureURL Add Key : " + Key + " / Flag : " + Flag);
		}
		// Negative keys are ignored and nothing is stored.
		if(Key < 0)
			return;
		
		_CFriendPictureURLData NewData = new _CFriendPictureURLData();
		NewData.IsKeyView = 0;
		NewData._Show_Picture_Flag = _Show_Picture_Flag;

		//< : 자신이면 따로....
		if(Key == Global.m_MyUserIndex.m_UKey)
		{
			// For the local user only MyIsKeyView changes; NewData is discarded and MyPictureURL
			// is reset to empty.
			MyIsKeyView = 0;
			MyPictureURL = string.Empty;
		
			if(Flag == 1)
				MyIsKeyView = 1;
		}
		else
		{
			// Dictionary.Add throws on a duplicate key, so the old entry is removed first and the
			// newer flags replace it.
			if (m_FriendPictureMap.ContainsKey(Key))
				m_FriendPictureMap.Remove(Key);

			NewData.IsKeyView = 0;
	
			if(Flag == 1)
				NewData.IsKeyView = 1;
			
			m_FriendPictureMap.Add(Key, NewData);
		}
	}
	
	public string GetPictureURL(int Key)
	{
		if(Global.__IsOnlineMode == false)
			return string.Empty;

		//< : 자신이면 따로 관리
		if(Key == Global.m_MyUserIndex.m_UKey)
		{
			if(MyIsKeyView == 1)
				return Global.Get_PhotoUrl(Key);
			else
				return string.Empty;
		}
		else
		{
			// A key never added gets a URL by default; a known key with flags (Flag 1,
			// _Show_Picture_Flag 0) gets an empty string.
			if(m_FriendPictureMap.ContainsKey(Key) == false)
				return Global.Get_PhotoUrl(Key);
			
			if(m_FriendPictureMap[Key]._Show_Picture_Flag == 0)
				return string.Empty;
			
			if(m_FriendPictureMap[Key].IsKeyView == 1)
				return Global.Get_PhotoUrl(Key);
		}
		
		return string.Empty;
	}
	
	public void Clear()
	{
		m_FriendPictureMap.Clear();
	}
	
}
