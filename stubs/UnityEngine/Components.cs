// Stand-in for the engine's GUI, camera, animation, audio, renderer and terrain (UnityEngine).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>One thing the screen showed: a label, button, texture, GUIText or GUITexture.</summary>
	public class Drawn
	{
		public string Kind, Name;
		/// <summary>In mouse coordinates: pixels, origin bottom-left.</summary>
		public Rect Rect;
		public float Alpha = 1;
	}

	public static class GUI
	{
		/// <summary>Maps GUI space (origin top-left) to the screen.</summary>
		public static Matrix4x4 matrix = Matrix4x4.identity;
		static List<Drawn> drawing = new List<Drawn>();

		public static void Label(Rect position, string text, GUIStyle style) => Draw("label", text, position);
		public static void DrawTexture(Rect position, Texture image) => Draw("texture", image?.name, position);

		/// <summary>True in the frame the left button goes down inside it.</summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Draw("button", style?.name, position);
			var mouse = new Vector3(Input.mouse.x, Screen.height - Input.mouse.y, 0);
			return Input.GetMouseButtonDown(0) && position.Contains(matrix.InversePoint(mouse));
		}

		static void Draw(string kind, string name, Rect r)
		{
			Vector3 a = matrix.MultiplyPoint(new Vector3(r.x, r.y, 0)), b = matrix.MultiplyPoint(new Vector3(r.x + r.width, r.y + r.height, 0));
			drawing.Add(new Drawn { Kind = kind, Name = name, Rect = new Rect(a.x, Screen.height - b.y, b.x - a.x, b.y - a.y) });
		}

		internal static void Begin()
		{
			matrix = Matrix4x4.identity;
			drawing = new List<Drawn>();
			foreach (var o in Scene.objects.Where(o => o.activeInHierarchy))
				foreach (var c in o.components.OfType<Behaviour>().Where(c => c.enabled))
					if (c is GUIText t)
						drawing.Add(new Drawn { Kind = "text", Name = t.text });
					else if (c is GUITexture g)
						drawing.Add(new Drawn { Kind = "guitexture", Name = g.texture?.name, Rect = g.ScreenRect, Alpha = g.color.a });
		}

		internal static void End() => Host.Shown = drawing;
	}

	public class GUIStyle
	{
		public string name = "";
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		/// <summary>transform.position (0..1 of the screen) plus pixelInset, origin bottom-left.</summary>
		internal Rect ScreenRect => new Rect(transform.position.x * Screen.width + pixelInset.x,
			transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);

		public bool HitTest(Vector3 screenPosition) => ScreenRect.Contains(screenPosition);
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>The camera on the active object tagged MainCamera.</summary>
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

		/// <summary>Pixels (origin bottom-left), z the depth in front of the camera.</summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = transform.rotation.inverse * (p - transform.position);
			float f = Screen.height / 2f / (float)System.Math.Tan(fieldOfView * System.Math.PI / 360);
			return new Vector3(Screen.width / 2f + v.x / v.z * f, Screen.height / 2f + v.y / v.z * f, v.z);
		}
	}

	public class Animation : Behaviour
	{
		internal string Playing;

		public bool Play(string name)
		{
			Playing = name;
			return true;
		}

		public bool IsPlaying(string name) => Playing == name;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) => Host.Log("Sound " + clip?.name);
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	/// <summary>A flat terrain at the height of its position.</summary>
	public class Terrain : Behaviour
	{
		public static Terrain activeTerrain =>
			Scene.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Terrain>()).FirstOrDefault(t => t != null);

		public float SampleHeight(Vector3 worldPosition) => transform.position.y;
	}
}
