/*
 * A trigger that recycles objects passing it by moving them 40 to 80 units ahead of it in world Z.
 * Dogs move when TreeLoad.prefabno is 3 or 5, trees when it is 2 or 5, and male zombies when it is
 * 4 or 5.
 */
using UnityEngine;

public class dead_OnCollision : MonoBehaviour {
	int no = 1;
	bool nostatus = true;
	void Start () {
		no = 1;
		nostatus = true;
	}
	void OnTriggerEnter(Collider col) 
	{
		if(col.transform.tag == "Dog")
		{
			if(TreeLoad.prefabno == 3)
			{
				col.transform.position = new Vector3(transform.position.x + Random.Range(-30f , 30f)  ,0,transform.position.z + Random.Range(40f , 80f));
			}
			if(TreeLoad.prefabno == 5)
			{
				col.transform.position = new Vector3(transform.position.x + Random.Range(-30f , 30f)  ,0,transform.position.z + Random.Range(40f , 80f));
			}
		}
		if(col.transform.tag == "Tree")
		{
			nostatus = true;
			if(TreeLoad.prefabno == 2)
			{
				// Trees are placed at height 5.47, while dogs and zombies go to height 0.
				col.transform.position = new Vector3(transform.position.x + Random.Range(-25f , 25f)  ,5.47f ,transform.position.z + Random.Range(40f , 80f));
			}
			if(TreeLoad.prefabno == 5 && nostatus)
			{
				// With prefabno 5, no alternates successive trees between 2 to 35 units right and
				// up to 30 units left.
				if(no == 1)
				{
					col.transform.position = new Vector3(transform.position.x + Random.Range(2f , 35f)  ,5.47f,transform.position.z + Random.Range(40f , 80f));
					no = 2;
					nostatus = false;
				}else{
					col.transform.position = new Vector3(transform.position.x + Random.Range(0f , -30f)  ,5.47f,transform.position.z + Random.Range(35f , 80f));
					no = 1;
					nostatus = false;
				}
			}
		}
		if(col.transform.tag == "maleZombie")
		{
			if(TreeLoad.prefabno == 4)
			{
				col.transform.position = new Vector3(transform.position.x + Random.Range(-25f , 35f)  ,0,transform.position.z + Random.Range(40f , 80f));
			}
			if(TreeLoad.prefabno == 5)
			{
				col.transform.position = new Vector3(transform.position.x + Random.Range(-25f , 35f)  ,0,transform.position.z + Random.Range(40f , 80f));
			}
		}
	}
}
