using UnityEngine;

/// <summary>
/// Loads prefabs and resources, and shows or hides UI by layer: a shown object sits on the UI layer (8)
/// or the popup layer (17), which the UI camera renders (cullingMask 131328); a hidden one moves to the
/// non-rendering layer (9) and stays active.
/// </summary>
public static class ObjLoader
{
	public const int LAYER_UI			= 8;
	public const int LAYER_NOT_RENDER	= 9;
	public const int LAYER_UI_POPUP		= 17;

	public static void Initialize()
	{
		Resources.UnloadUnusedAssets();
	}

	public static void Release()
	{
		Resources.UnloadUnusedAssets();
	}

	public static Object LoadResource(string _path)
	{
		return Resources.Load(_path);
	}

	public static GameObject Create(string _path, string _name)
	{
		GameObject prefab = LoadResource(_path + _name) as GameObject;
		if (prefab == null)
		{
			Util.LogError("ObjLoader.Create: no prefab [" + _path + _name + "]");
			return null;
		}

		// The instance keeps the prefab's own name, so GameObject.Find can look it up by that name.
		GameObject go = (GameObject)Object.Instantiate(prefab);
		go.name = _name;
		return go;
	}

	public static GameObject Create(string _path, string _name, Transform _parent)
	{
		return Create(_path, _name, _parent, false);
	}

	/// <summary>
	/// Puts the instance under the parent. With _IsKeepLocalPos the prefab's own offset is kept;
	/// otherwise it sits at the parent's origin.
	/// </summary>
	public static GameObject Create(string _path, string _name, Transform _parent, bool _IsKeepLocalPos)
	{
		GameObject go = Create(_path, _name);
		if (go == null)
			return null;

		Vector3 localPos = go.transform.localPosition;
		go.transform.parent = _parent;
		go.transform.localPosition = _IsKeepLocalPos ? localPos : Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
		return go;
	}

	public static GameObject Create(string _path, string _name, Vector3 _pos)
	{
		GameObject go = Create(_path, _name);
		if (go != null)
			go.transform.position = _pos;
		return go;
	}

	public static void Destroy(GameObject _go)
	{
		if (_go != null)
			Object.Destroy(_go);
	}

	public static void SetLayer(GameObject _go, int _layer)
	{
		if (_go == null)
			return;

		_go.layer = _layer;
		foreach (Transform child in _go.transform)
			SetLayer(child.gameObject, _layer);
	}

	public static void SetLayer_UI(GameObject _go)			{ SetLayer(_go, LAYER_UI); }
	public static void SetLayer_Not_Render(GameObject _go)	{ SetLayer(_go, LAYER_NOT_RENDER); }
	public static void SetLayer_UI_PopUp(GameObject _go)	{ SetLayer(_go, LAYER_UI_POPUP); }

	public static void Show_UI(GameObject _go, bool _IsShow)
	{
		if (_IsShow)
			SetLayer_UI(_go);
		else
			SetLayer_Not_Render(_go);
	}

	/// <summary>
	/// Turns the touch of every button under the root on or off; the buttons stay on screen.
	/// </summary>
	public static void SetEnable(Transform _root, bool _Is)
	{
		if (_root == null)
			return;

		foreach (UIButton bt in _root.GetComponentsInChildren<UIButton>(true))
			bt.isEnabled = _Is;
		foreach (UIButtonMessage msg in _root.GetComponentsInChildren<UIButtonMessage>(true))
			msg.enabled = _Is;
	}

	public static void SetEnable(Transform _root, string _childName, bool _Is)
	{
		SetEnable(Util.FindChild(_root, _childName), _Is);
	}

	/// <summary>
	/// Routes every button under the root, inactive ones too, to the target: a click calls the method
	/// named _functionName, or the method named after the button.
	/// </summary>
	public static void SetInvoke(Transform _root, Transform _target, string _functionName = null)
	{
		foreach (UIButtonMessage msg in _root.GetComponentsInChildren<UIButtonMessage>(true))
		{
			msg.target = _target.gameObject;
			msg.functionName = _functionName ?? msg.name;
		}
	}
}
