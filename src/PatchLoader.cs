using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Downloads the patch over HTTP. CheckPatch reads the patch list (one file name a line, relative to
/// the list's address; blank lines and lines starting with '#' are skipped), StartPatch fetches each
/// listed file in turn and reports it. The fetched files are kept in memory by name.
/// </summary>
public class PatchLoader : MonoBehaviour
{
	public delegate void OnCheckPatch(bool bRet);
	public delegate void OnPatchStart(string strFile);
	public delegate void OnPatching(float fRate);
	public delegate void OnPatchEnd(bool bRet);

	static PatchLoader m_Ins = null;

	/// <summary>
	/// The scene's loader, made on first use when the scene has none.
	/// </summary>
	public static PatchLoader ins
	{
		get
		{
			if (null == m_Ins)
			{
				GameObject go = new GameObject("PatchLoader");
				m_Ins = go.AddComponent<PatchLoader>();
			}
			return m_Ins;
		}
	}

	string m_BaseUrl = string.Empty;
	List<string> m_FileList = new List<string>();
	Dictionary<string, byte[]> m_Files = new Dictionary<string, byte[]>();

	void Awake()
	{
		m_Ins = this;
	}

	public void CheckPatch(string _Url, string _ListFile, OnCheckPatch _OnCheck)
	{
		m_BaseUrl = _Url;
		StartCoroutine(Co_CheckPatch(_Url + _ListFile, _OnCheck));
	}

	public void StartPatch(OnPatchStart _OnStart, OnPatching _OnPatching, OnPatchEnd _OnEnd)
	{
		StartCoroutine(Co_Patch(_OnStart, _OnPatching, _OnEnd));
	}

	IEnumerator Co_CheckPatch(string _Url, OnCheckPatch _OnCheck)
	{
		Util.Log("PatchLoader.CheckPatch : " + _Url);
		WWW www = new WWW(_Url);
		yield return www;

		if (!string.IsNullOrEmpty(www.error))
		{
			Util.Log("PatchLoader.CheckPatch failed : " + www.error);
			_OnCheck(false);
			yield break;
		}

		m_FileList.Clear();
		foreach (string raw in www.text.Split('\n'))
		{
			string line = raw.Trim();
			if (line.Length == 0 || line.StartsWith("#"))
				continue;
			m_FileList.Add(line);
		}

		Util.Log("PatchLoader.CheckPatch : " + m_FileList.Count + " files");
		_OnCheck(true);
	}

	IEnumerator Co_Patch(OnPatchStart _OnStart, OnPatching _OnPatching, OnPatchEnd _OnEnd)
	{
		foreach (string file in m_FileList)
		{
			_OnStart(file);

			WWW www = new WWW(m_BaseUrl + file);
			while (!www.isDone)
			{
				_OnPatching(www.progress);
				yield return null;
			}

			if (!string.IsNullOrEmpty(www.error))
			{
				Util.Log("PatchLoader.StartPatch failed : " + file + " " + www.error);
				_OnEnd(false);
				yield break;
			}

			m_Files[file] = www.bytes;
			_OnPatching(1f);
		}

		Global.m_AlreadyReceived_Patch = true;
		_OnEnd(true);
	}
}
