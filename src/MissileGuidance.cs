/*
 * Steers a missile launched by Weapon, which fills the hidden fields. Each physics step sets
 * velocity along the missile's forward axis and grows speed toward maxSpeed. After activateTime,
 * Guide turns the nose toward target. With lockTarget set and no target, Guide instead takes the
 * first object found with one of enemyTags. Coming within safeDistance of the target detonates an
 * attached Explosive.
 */
using UnityEngine;

public class MissileGuidance : MonoBehaviour {

	public Texture2D lockedTexture;
	
	[HideInInspector]
	public GameObject target;
	[HideInInspector]
	public Transform owner;
	public float activateTime = 2;
	public float maxAngle = 10;
	public float speed = 2500, maxSpeed = 5500, speedFactor = 750;
	public float safeDistance = 5;
	
	float startTime;
	[HideInInspector]
	public string[] enemyTags;
	[HideInInspector]
	public bool lockTarget;
	[HideInInspector]
	public float lockDistance;
	bool selfLocated;
	
	// Use this for initialization
	void Start () {
		startTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Time.time > startTime + activateTime){
			Guide();	
		}
	}
	
	void FixedUpdate()
	{
	
		// Speed is scaled by fixedDeltaTime, so with a 0.02-second step a speed of 2500 gives 50
		// units per second.
		rigidbody.velocity = transform.forward * speed * Time.fixedDeltaTime;
		
		//ExpDetonator
		if(target && Vector3.Distance(transform.position, target.transform.position) < safeDistance && GetComponent<Explosive>()){
			GetComponent<Explosive>().Detonate();	
		}
		
		if(speed < maxSpeed){
			speed += speedFactor * Time.fixedDeltaTime;	
		}
	}
	
	void Guide()
	{
		if(target){
			Quaternion lookRot = Quaternion.LookRotation(target.transform.position - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, lookRot, maxAngle * Time.deltaTime);
		}
		else{
			if(lockTarget)
			{
				foreach(string tag in enemyTags)
				{
					target = GameObject.FindGameObjectWithTag(tag);
					if(target)
					{
						selfLocated = true;
						break;
					}
				}
			}
		}
	}
	
	void OnGUI()
	{
		if(target && selfLocated && lockedTexture)	//Clue point when target is located.
		{
			if(Vector3.Dot(owner.forward, target.transform.position- owner.position) > 0)
			{
				Vector3 tpos = Camera.main.WorldToScreenPoint(target.transform.position);
				Rect check = new Rect(0,0,Screen.width,Screen.height);
					if(check.Contains(tpos))	{
				float dist = Vector3.Distance(owner.position, target.transform.position);
				if(dist > lockDistance)
					dist = lockDistance;

				// Marker scale is 0.55 with the owner at the target and 0.1 at lockDistance or
				// beyond; with lockDistance 400, a distance of 200 gives 0.25 * 0.9 + 0.1 = 0.325.
				float f = ((lockDistance - dist) / (lockDistance*2)) * 0.9f + 0.1f;

				GUI.DrawTexture(new Rect(tpos.x-(lockedTexture.width*f/2), Screen.height - tpos.y-(lockedTexture.height*f/2), lockedTexture.width*f , lockedTexture.height*f), lockedTexture);
				}
			}
		}
	}
}
