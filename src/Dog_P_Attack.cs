/*
 * Makes a dog chase player every frame: it plays walk, turns toward the player in the horizontal
 * plane, and steps forward 2 units per second with no stopping distance.
 */
using UnityEngine;

public class Dog_P_Attack : MonoBehaviour {

		public Transform player;
		
		private Transform myTransform;

	// Use this for initialization
	void Start () {
		
	myTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		GetComponent<Animation>().Play("walk");
				Vector3 direction = player.position - myTransform.position;
				direction.y = 0;
				myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(direction),3 * Time.deltaTime);
				myTransform.position += myTransform.forward * 2 * Time.deltaTime;
	}
}
