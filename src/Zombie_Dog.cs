/*
 * Drives one zombie dog. It dies when its name matches the weapon's last hit. Otherwise it runs
 * forward while the shared "startrunning" preference is 1, probing ahead with three short rays for
 * the player. A ray hit switches it to attack mode, whose coroutine stops every dog's run flag,
 * may spawn blood at the player and marks the player dead. A death plays one of five clips, counts
 * the kill and disables the collider; two seconds later the dog is renamed and respawned ahead of
 * the player.
 */
using UnityEngine;
using System.Collections;

public class Zombie_Dog : MonoBehaviour {
	
	public float runSpeed = 3;
	public AudioClip dogsound;
	float rotationSpeed = 3;
	string dogname = string.Empty;
	bool deadanimation = true;
	bool startrun = false;
	bool bloodload = true;
	bool soundmode = true;
	public GameObject blood;
	bool dead ;
	int deathanimno ;
	int runstate ;
	RaycastHit hit;
	public bool attackmode ;
	public GameObject Player;

	void Awake () {
		Player = GameObject.FindGameObjectWithTag("Player");
		bloodload = true;
		// Integer Random.Range excludes its maximum, so runstate is 1 or 2 and deathanimno is 1 to
		// 5, which picks clips death_01 to death_05.
		runstate = Random.Range(1,3) ;
		deathanimno = Random.Range(1,6) ;
		attackmode = false;
		soundmode = true;
		dogname = this.transform.name;
		startrun = false;
		dead = false;
		deadanimation = true;
	}
	
	void Start () {
		bloodload = true;
		runstate = Random.Range(1,3) ;
		deathanimno = Random.Range(1,6) ;
		attackmode = false;
		dogname = this.transform.name;
		startrun = false;
		dead = false;
		deadanimation = true;
	}
	
	// Update is called once per frame
	void Update () {
		
		Vector3 forward30_r = Quaternion.AngleAxis( 30, transform.up) * transform.forward;
		Vector3 forward30_l = Quaternion.AngleAxis(-30, transform.up) * transform.forward;
		
		// The rename in waitforReload keeps a stale Weapon.objhittedname from killing the
		// respawned dog again.
		if(this.transform.name == Weapon.objhittedname)
		{
			dead = true;
		}
		// deadanimation lets this block run once per death, so the kill is counted once;
		// waitforReload sets it true again.
		if(dead && deadanimation)
		{
			transform.animation.Play("death_0" + deathanimno);
			GUI_Controller.KilledAnimals ++;
			this.transform.collider.enabled = false;
			StartCoroutine(waitforReload());
			deadanimation = false;
		}
		if(dead == false)
		{
			if(attackmode == true)
			{
				transform.animation.Play("attack_04");
				// soundmode is set true only in Awake, so the bark plays only on this instance's
				// first attack.
				if(soundmode)
				{
					audio.PlayOneShot(dogsound);
					soundmode = false;
				}
				StartCoroutine(waitforend());
			}
			
			if(attackmode == false)
			{
				// Any stored value other than 0 or 1 leaves startrun as it was.
				if(PlayerPrefs.GetInt("startrunning") == 1)
				{
					startrun = true;
				}else if(PlayerPrefs.GetInt("startrunning") == 0){
					startrun = false;
				}
				if(startrun == true)
				{
					// runstate 1 plays run_fast at runSpeed; runstate 2 plays run at a fixed 4
					// units per second.
					if(runstate == 1)
					{
						transform.animation.Play("run_fast");
						transform.position += transform.forward * runSpeed * Time.deltaTime;
						// The origin is lifted 1.8 units and moved 2 units back along world Z, not
						// along the dog's facing; each ray reaches only 1 unit.
						Vector3 rayOrigin = new Vector3 (transform.position.x, transform.position.y + 1.8f, transform.position.z -2);
						// While GUI_Controller.savePlayerDeath is true, the dog never enters
						// attack mode from here.
						if(!GUI_Controller.savePlayerDeath)
						{
							if (Physics.Raycast(rayOrigin,transform.forward,out hit,1)) 
							{
								Debug.DrawRay(rayOrigin,transform.forward,Color.red);
								if(hit.transform.gameObject.tag == "Player")
								{
									attackmode = true;
								}
							}
							if (Physics.Raycast(rayOrigin,forward30_r,out hit,1)) 
							{
								Debug.DrawRay(rayOrigin,forward30_r,Color.red);
								if(hit.transform.tag == "Player")
								{
									attackmode = true;
								}
							}
							if (Physics.Raycast(rayOrigin,forward30_l,out hit,1)) 
							{
								Debug.DrawRay(rayOrigin,forward30_l,Color.red);
								if(hit.transform.tag == "Player")
								{
									attackmode = true;
								}
							}
						}
					}else{
						transform.animation.Play("run");
						transform.position += transform.forward * 4 * Time.deltaTime;
						Vector3 rayOrigin = new Vector3 (transform.position.x, transform.position.y + 1.8f, transform.position.z -2);
						if(!GUI_Controller.savePlayerDeath)
						{
							if (Physics.Raycast(rayOrigin,transform.forward,out hit,1)) 
							{
								Debug.DrawRay(rayOrigin,transform.forward,Color.red);
								if(hit.transform.gameObject.tag == "Player")
								{
									attackmode = true;
								}
							}
							if (Physics.Raycast(rayOrigin,forward30_r,out hit,1)) 
							{
								Debug.DrawRay(rayOrigin,forward30_r,Color.red);
								if(hit.transform.tag == "Player")
								{
									attackmode = true;
								}
							}
							if (Physics.Raycast(rayOrigin,forward30_l,out hit,1)) 
							{
								Debug.DrawRay(rayOrigin,forward30_l,Color.red);
								if(hit.transform.tag == "Player")
								{
									attackmode = true;
								}
							}
						}
					}
				}
			}
		}
	}
	
