// The stand-in engine's main loop, which the host (example/Player) and the tests drive: load a scene through
// the host's scene builder, run frames on simulated time, feed a click, a key or typed text, pause and
// quit, and list what is on the screen. Unity itself does this part; there is no such class in Unity.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		/// <summary>Game time that one frame advances.</summary>
		public static float Step = 1f / 30f;
		/// <summary>Real milliseconds slept each frame, so that answers from local servers keep pace.</summary>
		public static int SleepMs = 5;
		/// <summary>The host's part: creates the root objects of the named scene.</summary>
		public static Action<string> SceneBuilder;
		public static TextWriter Log = Console.Error;
		public static bool QuitRequested { get; private set; }
		public static string LoadedScene { get; private set; } = "";

		static bool s_Paused;
		static string s_PendingScene;
		static AsyncOperation s_PendingOp;
		static readonly List<(Object obj, float at)> s_Destroy = new List<(Object, float)>();
		static string s_GuiClick;
		static bool s_GuiClicked;
		static readonly List<string> s_GuiShown = new List<string>();
		static readonly List<string> s_GuiDrawing = new List<string>();

		internal static void WriteLog(string line)
		{
			lock (Log) Log.WriteLine(line);
		}

		/// <summary>Runs a callback as Unity does: an exception is logged and the loop goes on.</summary>
		internal static void Guard(MonoBehaviour mb, string what, Action a)
		{
			try { a(); }
			catch (System.Reflection.TargetInvocationException e) { Report(mb, what, e.InnerException ?? e); }
			catch (Exception e) { Report(mb, what, e); }
		}

		static void Report(MonoBehaviour mb, string what, Exception e)
		{
			WriteLog("Exception in " + (mb != null ? mb.GetType().Name : "?") + "." + what + ": " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		internal static void ScheduleDestroy(Object obj, float t)
		{
			s_Destroy.Add((obj, Time.time + t));
		}

		/// <summary>Destroys every scene object and starts the clock again (for a fresh start or a test).</summary>
		public static void Reset()
		{
			foreach (GameObject go in GameObject.SceneObjects())
				if (go.transform.parent == null) go.DestroyNow();
			s_Destroy.Clear();
			s_PendingScene = null;
			s_Paused = false;
			QuitRequested = false;
			Time.s_Time = Time.s_RealTime = 0f;
			Time.s_FrameCount = 0;
			Input.EndFrame();
			Input.s_Held.Clear();
			LoadedScene = "";
		}

		/// <summary>Loads a scene at once: the objects of the last scene go, the host builds the new one.</summary>
		public static void LoadScene(string name)
		{
			foreach (GameObject go in GameObject.SceneObjects())
				if (go.transform.parent == null) go.DestroyNow();
			LoadedScene = name;
			WriteLog("Loading scene " + name);
			if (SceneBuilder != null) SceneBuilder(name);
		}

		internal static AsyncOperation RequestScene(string name)
		{
			s_PendingScene = name;
			s_PendingOp = new AsyncOperation();
			return s_PendingOp;
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			foreach (GameObject go in GameObject.SceneObjects())
				foreach (Component c in go.m_Components.ToArray())
					if (c is MonoBehaviour mb) yield return mb;
		}

		/// <summary>One frame: Start, Update, invokes and coroutines, LateUpdate, OnGUI, then end-of-frame work.</summary>
		public static void Frame(float dt = 0f)
		{
			if (dt <= 0f) dt = Step;
			if (s_PendingScene != null)
			{
				string scene = s_PendingScene;
				AsyncOperation op = s_PendingOp;
				s_PendingScene = null;
				LoadScene(scene);
				op.m_Done = true;
			}
			Time.s_RealTime += dt;
			if (s_Paused)
			{
				// In the background the application runs no frames; only the real clock goes on.
				if (SleepMs > 0) Thread.Sleep(SleepMs);
				return;
			}
			Time.s_DeltaTime = dt;
			Time.s_Time += dt;
			Time.s_FrameCount++;

			List<MonoBehaviour> all = new List<MonoBehaviour>(Behaviours());
			foreach (MonoBehaviour mb in all)
				if (mb.IsRunning && mb.m_Awoken && !mb.m_Started)
				{
					mb.m_Started = true;
					mb.CallMethod("Start", null);
				}
			foreach (MonoBehaviour mb in all)
				if (mb.IsRunning && mb.m_Started) mb.CallMethod("Update", null);
			foreach (MonoBehaviour mb in all)
				if (mb.IsLive)
				{
					mb.RunInvokes();
					if (mb.gameObject.activeInHierarchy) mb.RunCoroutines();
				}
			foreach (MonoBehaviour mb in all)
				if (mb.IsRunning && mb.m_Started) mb.CallMethod("LateUpdate", null);

			s_GuiDrawing.Clear();
			s_GuiClicked = false;
			foreach (MonoBehaviour mb in all)
				if (mb.IsRunning && mb.m_Started) mb.CallMethod("OnGUI", null);
			s_GuiShown.Clear();
			s_GuiShown.AddRange(s_GuiDrawing);

			foreach (var d in s_Destroy.ToArray())
				if (d.at <= Time.time)
				{
					s_Destroy.Remove(d);
					d.obj.DestroyNow();
				}
			Input.EndFrame();
			if (SleepMs > 0) Thread.Sleep(SleepMs);
		}

		/// <summary>Runs frames for this much game time; a long wait takes larger steps (at most 3000 frames).</summary>
		public static void Run(float seconds)
		{
			float step = Math.Max(Step, seconds / 3000f);
			for (float t = 0f; t < seconds - 1e-4f && !QuitRequested; t += step) Frame(step);
		}

		internal static bool GuiButton(string text)
		{
			s_GuiDrawing.Add("[GUI button] " + text);
			if (s_GuiClick == null || s_GuiClick != text || s_GuiClicked) return false;
			s_GuiClicked = true;
			return true;
		}

		internal static void GuiLabel(string text) { s_GuiDrawing.Add("[GUI] " + text); }

		/// <summary>
		/// The active object with this name on a layer that a camera renders: the newest, or with "NAME#N"
		/// the N-th (from 1) of that name in the order `show` lists them.
		/// </summary>
		public static GameObject FindVisible(string name)
		{
			List<GameObject> scene = GameObject.SceneObjects();
			List<Camera> cams = Cameras(scene);
			int hash = name.LastIndexOf('#');
			if (hash > 0 && int.TryParse(name.Substring(hash + 1), out int n))
			{
				List<GameObject> listed = new List<GameObject>();
				foreach (GameObject root in scene)
					if (root.transform.parent == null) Listed(root.transform, name.Substring(0, hash), cams, listed);
				return n >= 1 && n <= listed.Count ? listed[n - 1] : null;
			}
			for (int i = scene.Count - 1; i >= 0; i--)
			{
				GameObject go = scene[i];
				if (go.name == name && go.activeInHierarchy && cams.Exists(c => c.Renders(go.layer))) return go;
			}
			return null;
		}

		static void Listed(Transform t, string name, List<Camera> cams, List<GameObject> found)
		{
			if (!t.gameObject.activeSelf) return;
			if (t.name == name && cams.Exists(c => c.Renders(t.gameObject.layer))) found.Add(t.gameObject);
			foreach (Transform child in t.Children().ToArray()) Listed(child, name, cams, found);
		}

		static List<Camera> Cameras(List<GameObject> scene)
		{
			List<Camera> cams = new List<Camera>();
			foreach (GameObject go in scene)
			{
				Camera c = go.GetComponent<Camera>();
				if (c != null && c.enabled && go.activeInHierarchy) cams.Add(c);
			}
			return cams;
		}

		/// <summary>
		/// A click on the visible object: NGUI's touch when the UI camera shows it, else a tap at its place
		/// on the screen of the camera that shows it (the world), or a click on the GUI button of that label.
		/// </summary>
		public static bool Click(string name)
		{
			GameObject go = FindVisible(name);
			if (go != null)
			{
				Camera cam = Cameras(GameObject.SceneObjects()).Find(c => c.Renders(go.layer));
				if (cam.GetComponent<UICamera>() == null)
				{
					Tap(ScreenPoint(cam, go));
					return true;
				}
				// A touch on the UI is a touch for Input too, pressed and released within the frame.
				Input.s_MouseDown[0] = Input.s_MouseUp[0] = true;
				UICamera.Click(go);
				Frame();
				UICamera.hoveredObject = null;
				return true;
			}
			s_GuiClick = name;
			Frame();
			bool hit = s_GuiClicked;
			s_GuiClick = null;
			return hit;
		}

		static Vector3 ScreenPoint(Camera cam, GameObject go)
		{
			Vector3 vp = cam.WorldToViewportPoint(go.transform.position);
			return new Vector3(vp.x * Screen.width, vp.y * Screen.height, 0f);
		}

		/// <summary>A screen point "X,Y", or the place on the screen of the visible world object of that name.</summary>
		static bool ScreenPoint(string where, out Vector3 point)
		{
			string[] xy = where.Split(',');
			if (xy.Length == 2 && float.TryParse(xy[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float x)
				&& float.TryParse(xy[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float y))
			{
				point = new Vector3(x, y, 0f);
				return true;
			}
			GameObject go = FindVisible(where);
			Camera cam = go == null ? null : Cameras(GameObject.SceneObjects()).Find(c => c.Renders(go.layer));
			point = cam != null && cam.GetComponent<UICamera>() == null ? ScreenPoint(cam, go) : Vector3.zero;
			return cam != null && cam.GetComponent<UICamera>() == null;
		}

		/// <summary>
		/// A touch (the mouse's left button) pressed at FROM (a world object or a screen point), moved to the
		/// screen point TO over a few frames and released there.
		/// </summary>
		public static bool Drag(string from, string to)
		{
			if (!ScreenPoint(from, out Vector3 a) || !ScreenPoint(to, out Vector3 b)) return false;
			const int Moves = 5;
			Input.mousePosition = a;
			Input.s_MouseDown[0] = Input.s_MouseHeld[0] = true;
			Frame();
			for (int i = 1; i <= Moves; i++)
			{
				Input.mousePosition = Vector3.Lerp(a, b, i / (float)Moves);
				Frame();
			}
			Input.s_MouseHeld[0] = false;
			Input.s_MouseUp[0] = true;
			Frame();
			return true;
		}

		/// <summary>Types into the visible UIInput of that name (its text becomes TEXT); then a frame.</summary>
		public static bool Type(string name, string text)
		{
			UIInput input = FindVisible(name)?.GetComponent<UIInput>();
			if (input == null) return false;
			input.Type(text);
			Frame();
			return true;
		}

		/// <summary>Submits the visible UIInput of that name; then a frame.</summary>
		public static bool Enter(string name)
		{
			UIInput input = FindVisible(name)?.GetComponent<UIInput>();
			if (input == null) return false;
			input.Submit();
			Frame();
			return true;
		}

		/// <summary>Presses and releases a key over one frame.</summary>
		public static void Key(KeyCode key)
		{
			Input.s_Down.Add(key);
			Input.s_Up.Add(key);
			Input.s_Held.Add(key);
			Frame();
			Input.s_Held.Remove(key);
		}

		/// <summary>A mouse press and release at a screen position over two frames, for world input.</summary>
		public static void Tap(Vector3 screenPosition)
		{
			Input.mousePosition = screenPosition;
			Input.s_MouseDown[0] = Input.s_MouseHeld[0] = true;
			Frame();
			Input.s_MouseHeld[0] = false;
			Input.s_MouseUp[0] = true;
			Frame();
		}

		/// <summary>The application goes to the background (no frames run until it comes back) or returns.</summary>
		public static void Pause(bool paused)
		{
			s_Paused = false;
			foreach (MonoBehaviour mb in new List<MonoBehaviour>(Behaviours()))
				if (mb.IsRunning) mb.CallMethod("OnApplicationPause", paused);
			if (!paused) Frame();
			s_Paused = paused;
		}

		public static void Quit()
		{
			if (QuitRequested) return;
			QuitRequested = true;
			foreach (MonoBehaviour mb in new List<MonoBehaviour>(Behaviours()))
				if (mb.IsLive) mb.CallMethod("OnApplicationQuit", null);
		}

		/// <summary>The screen as text: each active object on a rendered layer, indented, with what it shows.</summary>
		public static string Show()
		{
			List<GameObject> scene = GameObject.SceneObjects();
			List<Camera> cams = Cameras(scene);
			StringBuilder sb = new StringBuilder();
			foreach (GameObject go in scene)
				if (go.transform.parent == null) ShowTree(go.transform, 0, cams, sb);
			foreach (string g in s_GuiShown) sb.AppendLine(g);
			return sb.ToString();
		}

		static void ShowTree(Transform t, int depth, List<Camera> cams, StringBuilder sb)
		{
			GameObject go = t.gameObject;
			if (!go.activeSelf) return;
			bool shown = cams.Exists(c => c.Renders(go.layer));
			if (shown)
			{
				sb.Append(new string(' ', depth * 2)).Append(go.name);
				foreach (Component c in go.m_Components)
				{
					string what = Describe(c);
					if (what != null) sb.Append("  ").Append(what);
				}
				sb.AppendLine();
			}
			foreach (Transform child in t.Children().ToArray()) ShowTree(child, shown ? depth + 1 : depth, cams, sb);
		}

		/// <summary>A Vectrosity line as drawn: its segments (two points each) and the box they span.</summary>
		static string Lines(Vectrosity.DrawnLine d)
		{
			if (d.points.Length == 0) return null;
			Vector3 min = d.points[0], max = d.points[0];
			foreach (Vector3 p in d.points)
			{
				min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
				max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
			}
			return "[" + d.points.Length / 2 + " lines, " + Point(min) + " to " + Point(max) + "]";
		}

		static string Point(Vector3 p)
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", p.x, p.y, p.z);
		}

		static string Describe(Component c)
		{
			switch (c)
			{
				case UILabel l: return "\"" + (l.text ?? "").Replace("\n", "\\n") + "\"";
				case UISprite s: return string.IsNullOrEmpty(s.spriteName) ? null : "<" + s.spriteName + ">";
				case UISlider s: return "[" + s.sliderValue.ToString("0.00") + "]";
				case UICheckbox cb: return cb.isChecked ? "[x]" : "[ ]";
				case UIInput i: return "[input: " + i.text + "]";
				case UIButtonMessage _: return "[button]";
				case UIButton b: return b.isEnabled ? null : "[disabled]";
				case Vectrosity.DrawnLine d: return Lines(d);
				default: return null;
			}
		}
	}
}
