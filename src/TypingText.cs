using UnityEngine;
using System.Collections;

public class TypingText : MonoBehaviour {

private string message = "We need to get on\nthe helicopter and\nsnip them out.\nLets Go!";
public float letterPause = 0.05f;
public AudioClip sound;
public GUIStyle styles;
 
private string currentWord = string.Empty;
 
private Vector3 scale;
private float originalWidth = 1024.0f;
private float originalHeight = 768.0f;
private bool isCalled;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Starts the typing coroutine once, on the first Update.
		if(!isCalled)
		{
			isCalled = true;
			StartCoroutine(TypeText());
		}
	}
 
 

 
IEnumerator TypeText () 
{
	foreach (char letter in message.ToCharArray()) 
	{
		currentWord += letter;
		if (sound) 
		{
			audio.PlayOneShot (sound);
		}
 
		// Each letter waits one frame plus letterPause.
		yield return 0;
		yield return new WaitForSeconds (letterPause);
	}
}

	 
	void OnGUI()
	{
		// Layout is authored for 1024x768. On 2048x1536 the scale is 2, so the label at (590,450)
		// is drawn at (1180,900).
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1;
		var svMat = GUI.matrix; // save current matrix
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.Label(new Rect(590,450,200,30), currentWord,styles);
		GUI.matrix = svMat; // restore matrix
		
	}
}
