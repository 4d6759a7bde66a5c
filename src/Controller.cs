/*
 * Each frame, adds up how far this object has moved, publishes the whole-unit total in a static
 * field, picks a TreeLoad prefab tier from it, and sends one analytics event on passing 500 and on
 * passing 1000 units.
 */
using UnityEngine;


public class Controller : MonoBehaviour {

	Vector3 previousPosition;
	float cumulatedDistance;
	public static int travelleddistance;
	bool score100=true;
	bool score200=true;
	bool score500=true;
	bool score1000=true;

	void Awake () {
		score500 = true;
		score1000 = true;
		// Seeding the position here makes the first Update add zero distance.
		previousPosition = transform.position;
	}

	void Update () {
		cumulatedDistance += Vector3.Distance (transform.position, previousPosition);
		travelleddistance=(int)cumulatedDistance;
		previousPosition = transform.position;

	
		// Bands have inclusive upper bounds; for example, 90 units selects tier 3.
		if (travelleddistance <= 20) {
			TreeLoad.prefabno = 1;
		} else if (travelleddistance > 20 && travelleddistance <= 80) {
			TreeLoad.prefabno = 2;
		} else if (travelleddistance > 80 && travelleddistance <= 500) {
			TreeLoad.prefabno = 3;
		} else if (travelleddistance > 500 && travelleddistance <= 1000) {
			TreeLoad.prefabno = 4;
		} else {
			TreeLoad.prefabno = 5;
		}
		// Clearing the flag keeps this event to once per instance.
		if(travelleddistance>=500&&score500){

			Analytics.gua.sendEventHit("Achievement500m"," Above 500m","Distance",travelleddistance);
			score500=false;
		}
		if(travelleddistance>=1000&&score1000){
			Analytics.gua.sendEventHit("Achievement1000m"," Above 1000m","Distance",travelleddistance);
			score1000=false;
		}
			
			


	}
}
