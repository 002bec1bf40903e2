using System.Collections.Generic;

/// <summary>
/// Back history of the social window. C_ui_social pushes the tab it leaves when one tab opens
/// another; the top-left button pops the last entry and reopens it. Opening the window or pressing a
/// bottom button starts a new history.
/// </summary>
public static class TapNavigateMgr
{
	public static List<TapNavigate>	m_TapNavigate_List = new List<TapNavigate>();

	public static void Push(eTaps _Type, int _Key)
	{
		m_TapNavigate_List.Add(new TapNavigate(_Type, _Key));
	}

	/// <summary>
	/// The last entry, or null when there is no history.
	/// </summary>
	public static TapNavigate Get()
	{
		if (m_TapNavigate_List.Count == 0)
			return null;

		return m_TapNavigate_List[m_TapNavigate_List.Count - 1];
	}

	/// <summary>
	/// Drops the last entry.
	/// </summary>
	public static void Release()
	{
		if (m_TapNavigate_List.Count == 0)
			return;

		m_TapNavigate_List.RemoveAt(m_TapNavigate_List.Count - 1);
	}

	public static void Clear()
	{
		m_TapNavigate_List.Clear();
	}
}
