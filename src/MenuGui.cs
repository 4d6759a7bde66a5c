/*
 * Drives a menu of two GUITexture buttons. Each frame both are hit-tested against the mouse:
 * hovering swaps the unfocused texture for the focused one, and a left click either loads the Demo
 * scene or opens a web page. At start the textures are sized to the screen width, and the
 * unfocused buttons fade in from transparent to half alpha.
 */
using UnityEngine;

public class MenuGui : MonoBehaviour {
	
	public GUITexture ProWeapons;
	public GUITexture demoUnfocus;
	public GUITexture demoFocus;
	public GUITexture downloadUnfocus;
	public GUITexture downloadFocus;
	
	Color initialColor;
	
	float sWidth;
	
	public float fadeSpeed = 1.5f;
	bool fadeStarting = true;
	
	
	// Use this for initialization
	void Start () {
		// Scale factor relative to a 1280-pixel-wide layout; at 640 wide it is 0.5, so the
		// 166-pixel buttons become 83.
		sWidth = Screen.width / 1280.0f;
		ResizingTextures();
		
		demoFocus.enabled = false;
		downloadFocus.enabled = false;
		initialColor = demoUnfocus.color;
		initialColor.a = 0;
		demoUnfocus.color = initialColor;
		downloadUnfocus.color = initialColor;
	}
	
	// Update is called once per frame
	void Update () {
		DemoClick();
		DownloadClick();
		
		if(fadeStarting)
		{
			StartFade();
		}
	}
	
	void FadeIn()
	{
		// A lerp with a fixed fraction per frame approaches 0.5 ever more slowly and never quite
		// reaches it, so StartFade snaps alpha to 0.5 once it passes 0.49 and stops the fade.
		initialColor.a = Mathf.Lerp(initialColor.a, 0.5f, fadeSpeed * Time.deltaTime);
		demoUnfocus.color = initialColor;
		downloadUnfocus.color = initialColor;
	}
	
	void StartFade()
	{
		
		FadeIn();
		
		if(initialColor.a >= 0.49f)
		{
			initialColor.a = 0.5f;
			demoUnfocus.color = initialColor;
			downloadUnfocus.color = initialColor;
			fadeStarting = false;
		}
	}
	
	void ResizingTextures()
	{
		ProWeapons.pixelInset = new Rect(-sWidth * 262.5f, -sWidth * 43, sWidth * 525, sWidth * 86);
		demoUnfocus.pixelInset = new Rect(-sWidth * 83, -sWidth * 83, sWidth * 166, sWidth * 166);
		demoFocus.pixelInset = new Rect(-sWidth * 83, -sWidth * 83, sWidth * 166, sWidth * 166);
		downloadUnfocus.pixelInset = new Rect(-sWidth * 83, -sWidth * 83, sWidth * 166, sWidth * 166);
		downloadFocus.pixelInset = new Rect(-sWidth * 83, -sWidth * 83, sWidth * 166, sWidth * 166);
	}

	void DemoClick()
	{
		if(demoUnfocus.HitTest(Input.mousePosition))
		{
			demoFocus.enabled = true;
			demoUnfocus.enabled = false;
			if(Input.GetMouseButtonDown(0))
			{
				Application.LoadLevel("Demo");
			}
		}
		else
		{
			demoUnfocus.enabled = true;
			demoFocus.enabled = false;
		}
	}
	
	void DownloadClick()
	{
		if(downloadUnfocus.HitTest(Input.mousePosition))
		{
			downloadFocus.enabled = true;
			downloadUnfocus.enabled = false;
			if(Input.GetMouseButtonDown(0))
			{
				Application.OpenURL("https://assets.example/publisher/weapons");
			}
		}
		else
		{
			downloadUnfocus.enabled = true;
			downloadFocus.enabled = false;
		}
	}
}
