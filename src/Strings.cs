/// <summary>
/// Texts shown by the weapons demo: a note, and one description per weapon of the Demo's
/// WeaponController, in its order.
/// </summary>
public class Strings {

	public static string animNote = "Click to fire. Escape returns to the menu.";

	public static string[] weaponDesc = {
		"A light sidearm: one shot per click.",
		"An automatic rifle: hold to fire, the spread grows while held.",
		"A shotgun: ten pellets at full spread.",
		"A missile launcher: locks the target under the crosshair, right click clears it."
	};
}
