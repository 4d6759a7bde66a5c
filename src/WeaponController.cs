/*
 * Keeps one entry of weapons active, chosen from the stored weapon preference. Values 1 to 4
 * select indices 0 to 3; any other value leaves every weapon's active state untouched, while
 * GetIndex still reports 0. The activation method enables only the entry at pos and disables the
 * rest.
 */
using UnityEngine;

public class WeaponController : MonoBehaviour 
{
    public GameObject[] weapons;
    private int index;

    Camera cam;
    float camFOV = 60;
	// Use this for initialization
	void Start () 
    {
        index = 0;
        cam = Camera.main;
        camFOV = cam.fieldOfView;
		
		if(PlayerPrefs.GetInt("weapon")==1)
		{
			index=0;activation(index);
            cam.fieldOfView = camFOV;
		}
		else if(PlayerPrefs.GetInt("weapon")==2)
		{
			index=1;activation(index);
            cam.fieldOfView = camFOV;
		}
		else if(PlayerPrefs.GetInt("weapon")==3)
		{
			index=2;activation(index);
            cam.fieldOfView = camFOV;
		}
		else if(PlayerPrefs.GetInt("weapon")==4)
		{
			index=3;activation(index);
            cam.fieldOfView = camFOV;
		}
	}
	
	// Update is called once per frame
	void Update () 
    {
    }
	
    void activation(int pos)
    {
        for(int i=0; i<weapons.Length;i++)
        {
            if( i != pos)
                weapons[i].SetActive(false);
            else
                weapons[i].SetActive(true);
        }
    }

    public int GetIndex()
    {
        return index;
    }
}
