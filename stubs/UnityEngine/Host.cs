// The host's part, not engine API: what the example and the tests call to register and load scenes,
// run frames, give input and read back what the screen showed and the events printed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>What the screen showed in the last frame.</summary>
		public static List<Drawn> Shown { get; internal set; } = new List<Drawn>();
		/// <summary>The events printed so far: levels loaded, URLs opened, sounds, ads, analytics, Quit.</summary>
		public static List<string> Events { get; } = new List<string>();
		/// <summary>Application.Quit was called.</summary>
		public static bool Quit { get; internal set; }

		internal static void Log(string e)
		{
			Events.Add(e);
			Console.WriteLine(e);
		}

		/// <summary>Registers a scene in build order: the first is index 0.</summary>
		public static void AddScene(string name, Action build) => Scene.scenes.Add((name, build));

		/// <summary>Destroys every object and builds the named scene now; an unknown name is only printed.</summary>
		public static void Load(string name)
		{
			Application.LoadLevel(name);
			if (Scene.requestedLevel >= 0)
				Scene.Load(Scene.requestedLevel);
		}

		public static void Frame(float seconds = 1f / 30) => Scene.Frame(seconds);

		public static void Run(float seconds, float frame = 1f / 30)
		{
			for (float t = 0; t < seconds - 1e-4f; t += frame)
				Frame(frame);
		}

		/// <summary>Mouse position in pixels, origin bottom-left.</summary>
		public static void Mouse(float x, float y) => Input.mouse = new Vector3(x, y, 0);

		/// <summary>The button goes down in the next frame and stays held until Release.</summary>
		public static void Press(int button) => Input.held[button] = Input.down[button] = true;

		public static void Release(int button)
		{
			Input.held[button] = false;
			Input.up[button] = true;
		}

		/// <summary>The key is released in the next frame.</summary>
		public static void Key(KeyCode key) => Input.keyUp = key;

		public static void Size(int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
		}

		public static IEnumerable<GameObject> Objects() => Scene.objects.Where(o => o.activeInHierarchy).ToList();

		/// <summary>Clears objects, scenes, time, input and preferences; the scripts' own statics stay.</summary>
		public static void Reset()
		{
			Scene.Clear();
			Scene.scenes.Clear();
			Scene.fixedTime = 0;
			Time.time = 0;
			Time.timeScale = 1;
			Input.EndFrame();
			Array.Clear(Input.held);
			Input.mouse = Vector3.zero;
			Size(1024, 768);
			Screen.lockCursor = false;
			PlayerPrefs.values.Clear();
			Events.Clear();
			Shown = new List<Drawn>();
			Quit = false;
			GUI.matrix = Matrix4x4.identity;
		}
	}
}
