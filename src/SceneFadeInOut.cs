using UnityEngine;

/// <summary>
/// Full-screen fader on a GUITexture. sceneStarting fades it to clear, then hides it and clears the
/// flag; endStarting shows it and fades it to black. savemeCalled is set by the revive.
/// </summary>
public class SceneFadeInOut : MonoBehaviour {

	public float fadeSpeed = 1.5f;
	public static bool sceneStarting;
	public static bool endStarting;
	public static bool savemeCalled;

	GUITexture fader;

	void Awake () {
		fader = GetComponent<GUITexture>();
		fader.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		fader.enabled = false;
		// The flags outlive a scene load, so a retry must not start on a fading screen.
		sceneStarting = false;
		endStarting = false;
	}

	void Update () {
		if(sceneStarting && Fade(fader, 0, fadeSpeed))
		{
			fader.enabled = false;
			sceneStarting = false;
		}
		if(endStarting)
		{
			fader.enabled = true;
			Fade(fader, 1, fadeSpeed);
		}
	}

	/// <summary>
	/// Moves the texture's alpha part of the way to alpha; once within 0.05 it snaps there and
	/// this returns true.
	/// </summary>
	public static bool Fade (GUITexture texture, float alpha, float speed) {
		Color c = texture.color;
		c.a = Mathf.Lerp(c.a, alpha, speed * Time.deltaTime);
		bool done = Mathf.Abs(c.a - alpha) < 0.05f;
		if(done)
			c.a = alpha;
		texture.color = c;
		return done;
	}
}
