using UnityEngine;

/// <summary>
/// On the player. Ends the run once a dog has bitten it (deadplayer) or it runs into a tree with no
/// gear left; GUI_Controller's save-me block undoes what Die does.
/// </summary>
public class PlayerDeath : MonoBehaviour {

	public static bool deadplayer;
	public GameObject deadBody; // Prefab tagged DeadPlayer, with DeadBodyScript and a Rigidbody
	public GameObject screamSound;
	public GameObject DogEatingSound;

	void Start () {
		deadplayer = false;
	}

	void Update () {
		if(deadplayer)
		{
			Die();
		}
	}

	/// <summary>
	/// Each piece of gear takes one tree: it costs one letter of "access_", so its HUD icon goes.
	/// </summary>
	void OnTriggerEnter (Collider col) {
		if(col.transform.tag == "Tree")
		{
			if(GUI_Controller.safeCollision > 0)
			{
				GUI_Controller.safeCollision--;
				PlayerPrefs.SetString("access_", PlayerPrefs.GetString("access_").Substring(1));
			}
			else
			{
				GUI_Controller.treeCollision = true;
				deadplayer = true;
			}
		}
	}

	void Die () {
		GetComponent<CharacterController>().enabled = false;
		Instantiate(deadBody, transform.position, transform.rotation);
		screamSound.SetActive(true);
		DogEatingSound.SetActive(true);
		SceneFadeInOut.endStarting = true;
		GUI_Controller.missionfailed = true;
		// An inactive player gets no more calls, so Die runs once until the revive.
		gameObject.SetActive(false);
	}
}
