/*
 * Pushes the body once on wake with forceAdd plus a random relative force of up to ±50 on each
 * axis.
 */
using UnityEngine;

public class DeadBodyScript : MonoBehaviour {
	float forceRandomness = 50f;
	Vector3 forceAdd;
	// Use this for initialization
	void Awake () {	
		rigidbody.AddRelativeForce(forceAdd + new Vector3((Random.value * 2 -1) * forceRandomness,(Random.value * 2 -1) * forceRandomness,(Random.value * 2 -1) * forceRandomness));
	}
}
