/*
 * Moves objects that enter this trigger to a point 40 to 80 units ahead of this object in z (35 to
 * 80 in one case), with a random x offset. Which tags get moved depends on the static
 * TreeLoad.prefabno: dogs on 3 or 5, trees on 2 or 5, and male zombies on 4 or 5.
 */
using UnityEngine;

public class Destroy_OnCollision : MonoBehaviour {

	public Transform player;

	int no=1;

	bool nostatus = true;

	// Use this for initialization
	void Start () {
		no=1;
		nostatus = true;
	}

	void OnTriggerEnter (Collider col) {
		if(col.transform.tag=="Dog"){
			if(TreeLoad.prefabno==3){
				col.transform.position = new Vector3(transform.position.x+Random.Range(-30f,30f),0,transform.position.z+Random.Range(40f,80f));
			}
			if(TreeLoad.prefabno==5){
				col.transform.position = new Vector3(transform.position.x+Random.Range(-30f,30f),0,transform.position.z+Random.Range(40f,80f));
			}
		}
		if(col.transform.tag=="Tree"){
			nostatus=true;
			if(TreeLoad.prefabno==2){
				col.transform.position = new Vector3(transform.position.x+Random.Range(-25f,25f),5.47f,transform.position.z+Random.Range(40f,80f));
			}
			if(TreeLoad.prefabno==5 && nostatus==true){
				// On prefabno 5, successive trees alternate sides through no: 1 puts the tree 2 to
				// 35 units right, and 2 puts it 0 to 30 units left.
				if(no==1){
					col.transform.position = new Vector3(transform.position.x+Random.Range(2f,35f),5.47f,transform.position.z+Random.Range(40f,80f));	
					no=2;
					nostatus=false;
				}else{
					col.transform.position = new Vector3(transform.position.x+Random.Range(0f,-30f),5.47f,transform.position.z+Random.Range(35f,80f));
					no=1;
					nostatus=false;
				}
			}
		}
		if(col.transform.tag=="maleZombie"){
			if(TreeLoad.prefabno==4){
				col.transform.position = new Vector3(transform.position.x+Random.Range(-25f,35f),0,transform.position.z+Random.Range(40f,80f));
			}
			if(TreeLoad.prefabno==5){
				col.transform.position = new Vector3(transform.position.x+Random.Range(-25f,35f),0,transform.position.z+Random.Range(40f,80f));
			}
		}
	}
		
}
