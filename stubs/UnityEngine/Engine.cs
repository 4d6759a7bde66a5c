// Stand-in for the engine's services (UnityEngine): time, input, screen, application, stored
// preferences, debug drawing and the device's activity indicator.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>Seconds of scaled time since the host started.</summary>
		public static float time { get; internal set; }
		/// <summary>This frame's scaled length; fixedDeltaTime while FixedUpdate runs.</summary>
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime => 0.02f;
		public static float timeScale { get; set; } = 1;
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		internal static Vector3 mouse;
		internal static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3];
		internal static KeyCode? keyUp;

		/// <summary>In pixels, origin bottom-left.</summary>
		public static Vector3 mousePosition => mouse;
		public static bool GetMouseButton(int button) => held[button];
		public static bool GetMouseButtonDown(int button) => down[button];
		public static bool GetMouseButtonUp(int button) => up[button];
		public static bool GetKeyUp(KeyCode key) => keyUp == key;
		/// <summary>The left button stands in for a finger on the touch screen.</summary>
		public static int touchCount => held[0] ? 1 : 0;

		internal static void EndFrame()
		{
			System.Array.Clear(down);
			System.Array.Clear(up);
			keyUp = null;
		}
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1024;
		public static int height { get; internal set; } = 768;
		public static bool lockCursor { get; set; }
		public static int sleepTimeout { get; set; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Application
	{
		public static int loadedLevel => Scene.loadedLevel;

		/// <summary>Loads the scene at the end of this frame.</summary>
		public static void LoadLevel(string name)
		{
			int index = Scene.scenes.FindIndex(s => s.name == name);
			if (index < 0)
				Host.Log($"Level '{name}' couldn't be loaded because it has not been added to the build settings.");
			else
				Scene.requestedLevel = index;
		}

		public static void LoadLevel(int index) => LoadLevel(index >= 0 && index < Scene.scenes.Count ? Scene.scenes[index].name : index.ToString());

		public static void OpenURL(string url) => Host.Log("URL opened: " + url);

		public static void Quit()
		{
			Host.Quit = true;
			Host.Log("Quit");
		}
	}

	/// <summary>The device's stored preferences, kept in memory.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
		public static void SetInt(string key, int value) => values[key] = value;
		public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";
		public static void SetString(string key, string value) => values[key] = value;
	}

	public static class Debug
	{
		/// <summary>Lines drawn this frame, for the editor's scene view.</summary>
		internal static readonly List<(Vector3 from, Vector3 to, Color color)> lines = new List<(Vector3, Vector3, Color)>();

		public static void DrawLine(Vector3 start, Vector3 end) => lines.Add((start, end, new Color(1, 1, 1, 1)));
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) => lines.Add((start, start + dir, color));
	}

	public enum AndroidActivityIndicatorStyle { Large }

	/// <summary>The device: it only notes the calls.</summary>
	public static class Handheld
	{
		static AndroidActivityIndicatorStyle style;

		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle s) => style = s;
		public static void StartActivityIndicator() => Host.Log($"Activity indicator ({style}) started");
	}
}
