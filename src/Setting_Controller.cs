/// <summary>
/// Flag the settings screen sets: settingLevel makes the menu skip its intro.
/// </summary>
public class Setting_Controller {

	public static bool settingLevel;
}