	IEnumerator waitforend()
	{
		// Writing 0 stops every dog that reads startrunning, on that dog's next frame.
		PlayerPrefs.SetInt("startrunning",0);
		// bloodload is reset only in Awake and Start, so blood spawns once per instance, at the
		// player it bit.
		if(bloodload)
		{
			yield return new WaitForSeconds(0.1f);
			if(bloodload)
				Instantiate(blood,Player.transform.position,transform.rotation);
			bloodload = false;
		}
		PlayerDeath.deadplayer = true;
		attackmode = false;
	}
	
	IEnumerator waitforDestroy()
	{
		yield return new WaitForSeconds(1);
		//deactivate
		foreach(Transform child in gameObject.transform)
		{
			if(child.name == "zombie_dog_low")
			{
				child.renderer.enabled = false;
			}
			if(child.name == "Bip01")
			{
				child.gameObject.SetActive(false);
			}
		}
		
		yield return new WaitForSeconds(3);
		this.transform.name = Random.Range(10000,200000).ToString();
		
		//activate
		this.transform.collider.enabled = true;
		foreach(Transform child in gameObject.transform)
		{
			if(child.name == "zombie_dog_low")
			{
				child.renderer.enabled = true;
			}
			if(child.name == "Bip01")
			{
				child.gameObject.SetActive(true);
			}
		}
		deadanimation = true;
		dead = false;
	}
	
	IEnumerator waitforReload()
	{
		yield return new WaitForSeconds(2);
		this.transform.name = Random.Range(10000,200000).ToString();
		// Respawns within 30 units either side of the player and 60 to 80 units ahead in world Z,
		// at height 0, under a new name from 10000 to 199999.
		transform.position = new Vector3 (Player.transform.position.x + Random.Range(-30f,30f),0,Player.transform.position.z + Random.Range(60f,80f));
		this.transform.collider.enabled = true;
		deadanimation = true;
		dead = false;
	}
}
