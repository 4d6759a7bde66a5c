/*
 * At startup, spawns a fixed set of scenery prefabs at one point ahead of this object: grass, fog,
 * two bushes and eight trees, with some copies placed at world height zero and the trees and fog
 * rotated.
 */
using UnityEngine;

public class InstantiateObjects : MonoBehaviour {
	
	public GameObject tree1;
	public GameObject tree2;
	public GameObject tree3;
	public GameObject tree4;
	public GameObject dog;
	public GameObject GrassLoader;
	public GameObject Grass1;
	public GameObject Grass2;
	public GameObject Bush;
	public GameObject fog;
	Vector3 throwPosForword;
	float playerdistance;
	/// <summary>
	/// Offset along local forward, so this object's rotation and scale change the world distance.
	/// </summary>
	private float distance = 18;
	public static bool loadtree = false;

	// Use this for initialization
	void Start () {

		// Example: at the origin, facing +Z with unit scale, this gives (0, 0, 18).
		throwPosForword = transform.TransformPoint (Vector3.forward * distance);

		// Placed at world y = 0 instead of this object's height.
		Instantiate (GrassLoader, new Vector3(throwPosForword.x, 0, throwPosForword.z), Quaternion.identity);
		Instantiate (Grass1, throwPosForword, Quaternion.identity);
		Instantiate (Grass2, throwPosForword, Quaternion.identity);
		// Offset 30 along world Z, not local forward.
		Instantiate (fog, new Vector3(throwPosForword.x, 0, throwPosForword.z + 30), Quaternion.Euler(90, 180, 0));
		Instantiate (Bush, throwPosForword, Quaternion.identity);
		Instantiate (Bush, throwPosForword, Quaternion.identity);
		// Six tree2 and two tree3 copies share one position and rotation.
		Instantiate (tree2, throwPosForword, Quaternion.Euler(90, 180, 0));
		Instantiate (tree2, throwPosForword, Quaternion.Euler(90, 180, 0));
		Instantiate (tree2, throwPosForword, Quaternion.Euler(90, 180, 0));
		Instantiate (tree2, throwPosForword, Quaternion.Euler(90, 180, 0));
		Instantiate (tree2, throwPosForword, Quaternion.Euler(90, 180, 0));
		Instantiate (tree2, throwPosForword, Quaternion.Euler(90, 180, 0));
		Instantiate (tree3, throwPosForword, Quaternion.Euler(90, 180, 0));
		Instantiate (tree3, throwPosForword, Quaternion.Euler(90, 180, 0));
			

	}
	
	// Update is called once per frame
	void Update () {

	}


}
