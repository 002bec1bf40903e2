using UnityEngine;

/// <summary>
/// Base of every UI panel. UiMain creates a panel from its prefab, adds the C_ + prefab component and
/// calls Initialize with the panel's eUI slot. A panel is hidden by moving it to the non-rendering layer,
/// so it stays active while hidden.
/// </summary>
public class UiBase : MonoBehaviour
{
	public eUI			m_Identity;
	public GameObject	m_pGO;
	public GameMain		m_GameMain;

	public bool IsShowing { get; set; }

	/// <summary>
	/// Stores the slot and the root, finds GameMain (absent in the login scene), routes every button of
	/// the panel to this component, and starts hidden.
	/// </summary>
	public virtual void Initialize(eUI _ui)
	{
		m_Identity	= _ui;
		m_pGO		= gameObject;

		GameObject goMain = GameObject.Find("GameMain");
		if (goMain != null)
			m_GameMain = goMain.GetComponent<GameMain>();

		ObjLoader.SetInvoke(m_pGO.transform, transform);
		Just_Show(false);
	}

	public virtual void Show()
	{
		Just_Show(true);
	}

	public virtual void Hide()
	{
		Just_Show(false);
	}

	public virtual void Just_Show(bool _IsShow)
	{
		IsShowing = _IsShow;

		if (_IsShow)
			ObjLoader.SetLayer_UI(m_pGO);
		else
			ObjLoader.SetLayer_Not_Render(m_pGO);
	}

	public virtual void Refresh()
	{
	}

	/// <summary>
	/// Called by UiMain.Update every frame while the panel shows.
	/// </summary>
	public virtual void Process(float _deltaTime)
	{
	}

	public virtual void Release()
	{
		IsShowing = false;
	}

	public void Initialize_text(GameObject pParent, string strChild, int _stringNum)
	{
		Util.Initialize_text(pParent, strChild, _stringNum);
	}
}
