// Stand-in for UnityEngine.Object: the base of every engine object. Like Unity, a destroyed object
// compares equal to null and converts to false; Instantiate makes a deep copy of a GameObject hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool m_Destroyed;
		string m_Name = "";

		public virtual string name { get { return m_Name; } set { m_Name = value ?? ""; } }

		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other ? this == other : (o == null && IsNull(this)); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }

		public static Object Instantiate(Object original)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is GameObject go) return go.CloneHierarchy();
			if (original is Component c)
			{
				GameObject copy = c.gameObject.CloneHierarchy();
				int i = c.gameObject.m_Components.IndexOf(c);
				return copy.m_Components[i];
			}
			// Other objects get a shallow MemberwiseClone that keeps the same name, whereas
			// Unity's Instantiate appends "(Clone)" to the name of every copy.
			return (Object)original.MemberwiseClone();
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object o = Instantiate(original);
			Transform t = o is GameObject g ? g.transform : ((Component)o).transform;
			t.position = position;
			t.rotation = rotation;
			return o;
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

		/// <summary>Destroys at the end of the frame (or after t seconds), as Unity does.</summary>
		public static void Destroy(Object obj, float t = 0f)
		{
			if (IsNull(obj)) return;
			PlayerLoop.ScheduleDestroy(obj, t);
		}

		internal virtual void DestroyNow() { m_Destroyed = true; }

		/// <summary>Copies a component's state for Instantiate: the engine's own fields, and the fields that
		/// Unity serializes on the game's scripts (public, not [NonSerialized]).</summary>
		internal static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(Object); t = t.BaseType)
			{
				bool engine = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized || f.IsInitOnly) continue;
					// Private fields of game scripts are never copied here, even with
					// [SerializeField], which Unity serializes and copies.
					if (!engine && !f.IsPublic) continue;
					if (f.FieldType == typeof(GameObject) && f.Name == "m_GameObject") continue;
					object v = f.GetValue(from);
					// Fields holding custom [Serializable] classes, or structs outside
					// UnityEngine, keep whatever the new instance already has, whereas Unity
					// copies them.
					if (!engine && v != null && !Serializable(f.FieldType)) continue;
					f.SetValue(to, Remap(v, map));
				}
			}
		}

		static bool Serializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			return t.IsValueType && t.Namespace == "UnityEngine";
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return map.TryGetValue(o, out Object n) ? n : o;
			if (v is Array a)
			{
				Array copy = (Array)a.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			if (v is IList l && v.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in l) copy.Add(Remap(e, map));
				return copy;
			}
			return v;
		}
	}
}
