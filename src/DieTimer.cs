/*
 * Destroys its GameObject dieTime seconds after Start, through a delayed Invoke.
 */
using UnityEngine;

public class DieTimer : MonoBehaviour {
	
	private float t;
	
	public float dieTime = 10;
	
	// Use this for initialization
	void Start () {
		Invoke("Kill", dieTime);
	}
	
	void Kill()
	{
		Destroy(gameObject);
	}

}
