using System.Collections.Generic;
using System.IO;
using Xunit;

// Engine state (scene, csvLoader, Global, NetMgr) is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tables that a test writes into the test output's Resources/Attribute (not the source Resources/).
/// Resources.Load caches by path, so each test uses its own file names.
/// </summary>
static class TestFiles
{
	static readonly List<string> s_Written = new List<string>();

	public static string Write(string name, params string[] rows)
	{
		string dir = Path.Combine(UnityEngine.Resources.Root, "Attribute");
		Directory.CreateDirectory(dir);
		string path = Path.Combine(dir, name + ".csv");
		File.WriteAllLines(path, rows);
		s_Written.Add(path);
		return name;
	}

	public static void DeleteAll()
	{
		foreach (string path in s_Written) File.Delete(path);
		s_Written.Clear();
	}
}
