// Stand-in for UnityEngine.GameObject: a named object in the scene with a Transform, a layer, an active
// flag and components. Find searches the active scene objects; components resolve by type or by name.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		static readonly List<GameObject> s_Scene = new List<GameObject>();
		/// <summary>True while Resources.Load builds a prefab: such objects are assets, outside the scene.</summary>
		internal static bool s_BuildingAsset;

		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_IsAsset;
		bool m_Active = true;
		Transform m_Transform;

		public int layer;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			m_IsAsset = s_BuildingAsset;
			m_Transform = new Transform();
			Attach(m_Transform);
			if (!m_IsAsset) s_Scene.Add(this);
		}

		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (Type t in components) AddComponent(t);
		}

		public Transform transform { get { return m_Transform; } }
		public GameObject gameObject { get { return this; } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public bool activeSelf { get { return m_Active; } }
		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = m_Transform; t != null; t = t.parent)
					if (!t.gameObject.m_Active) return false;
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (m_Active == value) return;
			bool wasActive = activeInHierarchy;
			m_Active = value;
			bool isActive = activeInHierarchy;
			if (wasActive == isActive || m_IsAsset) return;
			foreach (Transform t in m_Transform.SelfAndDescendants())
			{
				if (!t.gameObject.m_Active && t != m_Transform) continue;
				foreach (Component c in t.gameObject.m_Components.ToArray())
					if (c is MonoBehaviour mb)
					{
						if (isActive) mb.Activated(); else mb.Deactivated();
					}
			}
		}

		internal void Attach(Component c)
		{
			c.m_GameObject = this;
			m_Components.Add(c);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(string className)
		{
			Type t = FindType(className);
			if (t == null)
			{
				Debug.LogError("AddComponent: the class named '" + className + "' does not exist.");
				return null;
			}
			return AddComponent(t);
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (!m_IsAsset && c is MonoBehaviour mb && activeInHierarchy) mb.Activated();
			return c;
		}

		static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();

		internal static Type FindType(string className)
		{
			lock (s_Types)
			{
				if (s_Types.TryGetValue(className, out Type found)) return found;
				foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				{
					Type t = a.GetType(className, false);
					if (t == null)
						try
						{
							foreach (Type x in a.GetTypes())
								if (x.Name == className && typeof(Component).IsAssignableFrom(x)) { t = x; break; }
						}
						catch (ReflectionTypeLoadException) { }
					if (t != null && typeof(Component).IsAssignableFrom(t)) { s_Types[className] = t; return t; }
				}
				return null;
			}
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in m_Components)
				if (c is T t) return t;
			return null;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in m_Components)
				for (Type t = c.GetType(); t != null; t = t.BaseType)
					if (t.Name == type) return c;
			return null;
		}

		public T[] GetComponents<T>() where T : class
		{
			List<T> list = new List<T>();
			foreach (Component c in m_Components)
				if (c is T t) list.Add(t);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>() where T : class
		{
			foreach (Transform t in m_Transform.SelfAndDescendants())
			{
				if (!t.gameObject.activeInHierarchy) continue;
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class
		{
			List<T> list = new List<T>();
			foreach (Transform t in m_Transform.SelfAndDescendants())
				if (includeInactive || t.gameObject.activeInHierarchy)
					list.AddRange(t.gameObject.GetComponents<T>());
			return list.ToArray();
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!activeInHierarchy) return;
			bool received = false;
			foreach (Component c in m_Components.ToArray())
				if (c is MonoBehaviour mb && mb.CallMethod(methodName, value)) received = true;
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			// The options argument is ignored here: each object is sent DontRequireReceiver, so no
			// error is logged when nothing in the hierarchy has the method, whereas Unity with
			// RequireReceiver logs one.
			foreach (Transform t in m_Transform.SelfAndDescendants())
				if (t.gameObject.activeInHierarchy)
					t.gameObject.SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
		}

		/// <summary>The active scene object with this name, or with this path of names ("a/b").</summary>
		public static GameObject Find(string name)
		{
			if (name == null) return null;
			bool rooted = name.StartsWith("/");
			string[] parts = name.TrimStart('/').Split('/');
			foreach (GameObject go in s_Scene.ToArray())
			{
				if (go.m_Destroyed || go.name != parts[0] || !go.activeInHierarchy) continue;
				if (rooted && go.transform.parent != null) continue;
				Transform t = go.transform;
				for (int i = 1; i < parts.Length && t != null; i++) t = t.Find(parts[i]);
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, as does any tag that no live active
		/// object carries; Unity instead throws for a tag missing from its tag list.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in s_Scene)
				if (!go.m_Destroyed && go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}

		/// <summary>Every live object in the scene, in creation order.</summary>
		internal static List<GameObject> SceneObjects()
		{
			s_Scene.RemoveAll(g => g.m_Destroyed);
			return new List<GameObject>(s_Scene);
		}

		internal override void DestroyNow()
		{
			if (m_Destroyed) return;
			foreach (Transform child in m_Transform.Children().ToArray()) child.gameObject.DestroyNow();
			foreach (Component c in m_Components.ToArray())
				if (c is MonoBehaviour mb) mb.Destroyed();
			foreach (Component c in m_Components) c.m_Destroyed = true;
			if (m_Transform.parent != null) m_Transform.parent.RemoveChild(m_Transform);
			base.DestroyNow();
			s_Scene.Remove(this);
		}

		internal GameObject CloneHierarchy()
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneObjects(map);
			copy.name = name + "(Clone)";
			foreach (KeyValuePair<Object, Object> kv in map)
				if (kv.Key is Component from && !(from is Transform)) CopyFields(from, kv.Value, map);
			foreach (KeyValuePair<Object, Object> kv in map)
				if (kv.Value is MonoBehaviour mb && mb.gameObject.activeInHierarchy) mb.Activated();
			return copy;
		}

		GameObject CloneObjects(Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(name);
			copy.layer = layer;
			copy.tag = tag;
			copy.m_Active = m_Active;
			map[this] = copy;
			map[m_Transform] = copy.m_Transform;
			copy.m_Transform.CopyLocal(m_Transform);
			foreach (Component c in m_Components)
			{
				if (c is Transform) continue;
				Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.Attach(cc);
				map[c] = cc;
			}
			foreach (Transform child in m_Transform.Children())
			{
				GameObject cg = child.gameObject.CloneObjects(map);
				cg.m_Transform.SetParentLocal(copy.m_Transform);
			}
			return copy;
		}
	}
}
