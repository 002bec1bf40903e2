// Stand-ins for Unity's assets and their loading: Resources.Load reads the project's Resources folder
// (.csv / .txt as a TextAsset, .prefab layouts as a GameObject, .png as a blank Texture2D, nothing as null);
// TextAsset, Texture2D and Material; WWW does real HTTP.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		internal string m_Text;
		public string text { get { return m_Text; } }
	}

	public class Texture2D : Object
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Material : Object { }

	public static class Resources
	{
		static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

		/// <summary>The Resources folder beside the running program.</summary>
		public static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		public static Object Load(string path)
		{
			lock (s_Cache)
			{
				if (s_Cache.TryGetValue(path, out Object cached)) return cached;
				Object o = LoadFile(Path.Combine(Root, path));
				if (o != null) { o.name = Path.GetFileName(path); s_Cache[path] = o; }
				return o;
			}
		}

		public static void UnloadUnusedAssets() { }

		static Object LoadFile(string basePath)
		{
			foreach (string ext in new[] { ".csv", ".txt" })
				if (File.Exists(basePath + ext)) return new TextAsset { m_Text = File.ReadAllText(basePath + ext) };
			if (File.Exists(basePath + ".prefab")) return ParsePrefab(File.ReadAllLines(basePath + ".prefab"));
			if (File.Exists(basePath + ".png")) return new Texture2D(1, 1);
			return null;
		}

		/// <summary>
		/// One object a line, indented by tabs; the object's name, then its components, each optionally with
		/// preset fields: Name[TAB]UILabel(text=Hi)[TAB]UIButtonMessage(target=root,functionName=OnOk).
		/// A GameObject or component field names an object of the prefab.
		/// A token "layer=N" sets the object's layer (children take their parent's); "inactive" makes it
		/// start inactive.
		/// </summary>
		static GameObject ParsePrefab(string[] lines)
		{
			GameObject.s_BuildingAsset = true;
			try
			{
				List<GameObject> stack = new List<GameObject>();
				List<(Component, string, string)> presets = new List<(Component, string, string)>();
				GameObject root = null;
				foreach (string raw in lines)
				{
					if (raw.Trim().Length == 0) continue;
					int depth = 0;
					while (depth < raw.Length && raw[depth] == '\t') depth++;
					string[] tokens = raw.Substring(depth).Split('\t', StringSplitOptions.RemoveEmptyEntries);
					GameObject go = new GameObject(tokens[0]);
					if (root == null) root = go;
					else
					{
						go.transform.SetParentLocal(stack[depth - 1].transform);
						go.layer = stack[depth - 1].layer;
					}
					if (stack.Count > depth) stack.RemoveRange(depth, stack.Count - depth);
					stack.Add(go);
					for (int i = 1; i < tokens.Length; i++)
					{
						string tok = tokens[i];
						if (tok == "inactive") { go.SetActive(false); continue; }
						if (tok.StartsWith("layer=")) { go.layer = int.Parse(tok.Substring(6)); continue; }
						int p = tok.IndexOf('(');
						Component c = go.AddComponent(p < 0 ? tok : tok.Substring(0, p));
						if (c == null || p < 0) continue;
						foreach (string kv in tok.Substring(p + 1).TrimEnd(')').Split(','))
						{
							int eq = kv.IndexOf('=');
							if (eq > 0) presets.Add((c, kv.Substring(0, eq).Trim(), kv.Substring(eq + 1)));
						}
					}
				}
				foreach ((Component c, string field, string value) in presets) Preset(root, c, field, value);
				return root;
			}
			finally { GameObject.s_BuildingAsset = false; }
		}

		static void Preset(GameObject root, Component c, string field, string value)
		{
			const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			FieldInfo f = c.GetType().GetField(field, all);
			PropertyInfo p = f == null ? c.GetType().GetProperty(field, all) : null;
			Type t = f?.FieldType ?? p?.PropertyType;
			if (t == null) { Debug.LogError("Prefab layout: " + c.GetType().Name + " has no field " + field); return; }
			object v;
			if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
			{
				Transform found = root.name == value ? root.transform : FindDeep(root.transform, value);
				GameObject go = found != null ? found.gameObject : null;
				v = t == typeof(GameObject) ? go : (object)go?.GetComponent(t);
			}
			else v = ParseValue(t, value);
			if (f != null) f.SetValue(c, v); else p.SetValue(c, v);
		}

		/// <summary>A preset value: an enum name, a number, a colour "r;g;b[;a]", or an array of them split by '|'.</summary>
		static object ParseValue(Type t, string value)
		{
			if (t.IsArray)
			{
				string[] parts = value.Split('|');
				Array a = Array.CreateInstance(t.GetElementType(), parts.Length);
				for (int i = 0; i < parts.Length; i++) a.SetValue(ParseValue(t.GetElementType(), parts[i]), i);
				return a;
			}
			if (t.IsEnum) return Enum.Parse(t, value);
			if (t == typeof(Color))
			{
				float[] c = Array.ConvertAll(value.Split(';'), x => float.Parse(x, System.Globalization.CultureInfo.InvariantCulture));
				return new Color(c[0], c[1], c[2], c.Length > 3 ? c[3] : 1f);
			}
			return Convert.ChangeType(value, t, System.Globalization.CultureInfo.InvariantCulture);
		}

		internal static Transform FindDeep(Transform t, string name)
		{
			foreach (Transform c in t.SelfAndDescendants())
				if (c.name == name) return c;
			return null;
		}
	}

	/// <summary>Real HTTP: the request starts at once and isDone turns true when the answer has come.</summary>
	public class WWW : IDisposable
	{
		static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		readonly Task m_Task;
		byte[] m_Bytes;
		string m_Error;

		public WWW(string url)
		{
			this.url = url;
			m_Task = Task.Run(async () =>
			{
				try
				{
					using (HttpResponseMessage r = await s_Client.GetAsync(url))
					{
						if (!r.IsSuccessStatusCode) m_Error = (int)r.StatusCode + " " + r.ReasonPhrase;
						else m_Bytes = await r.Content.ReadAsByteArrayAsync();
					}
				}
				catch (Exception e) { m_Error = e.Message; }
			});
		}

		public string url { get; }
		public bool isDone { get { return m_Task.IsCompleted; } }
		public float progress { get { return isDone ? 1f : 0f; } }
		public string error { get { return isDone ? m_Error : null; } }
		public byte[] bytes { get { return isDone ? m_Bytes : null; } }
		public string text { get { return m_Bytes == null || !isDone ? "" : System.Text.Encoding.UTF8.GetString(m_Bytes); } }
		public void Dispose() { }
	}
}
