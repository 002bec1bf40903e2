// Stand-in for the Vectrosity line-drawing library: a VectorLine keeps its points, width and colour as data,
// and its vectorObject (a GameObject named after the line) holds what was last drawn. There is no renderer.
using UnityEngine;

namespace Vectrosity
{
	public class VectorLine
	{
		readonly float m_Width;
		Vector3[] m_Points;
		Color m_Color = Color.white;
		readonly GameObject m_Object;

		public VectorLine(string name, Vector3[] points, Material material, float width)
		{
			m_Points = (Vector3[])points.Clone();
			m_Width = width;
			m_Object = new GameObject(name);
			m_Object.AddComponent<DrawnLine>();
		}

		/// <summary>The object that shows the line; it holds the points of the last Draw3D.</summary>
		public GameObject vectorObject { get { return m_Object; } }

		public void Resize(Vector3[] points) { m_Points = (Vector3[])points.Clone(); }

		public void SetColor(Color color) { m_Color = color; }

		public void Draw3D()
		{
			DrawnLine drawn = m_Object.GetComponent<DrawnLine>();
			if (drawn == null) return;
			drawn.points = (Vector3[])m_Points.Clone();
			drawn.color = m_Color;
			drawn.width = m_Width;
		}

		public static void Destroy(ref VectorLine line)
		{
			if (line == null) return;
			Object.Destroy(line.m_Object);
			line = null;
		}
	}

	/// <summary>What a line's vectorObject shows: the points, colour and width of its last Draw3D.</summary>
	internal sealed class DrawnLine : Component
	{
		internal Vector3[] points = new Vector3[0];
		internal Color color = Color.white;
		internal float width;
	}
}
