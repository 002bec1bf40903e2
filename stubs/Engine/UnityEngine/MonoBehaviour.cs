// Stand-in for UnityEngine.MonoBehaviour: the game's scripts. The loop (PlayerLoop) calls Awake, OnEnable,
// Start, Update, LateUpdate, OnGUI, OnApplicationPause and OnApplicationQuit by name, as Unity does, and runs
// Invoke, InvokeRepeating and coroutines on simulated time. An exception in a callback is logged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool m_Awoken, m_Started, m_OnEnableCalled;

		sealed class PendingInvoke { public string name; public float due; public float rate; }
		[NonSerialized] readonly List<PendingInvoke> m_Invokes = new List<PendingInvoke>();
		[NonSerialized] internal readonly List<Coroutine> m_Coroutines = new List<Coroutine>();

		internal bool IsLive { get { return !m_Destroyed && gameObject != null && !gameObject.m_IsAsset; } }
		internal bool IsRunning { get { return IsLive && enabled && gameObject.activeInHierarchy; } }

		/// <summary>The object became active in the scene: Awake once, then OnEnable.</summary>
		internal void Activated()
		{
			if (!IsLive) return;
			if (!m_Awoken)
			{
				m_Awoken = true;
				CallMethod("Awake", null);
			}
			if (enabled && !m_OnEnableCalled && gameObject.activeInHierarchy)
			{
				m_OnEnableCalled = true;
				CallMethod("OnEnable", null);
			}
		}

		internal void Deactivated()
		{
			m_Coroutines.Clear();
			if (m_OnEnableCalled)
			{
				m_OnEnableCalled = false;
				CallMethod("OnDisable", null);
			}
		}

		internal override void OnEnabledChanged()
		{
			if (!IsLive || !gameObject.activeInHierarchy) return;
			if (enabled) Activated();
			else if (m_OnEnableCalled)
			{
				m_OnEnableCalled = false;
				CallMethod("OnDisable", null);
			}
		}

		internal void Destroyed()
		{
			if (m_OnEnableCalled) Deactivated();
			if (m_Awoken) CallMethod("OnDestroy", null);
			m_Invokes.Clear();
			m_Coroutines.Clear();
		}

		/// <summary>Calls the named method (public or not) with no argument or with value; false when absent.</summary>
		internal bool CallMethod(string methodName, object value)
		{
			MethodInfo m = FindMethod(GetType(), methodName, value);
			if (m == null) return false;
			object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
			PlayerLoop.Guard(this, methodName, () =>
			{
				object r = m.Invoke(this, args);
				if (r is IEnumerator e) StartCoroutine(e);
			});
			return true;
		}

		static readonly Dictionary<(Type, string, bool), MethodInfo> s_Methods = new Dictionary<(Type, string, bool), MethodInfo>();

		static MethodInfo FindMethod(Type type, string name, object value)
		{
			var key = (type, name, value != null);
			lock (s_Methods)
			{
				if (s_Methods.TryGetValue(key, out MethodInfo cached)) return cached;
				MethodInfo found = null;
				for (Type t = type; t != null && found == null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (m.Name != name) continue;
						ParameterInfo[] ps = m.GetParameters();
						// With a value, the overload that takes it; without one, the parameterless overload.
						bool fits = value != null ? ps.Length == 1 && ps[0].ParameterType.IsInstanceOfType(value) : ps.Length == 0;
						if (fits) { found = m; break; }
						if (ps.Length <= 1 && found == null) found = m;
					}
				s_Methods[key] = found;
				return found;
			}
		}

		public void Invoke(string methodName, float time)
		{
			m_Invokes.Add(new PendingInvoke { name = methodName, due = Time.time + time, rate = -1f });
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			m_Invokes.Add(new PendingInvoke { name = methodName, due = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke() { m_Invokes.Clear(); }
		public void CancelInvoke(string methodName) { m_Invokes.RemoveAll(i => i.name == methodName); }

		internal void RunInvokes()
		{
			foreach (PendingInvoke i in m_Invokes.ToArray())
			{
				if (i.due > Time.time || !m_Invokes.Contains(i)) continue;
				if (i.rate >= 0f) i.due += Math.Max(i.rate, 0.0001f); else m_Invokes.Remove(i);
				if (!CallMethod(i.name, null))
					Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + i.name + " couldn't be called.");
			}
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine(this, routine);
			m_Coroutines.Add(c);
			c.Step();
			return c;
		}

		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			MethodInfo m = FindMethod(GetType(), methodName, value);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			return StartCoroutine((IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new object[] { value }));
		}

		/// <summary>
		/// Matches any coroutine whose recorded method name equals this one, including coroutines
		/// started from an IEnumerator, whereas Unity's string overload stops only coroutines that
		/// were started by name.
		/// </summary>
		public void StopCoroutine(string methodName) { m_Coroutines.RemoveAll(c => c.m_MethodName == methodName); }

		internal void RunCoroutines()
		{
			foreach (Coroutine c in m_Coroutines.ToArray())
				if (m_Coroutines.Contains(c) && c.Ready()) c.Step();
			m_Coroutines.RemoveAll(c => c.m_Done);
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		readonly MonoBehaviour m_Owner;
		readonly IEnumerator m_Routine;
		internal readonly string m_MethodName;
		internal bool m_Done;
		object m_Wait;
		float m_WaitUntil;
		int m_Frame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			m_Owner = owner;
			m_Routine = routine;
			m_MethodName = routine?.GetType().Name;
			int lt = m_MethodName?.IndexOf('<') ?? -1, gt = m_MethodName?.IndexOf('>') ?? -1;
			if (lt >= 0 && gt > lt) m_MethodName = m_MethodName.Substring(lt + 1, gt - lt - 1);
		}

		internal bool Ready()
		{
			if (m_Done) return false;
			if (m_Frame == Time.frameCount) return false;
			switch (m_Wait)
			{
				case null: return true;
				case WaitForSeconds _: return Time.time >= m_WaitUntil;
				case Coroutine c: return c.m_Done;
				case WWW w: return w.isDone;
				case AsyncOperation op: return op.isDone;
				default: return true;
			}
		}

		internal void Step()
		{
			m_Frame = Time.frameCount;
			bool more = false;
			PlayerLoop.Guard(m_Owner, "coroutine " + m_MethodName, () => { more = m_Routine.MoveNext(); });
			if (!more) { m_Done = true; return; }
			m_Wait = m_Routine.Current;
			if (m_Wait is WaitForSeconds w) m_WaitUntil = Time.time + w.m_Seconds;
		}
	}
}
