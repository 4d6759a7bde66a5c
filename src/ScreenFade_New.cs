using UnityEngine;

/// <summary>
/// Fader for the level's end on a full-screen GUITexture: once New_endStarting is set the screen
/// fades to black and the level ends there, back on the menu.
/// </summary>
public class ScreenFade_New : MonoBehaviour {

	public float fadeSpeed = 1.5f;
	public static bool New_endStarting;

	GUITexture fader;

	void Awake () {
		fader = GetComponent<GUITexture>();
		fader.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		fader.enabled = false;
		New_endStarting = false;
	}

	void Update () {
		if(New_endStarting)
		{
			fader.enabled = true;
			if(SceneFadeInOut.Fade(fader, 1, fadeSpeed))
			{
				// Coming from a game, the menu skips its intro.
				GUI_Controller.gameplayLevel = true;
				Application.LoadLevel("Menu");
			}
		}
	}
}
