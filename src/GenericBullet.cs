/*
 * Visual bullet that lives dieTime seconds from Awake. Start runs after Weapon.Fire has assigned
 * target, while Awake runs during Instantiate. If the hit object is tagged Dog or maleZombie,
 * Start places bulletHoleDecal just off the surface facing along the normal, and records the
 * object's name in Weapon.objhittedname.
 */
using UnityEngine;

public class GenericBullet : MonoBehaviour {
	
	private float t;
	public RaycastHit target;
	public GameObject bulletHoleDecal;
	
	public float decalDistance = 0.1f;
	public int dieTime = 2;
	
	// Use this for initialization
    void Awake()
	{
		t = Time.time;
	}
	
	void Start () {
		if(target.transform){
			if(target.transform.tag == "Dog")
			{
				Instantiate(bulletHoleDecal, target.point + target.normal * decalDistance, Quaternion.LookRotation(target.normal));
				Weapon.objhittedname=target.transform.name;
			}
			if(target.transform.tag == "maleZombie")
			{
				Instantiate(bulletHoleDecal, target.point + target.normal * decalDistance, Quaternion.LookRotation(target.normal));
				Weapon.objhittedname=target.transform.name;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.time - t >= dieTime)
		{
			Destroy(gameObject);
		}
	}
}
