using UnityEngine;

/// <summary>
/// Base of a tab of the social window. C_ui_social sets mSocial (the window) and mParent (the
/// window's root, under which a tab puts its own prefab) and then calls Initialize once; it opens and
/// closes the tabs, and sends the top-left button to the open one.
/// </summary>
public class Tap_
{
	public C_ui_social	mSocial;
	public GameObject	mParent;
	public eTaps		m_Type = eTaps.Invalid;

	public virtual void Initialize()
	{
		Util.Log("Tap Initialize : " + m_Type);
	}

	public virtual void Open()
	{
	}

	/// <summary>
	/// Tabs that need no key open as with Open().
	/// </summary>
	public virtual void Open(int Key)
	{
		Open();
	}

	public virtual void Close()
	{
	}

	/// <summary>
	/// Back: reopens the tab of the last history entry and drops the entry; with no history the
	/// back icon goes away.
	/// </summary>
	public virtual void TopLeftButtonEvent()
	{
		TapNavigate navi = TapNavigateMgr.Get();
		if (navi == null)
		{
			mSocial.NotShowPrevIcon();
			return;
		}

		TapNavigateMgr.Release();
		mSocial.OpenTap(navi.m_Type, navi.m_Key);
	}

	public void Initialize_text(GameObject pParent, string strChild, int _stringNum)
	{
		Util.Initialize_text(pParent, strChild, _stringNum);
	}
}
