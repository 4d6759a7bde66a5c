/*
 * Walks a dog model around a loop of waypoints and keeps it on the active terrain. A one-time leg
 * to starttarget is followed by a repeating cycle: target2, target3, target4, back to starttarget,
 * then on to target2. Each stop plays an idle clip and pauses. Update steers toward the waypoint
 * selected by number, and the Wait coroutines set number once their delay ends.
 */
using UnityEngine;
using System.Collections;

public class DogMenu_One : MonoBehaviour {

	public Transform starttarget;
	public Transform target2;
	public Transform target3;
	public Transform target4;
	
	private Transform myTransform;
	private float distance;
	/// <summary>
	/// Current leg: 1 to 4 pick target2, target3, target4 or starttarget, and 0 means the dog
	/// stands still. It is a float but is only ever assigned whole values.
	/// </summary>
	private float number;
	public float moveSpeed = 3;
	private float rotationSpeed = 3;
	
	private bool starttar = true;
	
	// Use this for initialization
	void Start () {
	myTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
			
		Vector3 p = myTransform.position;
		float s = myTransform.localScale.y/12; 
		// Puts the dog on the ground by replacing y with the terrain height at its x and z before
		// any distance is measured.
		myTransform.position = new Vector3(p.x,Terrain.activeTerrain.SampleHeight(p),p.z);
		if(starttar==true){
			distance = (starttarget.position - myTransform.position).magnitude;
			
			if(distance>3f){
				GetComponent<Animation>().Play("walk");
				Vector3 direction = starttarget.position - myTransform.position;
				// Flattening the direction keeps LookRotation from pitching the dog toward a
				// target above or below it.
				direction.y = 0;
				// Turns only a fraction of the way each frame, about 0.05 at 60 fps, so the dog
				// curves in while the next line walks it forward.
				myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
				myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
			}
			if(distance<3f){
				GetComponent<Animation>().Play("idle_03");
				// Clearing starttar means this opening leg runs once; later returns to starttarget
				// go through number 4.
				starttar = false;
				StartCoroutine(Waitone(3f));
			}
		}
		
		if(number==1){
			distance = (target2.position - myTransform.position).magnitude;
			
			if(distance>3f){
				GetComponent<Animation>().Play("walk");
				Vector3 direction = target2.position - myTransform.position;
				direction.y = 0;
				myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
				myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
			}
			if(distance<3f){
				GetComponent<Animation>().Play("idle_02");
				StartCoroutine(Waittwo(1.8f));
				number=0;
			}
		}
		
		if(number==2){
			distance = (target3.position - myTransform.position).magnitude;
			
			// Target3 uses a 1-unit arrival radius instead of 3, so the dog gets closer before its
			// 9-second idle.
			if(distance>1f){
				GetComponent<Animation>().Play("walk");
				Vector3 direction = target3.position - myTransform.position;
				direction.y = 0;
				myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
				myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
			}
			if(distance<1f){
				GetComponent<Animation>().Play("idle_03");
				StartCoroutine(Waitthree(9f));
				number=0;
			}
		}
		
		if(number==3){
			distance = (target4.position - myTransform.position).magnitude;
			
			if(distance>3f){
				GetComponent<Animation>().Play("walk");
				Vector3 direction = target4.position - myTransform.position;
				direction.y = 0;
				myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
				myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
			}
			if(distance<3f){
				GetComponent<Animation>().Play("idle_01");
				StartCoroutine(Waitfour(1f));
				number=0;
			}
		}
			
		if(number==4){
			distance = (starttarget.position - myTransform.position).magnitude;
			
			if(distance>3f){
				GetComponent<Animation>().Play("walk");
				Vector3 direction = starttarget.position - myTransform.position;
				direction.y = 0;
				myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
				myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
			}
			if(distance<3f){
				GetComponent<Animation>().Play("idle_01");
				// After 2 seconds Waitone sets number to 1, closing the loop, and the dog heads
				// for target2 again.
				StartCoroutine(Waitone(2f));
				number=0;
			}
		}
	}
	
	/// <summary>
	/// Each Wait coroutine advances the waypoint only after its delay; number is 0 meanwhile, so
	/// each stop starts one.
	/// </summary>
	IEnumerator Waitone(float waitTime){
		yield return new WaitForSeconds(waitTime);
		number=1;
	}
	
	IEnumerator Waittwo(float waitTime){
		yield return new WaitForSeconds(waitTime);
		number=2;
	}
	
	IEnumerator Waitthree(float waitTime){
		yield return new WaitForSeconds(waitTime);
		number=3;
	}
	
	IEnumerator Waitfour(float waitTime){
		yield return new WaitForSeconds(waitTime);
		number=4;
	}
	
}
