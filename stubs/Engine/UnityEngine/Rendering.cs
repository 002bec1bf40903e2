// Stand-ins for what Unity draws with: Camera (which layers it renders, and its projection maths),
// Animation with its clips and states (a clip plays for its length on simulated time), and the immediate
// GUI (GUI.Button is true in the frame the loop clicks a button of that label).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public int cullingMask = -1;
		public float fieldOfView = 60f;

		/// <summary>
		/// Rendering of a layer also requires the camera to be enabled and its object active;
		/// Unity's Camera has no such member.
		/// </summary>
		internal bool Renders(int layer) { return enabled && gameObject.activeInHierarchy && (cullingMask & (1 << layer)) != 0; }

		float Aspect { get { return (float)Screen.width / Screen.height; } }
		float HalfHeight(float depth) { return depth * (float)Math.Tan(fieldOfView * Math.PI / 360.0); }

		/// <summary>
		/// Only a perspective projection with the aspect of Screen is computed. Unity also handles
		/// orthographic cameras and uses the camera's own pixel rect.
		/// </summary>
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 p = transform.InverseTransformPoint(position);
			float h = HalfHeight(p.z);
			if (h == 0f) h = 1e-5f;
			return new Vector3(0.5f + p.x / (2f * h * Aspect), 0.5f + p.y / (2f * h), p.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float h = HalfHeight(position.z);
			return transform.TransformPoint(new Vector3((position.x - 0.5f) * 2f * h * Aspect, (position.y - 0.5f) * 2f * h, position.z));
		}
	}

	public sealed class AnimationClip : Object
	{
		/// <summary>
		/// A settable field that defaults to one second, where Unity's length is read-only and
		/// comes from the clip's keys.
		/// </summary>
		public float length = 1f;
	}

	public sealed class AnimationState
	{
		public AnimationClip clip;
		public string name { get { return clip.name; } }
		internal float m_Start = -1f;
	}

	public sealed class Animation : Behaviour, IEnumerable
	{
		/// <summary>The clip names, in order; the layout presets them (clips=a|b).</summary>
		public string[] clips = new string[0];
		[NonSerialized] Dictionary<string, AnimationState> m_States;
		[NonSerialized] AnimationState m_Playing;

		Dictionary<string, AnimationState> States
		{
			get
			{
				if (m_States == null)
				{
					m_States = new Dictionary<string, AnimationState>();
					foreach (string c in clips) m_States[c] = new AnimationState { clip = new AnimationClip { name = c } };
				}
				return m_States;
			}
		}

		public AnimationClip clip { get { return clips.Length > 0 ? States[clips[0]].clip : null; } }
		public AnimationState this[string name] { get { States.TryGetValue(name, out AnimationState s); return s; } }
		public AnimationClip GetClip(string name) { return this[name]?.clip; }
		public IEnumerator GetEnumerator() { return States.Values.GetEnumerator(); }

		/// <summary>
		/// The clip counts as playing only for one length after Play, even where Unity would keep a
		/// looping clip playing.
		/// </summary>
		public bool isPlaying { get { return m_Playing != null && Time.time < m_Playing.m_Start + m_Playing.clip.length; } }
		public bool IsPlaying(string name) { return isPlaying && m_Playing.name == name; }

		public bool Play() { return clip != null && Play(clip.name); }

		public bool Play(string name)
		{
			AnimationState s = this[name];
			if (s == null)
			{
				Debug.LogWarning("The animation state " + name + " could not be played because it couldn't be found!");
				return false;
			}
			s.m_Start = Time.time;
			m_Playing = s;
			return true;
		}

		/// <summary>
		/// Switches at once with no blend, unlike Unity, which fades over a time.
		/// </summary>
		public void CrossFade(string name) { Play(name); }
		public void Stop() { m_Playing = null; }
	}

	public static class GUI
	{
		/// <summary>
		/// The Rect is ignored. A press is matched by label alone, not by where the pointer is as
		/// in Unity.
		/// </summary>
		public static bool Button(Rect position, string text) { return PlayerLoop.GuiButton(text); }
		public static void Label(Rect position, string text) { PlayerLoop.GuiLabel(text); }
	}
}
