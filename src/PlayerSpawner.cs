using UnityEngine;

/// <summary>
/// Spawns the player prefab and keeps the cursor locked.
/// </summary>
public class PlayerSpawner : MonoBehaviour {
	
	public GameObject prefab;
	
	// Use this for initialization
	void Start () {
		if(prefab){
			Instantiate(prefab);
		}
		Screen.lockCursor = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			// Clicking relocks the cursor after it has been released, for example by Escape.
			Screen.lockCursor = true;
		}
	}
}
