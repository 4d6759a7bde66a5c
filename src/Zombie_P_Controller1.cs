/*
 * Each frame plays "walk", turns smoothly toward the assigned player on the horizontal plane, and
 * moves forward 1.5 units per second.
 */
using UnityEngine;

public class Zombie_P_Controller1 : MonoBehaviour {
	public Transform player;
	private Transform myTransform;
	
	void Start () 
	{
		myTransform = transform;
	}
	
	void Update ()
	{
		animation.Play("walk");
		Vector3 targetDir = player.position - myTransform.position;
		targetDir.y = 0;
		// The Slerp factor 3 * deltaTime closes about 5% of the remaining angle per frame at 60
		// fps.
		myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(targetDir), 3 * Time.deltaTime);
		
		myTransform.position += myTransform.forward * 1.5f * Time.deltaTime;
	}
}
