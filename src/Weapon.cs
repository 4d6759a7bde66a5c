/*
 * Runs one player weapon. OnGUI turns mouse input into Fire calls while GUI_Controller.gamestart
 * is false, draws a crosshair, and marks a locked target. Fire is rate-limited and either raycasts
 * from Head, with ten pellets for a shotgun, applying damage, pushes and GenericBullet visuals, or
 * launches BulletPrefab as a projectile carrying data for Explosive and MissileGuidance. Each shot
 * kicks the slider, torque and camera recoil, which Update eases back.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Weapon : MonoBehaviour {

	Vector3 scalegui;
	/// <summary>
	/// Static, so it is shared by all weapons: GenericBullet writes the name of the last Dog or
	/// maleZombie it marked, and Start clears it.
	/// </summary>
	public static string objhittedname = string.Empty;
	public enum AmmoType{Raycast, Projectile};
	public enum WeaponType{Pistol,Rifle,Shotgun,GatlingGun,GrenadeLauncher,MissileLauncher};
	public WeaponType weaponType;
	public AmmoType ammoType;
	public int Damage = 50;
	public int Force = 10;
	public int launchForce = 50;
	public float recoilSpeed = 1;
	float initRecoilSpeed = 0.2f;
	public float recoilVertical = 0.1f;
	public float sliderDis = 0.2f;
	public float sliderSpeed = 1;
	float initSliderSpeed = 0.49f;
	int bulletsIn1Shot = 1;
	
	public float errorLimit = 0.5f;
	
	public GameObject BulletPrefab;
	public GameObject BulletSpawnPoint;
	public GameObject MuzzleFlashPrefab;
	public GameObject MovableModel;
	public GameObject Head;
	/// <summary>
	/// Spread for raycast shots, where each axis gets a random offset within plus or minus
	/// disperse/100. Shotguns set it to errorLimit on every shot, automatic weapons grow it while
	/// firing, and releasing the left button zeroes it.
	/// </summary>
	public float disperse;
	public float FireRate = 0.05f;
	public bool recoil = true;
	
	public Texture2D crosshairTexture;
	public Texture2D lockedTexture;
	
	Vector3 reloadOffset, reloadOffsetWorld, newPos, newDir, newDirCam, newPosMovable;
	
	public float sliderTorque;
	float currentTorque, refVel;
	
	RaycastHit hit;
	GameObject flash;
	
	AudioSource audioSource;
	public AudioClip[] ShootingSounds;
	
	float FireTimeStamp;
	bool automatic;
	float initFOV = 60;
	
	public bool zoomable;
	
	public bool lockTarget;
	public float lockDistance = 400;
	public string[] enemyTags;
	Vector3 lockGuiNoise = Vector3.zero;
	GameObject target;
	
	RaycastHit[] targets = new RaycastHit[10];
	
	
	const float originalWidth = 1024.0f;
	const float originalHeight = 768.0f;

	// Use this for initialization
	void Start () 
	{
		objhittedname = string.Empty;
		if(weaponType == WeaponType.Shotgun)
		{
			bulletsIn1Shot = 10;
		}else{
			bulletsIn1Shot = 1;
		}
		audioSource = gameObject.AddComponent<AudioSource>();
		initFOV = Camera.main.fieldOfView;
		if(weaponType == WeaponType.Rifle || weaponType == WeaponType.GatlingGun)
		{
			automatic = true;
		}
		
		StartCoroutine("Noises");
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetMouseButtonUp(0))
			disperse = 0;
		
		if(lockTarget)
		{
			LocateTarget();
		}
		
		if(recoil)
		{
			RecoilRecovery();
		}
		
		//Slider mechanic
		if(sliderDis > 0 && MovableModel)
		{
			// Each frame lerps the slider from its current position plus the kick offset toward
			// its parent's position. The fraction initSliderSpeed/sliderSpeed grows from 0.2, so
			// with sliderSpeed 1 the slider is back after about 0.8 seconds.
			Vector3 initPosition = MovableModel.transform.parent.position; //Needs a parent transform for the slider.
			
			if(initSliderSpeed < sliderSpeed)
			{
				
				reloadOffsetWorld = transform.TransformDirection(reloadOffset);
				newPosMovable = MovableModel.transform.position+reloadOffsetWorld;
				MovableModel.transform.position = Vector3.Lerp(newPosMovable,initPosition,(initSliderSpeed/sliderSpeed));
			
				initSliderSpeed += Time.deltaTime;
			}
		}
		
		//Torque mechanic
		if(currentTorque > 0 && MovableModel)
		{
			MovableModel.transform.Rotate(new Vector3(0,0,currentTorque));
			// SmoothDamp eases the per-frame roll, in degrees, toward zero with a half-second
			// smoothing time.
			currentTorque = Mathf.SmoothDamp(currentTorque,0,ref refVel, 0.5f);
		}
	}
	
	public void Fire()
	{
		// A shot happens only once Time.time passes the stamp, which is then pushed FireRate
		// seconds ahead; a FireRate of 0.05 allows at most 20 shots per second.
		if(Time.time > FireTimeStamp){
			
		FireTimeStamp = Time.time + FireRate;
		
		if(weaponType == WeaponType.Shotgun)
		{
			disperse = errorLimit;
		}
	
		Vector3 bulletSpawnPos;
		Quaternion bulletSpawnRot;	
			
			if(BulletSpawnPoint){
				bulletSpawnRot = BulletSpawnPoint.transform.rotation;
				bulletSpawnPos = BulletSpawnPoint.transform.position;
			}else{
				bulletSpawnPos = transform.position;
				bulletSpawnRot = transform.rotation;
			}
		
		if(ammoType == AmmoType.Raycast ){
			
			int _hitcount = 0;
			for(int i=0; i< bulletsIn1Shot; i++)	//Handling shotgun...
			{
				// The random offset is divided by 100 and added to Head's unit forward vector, so
				// with disperse 0.5 each component shifts by at most 0.005.
				Vector3 dispVector = new Vector3(Random.Range(-disperse,disperse), Random.Range(-disperse,disperse), Random.Range(-disperse,disperse))/100;
				Vector3 direction = Head.transform.forward + dispVector;
				
				if(Physics.Raycast(Head.transform.position, direction, out hit))	//Physics raycast...
				{
					Debug.DrawLine(transform.position, hit.point);
					
					if(weaponType == WeaponType.Shotgun)
					{
						targets[_hitcount] = hit;
						_hitcount++;
					}
					
					//Receive damage if the hit player has Health script
					if(hit.transform.GetComponent<Health>()){
						hit.transform.GetComponent<Health>().ReduceHealth(Damage);
					}
					
					//Hit force addition if the hit player has rigidbody. This means that the item is rigid one.
					if(hit.rigidbody)
					{
						
						// The push follows the weapon's forward axis rather than the ray
						// direction, with Force as its magnitude, and is applied at the hit point.
						Vector3 forceVector = new Vector3(Force * transform.forward.x, Force * transform.forward.y, Force * transform.forward.z);
						hit.rigidbody.AddForceAtPosition(forceVector, hit.point);
					}
					
					//BulletPrefab with hip or ads fire position.
					if(BulletPrefab){
						GameObject bullet = (GameObject)Instantiate(BulletPrefab, bulletSpawnPos, bulletSpawnRot);
						bullet.GetComponent<GenericBullet>().target = hit;
						bullet.transform.parent = transform;
					}
						
				}
				else{	//if raycast failed...
					
					if(BulletPrefab){
						GameObject bullet = (GameObject)Instantiate(BulletPrefab, bulletSpawnPos, bulletSpawnRot);
						bullet.transform.parent = transform;
					}
					
				}
			}
		}
		
		//Handling a projectile weapon.
		if(ammoType == AmmoType.Projectile && BulletPrefab)
		{
			GameObject bullet = (GameObject)Instantiate(BulletPrefab, bulletSpawnPos, bulletSpawnRot);
			bullet.rigidbody.AddForce(bullet.transform.forward*launchForce, ForceMode.Impulse);
			
			if(bullet.GetComponent<Explosive>())
			{
				Explosive explosive = bullet.GetComponent<Explosive>();
				explosive.damage = Damage;
				explosive.force = Force;
			}
			
			if(bullet.GetComponent<MissileGuidance>())
			{
				MissileGuidance missile = bullet.GetComponent<MissileGuidance>();
				missile.target = target;
				missile.owner = transform;
				missile.enemyTags = enemyTags;
				missile.lockTarget = lockTarget;
				missile.lockDistance = lockDistance;
			}
		}
		
		//MuzzleFlash effects.
		if(MuzzleFlashPrefab)
		{
			flash = (GameObject)Instantiate(MuzzleFlashPrefab, bulletSpawnPos, bulletSpawnRot);
			flash.transform.parent = transform;
		}
		
		MovableEffect();
		
		if(automatic)
		{
			// Automatic fire widens the spread on each shot by 25 times the frame time, capped at
			// errorLimit; at 60 frames per second a shot adds about 0.42.
			disperse += Time.deltaTime*25;
			disperse = Mathf.Clamp(disperse, 0, errorLimit);
		}
		
		if(recoil)
		{
			initRecoilSpeed = 0.2f;
			// Recoil tilts the aim up by half of recoilVertical, and RecoilRecovery then lerps
			// Head back toward the root's forward.
			newDirCam = Head.transform.forward + new Vector3(0,recoilVertical/2,0);
		}
		
		//Sounds used in the shooting moment.
		if(ShootingSounds.Length > 0)
		{
			audioSource.PlayOneShot(ShootingSounds[Random.Range(0,ShootingSounds.Length)]);
		}
		}	
	}
	
	IEnumerator Noises()
	{
		if(target)
		{
			// Random pixel offset for the lock marker: x is 0 to 3 and y and z are 0 or 1, because
			// the int overload of Random.Range excludes its maximum.
			lockGuiNoise = new Vector3(Random.Range(0,4), Random.Range(0,2), Random.Range(0,2));
		}
		yield return new WaitForSeconds(Random.Range(0,3)*0.1f);
		StartCoroutine("Noises");
	}
	
	void OnGUI()
	{
		scalegui.x = Screen.width / originalWidth;
		scalegui.y = Screen.height / originalHeight;
		scalegui.z = 1;
		var svMat = GUI.matrix; // save current matrix
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scalegui);
		
		// With the Movement preference at 1 a click anywhere fires. Otherwise a click fires only
		// when its x divided by scalegui.x lies between 207 and 816 in the 1024-wide space.
		// Automatic weapons fire while the button is held; the others fire once per press.
		if(!GUI_Controller.gamestart)
		{
			if(PlayerPrefs.GetInt("Movement")==1)
			{
				if(automatic)
					{
						if(Input.GetMouseButton(0))
						Fire();
					}else{
						if(Input.GetMouseButtonDown(0))
						Fire();
					}
			}
			else
			{
				if(automatic)
				{
					if(Input.GetMouseButton(0))
					{
						Vector3 v = Input.mousePosition / scalegui.x;
						if(v.x > 207 && v.x < 816)
							Fire();
					}
				}else{
					if(Input.GetMouseButtonDown(0))
					{
						Vector3 v = Input.mousePosition / scalegui.x;
						if(v.x > 207 && v.x < 816)
							Fire();
					}
				}
			}
		
		}
		// The matrix is restored first so the crosshair and marker use raw screen pixels; the
		// crosshair is drawn centred at half its texture size.
		GUI.matrix = svMat; // restore matrix
		//Draw GUI after cleaning the matrix.
		GUI.DrawTexture(new Rect(Screen.width/2 - crosshairTexture.width/4, Screen.height/2 - crosshairTexture.height/4, crosshairTexture.width/2, crosshairTexture.height/2), crosshairTexture);
	
	//Show the target locked point.
		if(target && lockedTexture)	//Clue point when target is located.
		{
			// The lock is dropped when the target is behind the weapon or projects off screen.
			if(Vector3.Dot(transform.forward, target.transform.position- transform.position) > 0)
			{
				Vector3 tpos = Camera.main.WorldToScreenPoint(target.transform.position);
				Rect check = new Rect(0,0,Screen.width,Screen.height);
				if(check.Contains(tpos))
				{
					float dist = Vector3.Distance(transform.position, target.transform.position);
					if(dist > lockDistance)
					dist = lockDistance;
					float f = ((lockDistance - dist) / (lockDistance*2)) * 0.9f + 0.1f;
					tpos += lockGuiNoise;
					GUI.DrawTexture(new Rect(tpos.x-(lockedTexture.width*f/2), Screen.height - tpos.y-(lockedTexture.height*f/2), lockedTexture.width*f , lockedTexture.height*f), lockedTexture);
				}
				else
				{
					target = null;
				}
			}
			else
			{
				target = null;
			}
		}
	}
	
	void LocateTarget()	//Aiming assistance...
	{
		// Searches only when no target is held: a ray from Head, up to lockDistance long, locks
		// onto the hit object if its tag is in enemyTags. A right-button press clears the lock,
		// even one found in the same frame.
		if(!target)
		if(Physics.Raycast(Head.transform.position, Head.transform.forward, out hit, lockDistance))
		{
			foreach(string t in enemyTags)
			{
				if(hit.transform.tag == t)
				{
					target = hit.transform.gameObject;
					break;
				}
			}
		}
		if(Input.GetMouseButtonDown(1))
		{
			target = null;
		}
	}
	
	void MovableEffect()
	{
		if(MovableModel)
		{
			if(sliderDis > 0)	//If there is a slider on the weapon.. Needs a object as a child of the weapon. ex) slider
			{
					// The slider kick restarts progress at 0.2 and sets an offset of sliderDis
					// backward along the local z axis, which Update then eases out.
					initSliderSpeed = 0.2f;
					reloadOffset = new Vector3(0,0, -sliderDis);
					reloadOffsetWorld = transform.TransformDirection(reloadOffset);
					newPosMovable = MovableModel.transform.position+reloadOffsetWorld;
			}
			if(sliderTorque > 0)	//If there is torque mechanis on the weapon... Slider need to be rotated, when the torque is given.. ex) slider
			{
				currentTorque = sliderTorque;
			}
		}
	}
	
	void RecoilRecovery()
	{
			//Recoil calculation...
			Vector3 forward = transform.root.forward;
		
			// While initRecoilSpeed is below recoilSpeed, each frame recomputes the raised
			// direction from Head's current forward and lerps it toward the root's forward by
			// initRecoilSpeed/recoilSpeed.
			if(initRecoilSpeed < recoilSpeed)
			{
				newDirCam = Head.transform.forward + new Vector3(0,recoilVertical/2,0);
				Head.transform.forward = Vector3.Lerp(newDirCam,forward,(initRecoilSpeed/recoilSpeed));
				initRecoilSpeed += Time.deltaTime;
			}
	}
}
