using System.Collections.Generic;

/// <summary>
/// Star grade popups: the shop gains a star at each level of m_StarLevel, and the level-up popup is
/// followed by one popup announcing it, once per grade. The server's byStarPopUp_Flag counts the
/// grades already announced (the first ones in order); Set marks them.
/// </summary>
public static class StarPopupMgr
{
	// Level that brings star grade i + 1.
	static readonly int[] m_StarLevel = { 5, 10, 15, 20, 25, 30, 35, 40, 45, 50 };

	// string_common text of the popup; {0} is the new star count.
	const int m_TextID = 70000813;

	static HashSet<int> m_Shown = new HashSet<int>();

	public static void Set(int _Index, bool _IsShown)
	{
		if(_IsShown)
			m_Shown.Add(_Index);
		else
			m_Shown.Remove(_Index);
	}

	public static bool IsShown(int _Index)
	{
		return m_Shown.Contains(_Index) || _Index < Global.m_MyInfo.byStarPopUp_Flag;
	}

	/// <summary>
	/// Called when the level-up popup closes; queues the popup of the grade this level brings, if it
	/// was not announced yet.
	/// </summary>
	public static void Open(int _Level)
	{
		for(int i = 0; i < m_StarLevel.Length; i++)
		{
			if(m_StarLevel[i] != _Level)
				continue;

			if(IsShown(i))
				return;

			Set(i, true);
			if(Global.m_MyInfo.byStarPopUp_Flag < i + 1)
				Global.m_MyInfo.byStarPopUp_Flag = (byte)(i + 1);

			if(Util.IsLoging)
				Util.Log("StarPopupMgr.Open Level : " + _Level + " / Star : " + (i + 1));

			MsgBox.Popup(string.Format(csvLoader.m_string_common.GetName(m_TextID), i + 1));
			return;
		}
	}
}
