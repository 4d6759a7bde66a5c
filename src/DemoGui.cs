using UnityEngine;

/// <summary>
/// Shows the active weapon's name and description, and returns to the menu on Escape.
/// </summary>
public class DemoGui : MonoBehaviour {
	
	public GUIText weapon;
	public GUIText description;
	public GUIText animText;

	private WeaponController controller;
	private int index;
	
	// Use this for initialization
	void Start () {
		// Font sizes scale with screen width in steps of 320 pixels; a 1280-wide screen gives
		// scale 4, so the weapon font is 32.
		int scale = Screen.width/320;
		
		controller = GameObject.FindGameObjectWithTag("Player").GetComponent<WeaponController>();
		animText.text = Strings.animNote;
		// The Demo has no start tap: the weapons fire only while gamestart is false.
		GUI_Controller.gamestart = false;
		
		weapon.fontSize = 8*scale;
		description.fontSize = 5*scale;
		animText.fontSize = 4*scale;
		
	}
	
	// Update is called once per frame
	void Update () {
		index = controller.GetIndex();
		if(controller){
			weapon.text = controller.weapons[index].name;
			// Strings.weaponDesc must have an entry for every index the controller can report.
			description.text = Strings.weaponDesc[index];
		}
		if(Input.GetKeyUp(KeyCode.Escape))
			Application.LoadLevel("Menu");
	}
}
