/*
 * Blows up on a timer after lifeTime seconds, or earlier on its first collision when detonation is
 * CollisionBased. Detonate damages every Health and pushes every rigidbody within blastRadius,
 * spawns Effect, then destroys itself. The hidden force and damage are filled in by the Weapon
 * that launches it, and MissileGuidance can also call Detonate.
 */
using UnityEngine;

public class Explosive : MonoBehaviour {
	
	public Detonation detonation;
	public GameObject Effect;
	[HideInInspector]
	public int force,damage;
	public float blastRadius;
	
	public float lifeTime = 3;

	// Use this for initialization
	void Start () {
		
		Invoke("Detonate",lifeTime);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter(Collision col)
	{
		if(detonation == Detonation.CollisionBased){
			Detonate();
		}
	}
	
	public void Detonate()
	{
		Collider[] colliders = Physics.OverlapSphere(transform.position, blastRadius);
		
		foreach(var nearObject in colliders)
		{
			
			if(nearObject.GetComponent<Health>())
			{
				nearObject.GetComponent<Health>().ReduceHealth(damage);
			}
			
			if(nearObject.rigidbody)
			{
				nearObject.rigidbody.AddExplosionForce(force, transform.position, blastRadius, 1, ForceMode.Impulse);
			}
		}
		
		if(Effect){
			Instantiate(Effect, transform.position, Quaternion.identity);
		}
		
		Destroy(gameObject);
	}
	
	public enum Detonation{TimeBased, CollisionBased, DetonatorBased}
}
