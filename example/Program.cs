/*
 * Reads commands one per line from standard input, splits them into words and hands each to Run,
 * which feeds mouse, key and preference input to Host and advances the game in fixed 1/30 s
 * frames. Frame is the only place time moves on. Before each frame it moves the player one bounded
 * step along the walk still owed in walkX and walkZ, which the move command adds to. The loop ends
 * on quit, at the end of input, or once Host.Quit is set.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Console host: loads a scene and plays it from commands read one a line on standard input.
/// </summary>
public static class Program
{
	/// <summary>
	/// Seconds of game time that each Frame call advances; a wait of 1 second runs 30 frames.
	/// </summary>
	const float FrameTime = 1f / 30;
	/// <summary>
	/// Walk speed in units per second, so one frame covers at most 10 / 30 = 1/3 of a unit.
	/// </summary>
	const float RunPace = 10;
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
	const string Usage = "commands: wait S | click X Y | hold X Y | release | rclick X Y | key Escape | move DX DZ | pref KEY VALUE | prefs | load NAME | screen | objects | quit";

	// What is left of the player's walk, applied a step before each frame.
	static float walkX, walkZ;

	public static void Main(string[] args)
	{
		Scenes.Register();
		// The first argument names the scene to start in; without one it is Level.
		Host.Load(args.Length > 0 ? args[0] : "Level");
		string line;
		// Host.Quit is tested before each read, so a quit raised inside the game ends the loop
		// without waiting for another line.
		while(!Host.Quit && (line = Console.ReadLine()) != null)
		{
			// A null separator splits on any whitespace, and dropping empty entries makes repeated
			// spaces harmless.
			string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if(w.Length == 0)
				continue;
			if(w[0] == "quit")
				break;
			if(!Run(w, line))
				Console.WriteLine(Usage);
		}
	}

	// Runs one command; false when it is unknown or malformed.
	static bool Run(string[] w, string line)
	{
		float a = 0, b = 0;
		// The X Y pair is parsed here for every command; only click, rclick, hold and move use a,
		// b and two.
		bool two = w.Length == 3 && Num(w[1], out a) && Num(w[2], out b);
		switch(w[0])
		{
		case "wait":
			if(w.Length != 2 || !Num(w[1], out a))
				return false;
			// The count is rounded, so wait 0.5 runs 15 frames and wait 0.01 runs none; it stops
			// early if the game quits.
			for(int i = (int)Math.Round(a / FrameTime); i > 0 && !Host.Quit; i--)
				Frame();
			return true;
		case "click":
		case "rclick":
			if(!two)
				return false;
			// Button 0 is the left button and 1 the right.
			int button = w[0] == "click" ? 0 : 1;
			Host.Mouse(a, b);
			Host.Press(button);
			// Press and release get separate frames, so the game sees the button go down in one
			// frame and come up in the next.
			Frame();
			Host.Release(button);
			Frame();
			return true;
		case "hold":
			if(!two)
				return false;
			// The left button stays held until release, and touchCount reads 1 for all that time.
			Host.Mouse(a, b);
			Host.Press(0);
			return true;
		case "release":
			Host.Release(0);
			return true;
		case "key":
			KeyCode key;
			if(w.Length != 2 || !Enum.TryParse(w[1], out key))
				return false;
			Host.Key(key);
			return true;
		case "move":
			if(!two)
				return false;
			// Moves add up: move 3 0 followed by move 0 4 leaves a walk of (3, 4) for Frame to
			// spend.
			walkX += a;
			walkZ += b;
			return true;
		case "pref":
			if(w.Length < 3)
				return false;
			// The value is everything after the key, inner spaces kept: the line pref access_ a b
			// gives key access_ and value a b.
			string value = line.Trim().Substring(w[0].Length).Trim().Substring(w[1].Length).Trim();
			int n;
			// A value that parses as an integer is stored with SetInt and anything else with
			// SetString, so pref cash 500 is read back by GetInt as 500.
			if(int.TryParse(value, NumberStyles.Integer, Inv, out n))
				PlayerPrefs.SetInt(w[1], n);
			else
				PlayerPrefs.SetString(w[1], value);
			return true;
		case "prefs":
			// Keys starting with access are printed as quoted strings and the rest as integers.
			foreach(string k in new[] { "cash", "HighScore", "TotalKills", "weapon", "access", "access_", "Movement", "startrunning" })
				Console.WriteLine(k.StartsWith("access") ? k + " \"" + PlayerPrefs.GetString(k) + "\"" : k + " " + PlayerPrefs.GetInt(k));
			return true;
		case "load":
			if(w.Length != 2)
				return false;
			Host.Load(w[1]);
			return true;
		case "screen":
			foreach(Drawn d in Host.Shown)
			{
				Rect r = d.Rect;
				// Newlines in names are escaped so each entry stays on one output line.
				string s = string.Format(Inv, "{0} \"{1}\" {2:0.##} {3:0.##} {4:0.##} {5:0.##}", d.Kind, (d.Name ?? "").Replace("\n", "\\n"), r.x, r.y, r.width, r.height);
				if(d.Kind == "guitexture")
					s += string.Format(Inv, " alpha {0:0.##}", d.Alpha);
				// A text's font size is found by matching its text among all objects; with two
				// equal texts the first match is used.
				GUIText text = d.Kind == "text" ? Host.Objects().Select(o => o.GetComponent<GUIText>()).FirstOrDefault(t => t != null && t.text == d.Name) : null;
				if(text != null)
					s += " fontSize " + text.fontSize;
				Console.WriteLine(s);
			}
			if(Screen.lockCursor)
				Console.WriteLine("cursor locked");
			return true;
		case "objects":
			foreach(GameObject go in Host.Objects())
			{
				Vector3 p = go.transform.position;
				Animation anim = go.GetComponent<Animation>();
				string s = string.Format(Inv, "{0} [{1}] ({2:0.##}, {3:0.##}, {4:0.##})", go.name, go.tag, p.x, p.y, p.z);
				if(anim != null && !string.IsNullOrEmpty(anim.Playing))
					s += " playing " + anim.Playing;
				Console.WriteLine(s);
			}
			return true;
		}
		return false;
	}

	// One frame, with the next step of the player's walk first.
	static void Frame()
	{
		// Worked example: a walk of (3, 4) gives left 5 and f = (1/3) / 5, so the player moves 1/3
		// of a unit and 14/3 stay owed. Every frame moves 1/3 until the last one, where f reaches
		// 1.
		float left = (float)Math.Sqrt(walkX * walkX + walkZ * walkZ);
		// The player is looked up by its tag only while some walk is owed; with no player the walk
		// stays owed.
		GameObject player = left > 0 ? GameObject.FindGameObjectWithTag("Player") : null;
		if(player != null)
		{
			float f = Math.Min(1, RunPace * FrameTime / left);
			player.transform.position = player.transform.position + new Vector3(walkX * f, 0, walkZ * f);
			walkX -= walkX * f;
			walkZ -= walkZ * f;
			if(f >= 1)
				walkX = walkZ = 0;
		}
		Host.Frame(FrameTime);
	}

	static bool Num(string s, out float v)
	{
		// The invariant culture makes 0.5 parse the same whatever the machine's locale.
		return float.TryParse(s, NumberStyles.Float, Inv, out v);
	}
}
