/*
 * Sets TreeLoad.loadtree to true when a collider tagged Player enters.
 */
using UnityEngine;

public class GrassLoading : MonoBehaviour {

	void OnTriggerEnter(Collider col) {
		if (col.transform.tag == "Player") {
			TreeLoad.loadtree = true;
		}
	}
}
