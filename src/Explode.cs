/*
 * Spawns amount copies of BlastPiece at random offsets around this position, each scaled uniformly
 * between a third of scale and scale. It then pushes those that have a rigidbody outward with an
 * impulse explosion. Pieces are destroyed after five seconds, and this object after lifetime.
 */
using UnityEngine;
using System.Collections.Generic;

public class Explode : MonoBehaviour {
	
	List<GameObject> pieces = new List<GameObject>();
	public float lifetime = 3.0f;
	
	public GameObject BlastPiece;
	public int amount;
	public float scale;
	public float force;
	
	// Use this for initialization
	void Start () {
		if(BlastPiece){
			for(int i=0; i < amount; i++)
			{
				float r = Random.Range(scale/3,scale);
				GameObject piece = (GameObject) Instantiate(BlastPiece, transform.position + new Vector3(Random.Range(-2, 2),Random.Range(-2, 2), Random.Range(-2, 2)), Quaternion.identity);
				piece.transform.localScale = new Vector3(r, r, r);
				pieces.Add(piece);
				Destroy(piece, 5);
			}
		}
		for(int t=0; t < pieces.Count; t++)
		{
			if(pieces[t].rigidbody){
				pieces[t].rigidbody.AddExplosionForce(force, transform.position, 10, 0,ForceMode.Impulse);
				}
		}
		Destroy(gameObject, lifetime);
	}
}
