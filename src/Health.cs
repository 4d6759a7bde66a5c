/*
 * Tracks hit points; the first time ReduceHealth takes HP to zero or below, it spawns
 * destroyEffect and destroys the object.
 */
using UnityEngine;

public class Health : MonoBehaviour {
	
	public int HP = 100;
	bool dead;
	public GameObject destroyEffect;

	public void ReduceHealth (int damage) {
		
		HP -= damage;
		
		if(HP <= 0 && !dead)
		{
			Die();
		}
	}
	
	void Die()
	{
		dead = true;
		
		if(destroyEffect)
			Instantiate(destroyEffect, transform.position, transform.rotation);
		
		Destroy(gameObject);
	}
}
