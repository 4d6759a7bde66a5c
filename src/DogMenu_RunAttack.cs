/*
 * Moves a dog through a waypoint loop with the same states and Wait coroutines as DogMenu_One, but
 * adds running. After a one-time walk to starttarget, it walks to target2, sprints to target3,
 * runs to target4, then walks back to starttarget and repeats from target2. Update snaps the dog
 * to terrain height, then steers toward the waypoint chosen by number. Each arrival plays an idle
 * clip, sets number to 0 and starts the coroutine that later picks the next leg.
 */
using UnityEngine;
using System.Collections;

public class DogMenu_RunAttack : MonoBehaviour {

		public Transform starttarget;
	public Transform target2;
	public Transform target3;
	public Transform target4;
	
	private Transform myTransform;
	private float distance;
	/// <summary>
	/// 0 while paused; 1 to 4 select target2, target3, target4 and starttarget, in that order.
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
		myTransform.position = new Vector3(p.x,Terrain.activeTerrain.SampleHeight(p),p.z);
		if(starttar==true){
			distance = (starttarget.position - myTransform.position).magnitude;
			
			if(distance>3f){
				GetComponent<Animation>().Play("walk");
				Vector3 direction = starttarget.position - myTransform.position;
				// Zeroing y keeps LookRotation level, so only yaw is steered.
				direction.y = 0;
				myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
				myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
			}
			if(distance<3f){
				GetComponent<Animation>().Play("idle_03");
				starttar = false;
				// starttar is cleared so this opening leg is not repeated; the loop comes back
				// here through number 4 instead.
				StartCoroutine(Waitone(1f));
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
				StartCoroutine(Waittwo(1f));
				number=0;
			}
		}
		
		if(number==2){
			distance = (target3.position - myTransform.position).magnitude;
			
			if(distance>1f){
				GetComponent<Animation>().Play("run_fast");
				Vector3 direction = target3.position - myTransform.position;
				direction.y = 0;
				myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
				// Speed here is a fixed 12 units per second, ignoring moveSpeed, which is about
				// 0.2 units per frame at 60 fps. Turning still uses rotationSpeed 3, so the sprint
				// curves wider than the walk.
				myTransform.position += myTransform.forward *12* Time.deltaTime;
			}
			if(distance<1f){
				GetComponent<Animation>().Play("idle_02");
				// Waits 5 seconds at target3 before number 3 sends the dog on to target4.
				StartCoroutine(Waitthree(5f));
				number=0;
			}
		}
		
		if(number==3){
			distance = (target4.position - myTransform.position).magnitude;
			
			if(distance>3f){
				GetComponent<Animation>().Play("run");
				Vector3 direction = target4.position - myTransform.position;
				direction.y = 0;
				myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
				// The leg to target4 runs at a fixed 8 units per second.
				myTransform.position += myTransform.forward *8* Time.deltaTime;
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
				// After 2 seconds Waitone sets number back to 1, restarting the cycle at target2.
				StartCoroutine(Waitone(2f));
				number=0;
			}
		}
	}
	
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
