// Stand-ins for Unity's static services: Time (simulated), Debug (standard error), Application (platform,
// editor flag, scene loading through the host), Input (keys and mouse fed by the loop), Screen, SystemInfo,
// Caching, LayerMask.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		internal static float s_Time, s_RealTime, s_DeltaTime;
		internal static int s_FrameCount;
		public static float deltaTime { get { return s_DeltaTime; } }
		/// <summary>Game time: stands still while the application is in the background.</summary>
		public static float time { get { return s_Time; } }
		public static float realtimeSinceStartup { get { return s_RealTime; } }
		public static int frameCount { get { return s_FrameCount; } }
	}

	public static class Debug
	{
		public static void Log(object message) { PlayerLoop.WriteLog(message?.ToString()); }
		public static void LogWarning(object message) { PlayerLoop.WriteLog("Warning: " + message); }
		public static void LogError(object message) { PlayerLoop.WriteLog("Error: " + message); }
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public sealed class AsyncOperation : YieldInstruction
	{
		internal bool m_Done;
		public bool isDone { get { return m_Done; } }
		/// <summary>
		/// Jumps from 0 to 1 when the loop has loaded the scene, with none of Unity's values
		/// between.
		/// </summary>
		public float progress { get { return m_Done ? 1f : 0f; } }
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static bool isEditor;
		public static int targetFrameRate;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string dataPath { get { return AppContext.BaseDirectory; } }
		/// <summary>
		/// The same folder as dataPath here; in Unity the two paths differ.
		/// </summary>
		public static string persistentDataPath { get { return AppContext.BaseDirectory; } }

		public static void LoadLevel(string name) { PlayerLoop.RequestScene(name); }
		public static AsyncOperation LoadLevelAsync(string name) { return PlayerLoop.RequestScene(name); }
		/// <summary>
		/// Only logs the address. Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }
		public static void Quit() { PlayerLoop.Quit(); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed, settable sizes, where Unity's read-only values follow the real window.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}

	public enum DeviceType { Unknown, Handheld, Console, Desktop }

	public static class SystemInfo
	{
		public static string deviceModel { get { return "Stand-in Phone"; } }
		public static string deviceName { get { return Environment.MachineName; } }
		public static DeviceType deviceType { get { return DeviceType.Handheld; } }
	}

	public static class Caching
	{
		/// <summary>
		/// Deletes nothing and always returns true. Unity clears the cache and can return false
		/// while it is in use.
		/// </summary>
		public static bool CleanCache() { Debug.Log("Caching.CleanCache"); return true; }
	}

	public static class LayerMask
	{
		static readonly string[] s_Names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "", "", "", "UI", "NotRender" };
		public static int NameToLayer(string layerName) { return Array.IndexOf(s_Names, layerName); }
	}

	public enum KeyCode
	{
		None = 0, Space = 32, Minus = 45,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Escape = 27, Return = 13,
		Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow,
		PageUp = 280, PageDown,
		F1 = 282, F2, F3, F4,
	}

	/// <summary>Keys and mouse buttons as the loop feeds them: down and up last one frame.</summary>
	public static class Input
	{
		internal static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>(), s_Up = new HashSet<KeyCode>(), s_Held = new HashSet<KeyCode>();
		internal static readonly bool[] s_MouseDown = new bool[3], s_MouseUp = new bool[3], s_MouseHeld = new bool[3];
		public static Vector3 mousePosition;

		public static bool GetKey(KeyCode key) { return s_Held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return s_Up.Contains(key); }
		public static bool GetMouseButton(int button) { return s_MouseHeld[button]; }
		public static bool GetMouseButtonDown(int button) { return s_MouseDown[button]; }
		public static bool GetMouseButtonUp(int button) { return s_MouseUp[button]; }

		internal static void EndFrame()
		{
			s_Down.Clear();
			s_Up.Clear();
			Array.Clear(s_MouseDown, 0, 3);
			Array.Clear(s_MouseUp, 0, 3);
		}
	}
}
