using UnityEngine;
using System.Collections;

public class Destroy : MonoBehaviour {

	GameObject player;

	void Awake(){
		player = GameObject.FindGameObjectWithTag ("Player");
	}

	// Use this for initialization
	void Start () {
	StartCoroutine(waitforDestroy ());
    }
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Counts four seconds from Start, then destroys the whole GameObject this script is on.
	/// </summary>
	IEnumerator waitforDestroy(){
		yield return new WaitForSeconds(4f);
		Destroy(gameObject);
	}

}
