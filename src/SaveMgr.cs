/*
 * Reads and writes the player's local settings as "key=value" lines. Initialize builds the file
 * path once, and Load and Save each call it first, so either can run first. Load parses every line
 * into a map, then sets each option and Global counter from its key, keeping the value already
 * held when the key is missing or bad. Save writes the same keys in the same form.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

/// <summary>
/// Keeps the player's local settings in a plain "key=value" file in the game's own folder for its
/// files on this platform (Util.SetFilePath): the options, the last connected account and the
/// client-side counters that Global holds.
/// </summary>
public static class SaveMgr
{
	/// <summary>
	/// Null until Initialize runs, then fixed.
	/// </summary>
	static string m_FilePath = null;

	public static void Initialize()
	{
		// Later calls keep the first path.
		if (null != m_FilePath)
			return;

		string dir = string.Empty, path = string.Empty;
		Util.SetFilePath(ref dir, ref path);
		m_FilePath = path + "SavedFile.txt";
	}

	/// <summary>
	/// Without a saved file the options keep their defaults. Unknown keys and bad values are skipped.
	/// </summary>
	public static void Load()
	{
		Initialize();

		if (!File.Exists(m_FilePath))
		{
			Util.Log("SaveMgr.Load : no saved file, defaults kept. " + m_FilePath);
			return;
		}

		Dictionary<string, string> map = new Dictionary<string, string>();
		foreach (string line in File.ReadAllLines(m_FilePath))
		{
			int eq = line.IndexOf('=');
			// Lines with no '=' or with '=' first (an empty key) are skipped; a key that appears
			// twice keeps its later value.
			if (eq <= 0)
				continue;
			// Only the first '=' splits the line, so a value may itself contain '='.
			map[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
		}

		OptionInfo op = Global.m_Option;
		op.BgmOn			= GetBool(map, "BgmOn", op.BgmOn);
		op.EffectSoundOn	= GetBool(map, "EffectSoundOn", op.EffectSoundOn);
		op.VibOn			= GetBool(map, "VibOn", op.VibOn);
		// Keys follow the array's length (Push0, Push1, ...); a missing one leaves that entry as
		// it is.
		for (int i = 0; i < op._Push.Length; i++)
			op._Push[i] = GetBool(map, "Push" + i, op._Push[i]);

		Global.m_Last_Connected_Account = (eLCA)GetInt(map, "LastConnectedAccount", (int)Global.m_Last_Connected_Account);
		// A stored number outside 0 to 255 wraps in the byte cast, e.g. 300 becomes 44.
		Global.m_CountOfCashTable		= (byte)GetInt(map, "CountOfCashTable", Global.m_CountOfCashTable);
		Global.m_Last_Get_Chef			= (byte)GetInt(map, "LastGetChef", Global.m_Last_Get_Chef);
		Global.m_OpenEventDay			= GetInt(map, "OpenEventDay", Global.m_OpenEventDay);
		Global.m_OpenEventState			= GetInt(map, "OpenEventState", Global.m_OpenEventState);

		Util.Log("SaveMgr.Load : " + m_FilePath);
	}

	public static void Save()
	{
		Initialize();

		StringBuilder sb = new StringBuilder();
		OptionInfo op = Global.m_Option;
		sb.AppendLine("BgmOn=" + op.BgmOn);
		sb.AppendLine("EffectSoundOn=" + op.EffectSoundOn);
		sb.AppendLine("VibOn=" + op.VibOn);
		for (int i = 0; i < op._Push.Length; i++)
			sb.AppendLine("Push" + i + "=" + op._Push[i]);

		sb.AppendLine("LastConnectedAccount=" + (int)Global.m_Last_Connected_Account);
		sb.AppendLine("CountOfCashTable=" + Global.m_CountOfCashTable);
		sb.AppendLine("LastGetChef=" + Global.m_Last_Get_Chef);
		sb.AppendLine("OpenEventDay=" + Global.m_OpenEventDay);
		sb.AppendLine("OpenEventState=" + Global.m_OpenEventState);

		// Creates the folder if it is absent, so the first save on a device does not fail on a
		// missing directory.
		Directory.CreateDirectory(Path.GetDirectoryName(m_FilePath));
		File.WriteAllText(m_FilePath, sb.ToString());

		Util.Log("SaveMgr.Save : " + m_FilePath);
	}

	static bool GetBool(Dictionary<string, string> _map, string _key, bool _default)
	{
		string v;
		bool ret;
		// bool.TryParse accepts the True/False text that Save writes.
		if (_map.TryGetValue(_key, out v) && bool.TryParse(v, out ret))
			return ret;
		return _default;
	}

	static int GetInt(Dictionary<string, string> _map, string _key, int _default)
	{
		string v;
		int ret;
		if (_map.TryGetValue(_key, out v) && int.TryParse(v, out ret))
			return ret;
		return _default;
	}
}
