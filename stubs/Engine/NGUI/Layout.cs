// Stand-ins for NGUI's layout parts: UIRoot, UIPanel, UIDraggablePanel (scroll position) and UIGrid (a
// list of rows laid out in cells), and NGUITools.
using System.Collections.Generic;
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public int maximumHeight = 1536;
}

public class UIPanel : MonoBehaviour
{
	public void Refresh() { }
}

public class UIDraggablePanel : MonoBehaviour
{
	public Vector2 dragAmount;

	public void RestrictWithinBounds(bool instant) { dragAmount = new Vector2(Mathf.Clamp01(dragAmount.x), Mathf.Clamp01(dragAmount.y)); }
	public void SetDragAmount(float x, float y, bool updateScrollbars) { dragAmount = new Vector2(x, y); }
}

public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public int maxPerLine;
	readonly List<Transform> m_Items = new List<Transform>();

	/// <summary>Puts a row under the grid, at the end of the list.</summary>
	public void AddItem(Transform item)
	{
		item.parent = transform;
		item.localPosition = Vector3.zero;
		item.localScale = Vector3.one;
		m_Items.Add(item);
	}

	/// <summary>Destroys the rows that AddItem put under the grid.</summary>
	public void ClearItems()
	{
		foreach (Transform t in m_Items)
			if (t != null) Destroy(t.gameObject);
		m_Items.Clear();
	}

	/// <summary>Lays the grid's active children out in cells, in order.</summary>
	public void Reposition()
	{
		int i = 0;
		foreach (Transform t in transform)
		{
			if (!t.gameObject.activeSelf) continue;
			int col = maxPerLine > 0 ? i % maxPerLine : i, row = maxPerLine > 0 ? i / maxPerLine : 0;
			t.localPosition = new Vector3(col * cellWidth, -row * cellHeight, 0f);
			i++;
		}
	}
}

public static class NGUITools
{
	public static float soundVolume = 1f;

	/// <summary>The colour prefix that NGUI's labels read: [rrggbb].</summary>
	public static string LabelColor(Color c)
	{
		return "[" + Hex(c.r) + Hex(c.g) + Hex(c.b) + "]";
	}

	static string Hex(float v) { return Mathf.RoundToInt(Mathf.Clamp01(v) * 255f).ToString("x2"); }
}
