// Stand-ins for NGUI's touch controls. A click (UICamera.Click, fed by the loop) reaches the object as
// NGUI's OnPress / OnClick messages: a UIButtonMessage sends its function to its target, a UICheckbox
// toggles, a UIInput takes the focus. A disabled UIButton takes no clicks.
using System;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;
	public bool includeChildren;

	void OnClick()
	{
		if (!enabled || string.IsNullOrEmpty(functionName)) return;
		GameObject t = target != null ? target : gameObject;
		if (includeChildren) t.BroadcastMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
		else t.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

public class UICheckbox : MonoBehaviour
{
	public bool isChecked;
	/// <summary>Checkboxes under the same root act as radio buttons.</summary>
	public Transform radioButtonRoot;

	void OnClick()
	{
		if (!enabled) return;
		if (radioButtonRoot == null) { isChecked = !isChecked; return; }
		foreach (UICheckbox cb in radioButtonRoot.GetComponentsInChildren<UICheckbox>(true)) cb.isChecked = false;
		isChecked = true;
	}
}

public class UIInput : MonoBehaviour
{
	string m_Text = "";
	public int maxChars;
	public GameObject eventReceiver;
	public string functionName = "OnSubmit";
	public Action<string> onChange;
	public Action<string> onSubmit;
	public Action onSelection;
	bool m_Selected;

	/// <summary>Setting the text writes it to the input's label and calls onChange when it changed.</summary>
	public string text
	{
		get { return m_Text; }
		set
		{
			value = value ?? "";
			if (m_Text == value) return;
			m_Text = value;
			UILabel label = GetComponent<UILabel>();
			if (label != null) label.text = value;
			if (onChange != null) onChange(value);
		}
	}

	public bool selected
	{
		get { return m_Selected; }
		set
		{
			if (m_Selected == value) return;
			m_Selected = value;
			if (value)
			{
				UICamera.selectedObject = gameObject;
				if (onSelection != null) onSelection();
			}
		}
	}

	void OnClick() { selected = true; }

	/// <summary>Typed text replaces the input's text, cut at maxChars.</summary>
	internal void Type(string value)
	{
		selected = true;
		text = maxChars > 0 && value.Length > maxChars ? value.Substring(0, maxChars) : value;
	}

	/// <summary>Enter: onSubmit, then the message to the event receiver.</summary>
	internal void Submit()
	{
		if (onSubmit != null) onSubmit(text);
		if (eventReceiver != null) eventReceiver.SendMessage(functionName, text, SendMessageOptions.DontRequireReceiver);
	}
}

public class UICamera : MonoBehaviour
{
	static GameObject s_Selected;
	/// <summary>The object under the touch; null when the touch is on no widget.</summary>
	public static GameObject hoveredObject;

	public static GameObject selectedObject
	{
		get { return s_Selected; }
		set
		{
			if (s_Selected == value) return;
			if (s_Selected != null)
			{
				UIInput old = s_Selected.GetComponent<UIInput>();
				if (old != null) old.selected = false;
			}
			s_Selected = value;
		}
	}

	/// <summary>A touch on the object: press, release, click; a disabled button is skipped.</summary>
	internal static void Click(GameObject go)
	{
		hoveredObject = go;
		UIButton b = go.GetComponent<UIButton>();
		if (b != null && !b.isEnabled) return;
		selectedObject = go;
		go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
	}
}
