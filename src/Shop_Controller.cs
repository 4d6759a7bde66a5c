/// <summary>
/// Flags the shop screens set: giftbg picks shop_BG's gift background, shopLevel makes the menu
/// skip its intro.
/// </summary>
public class Shop_Controller {

	public static bool giftbg;
	public static bool shopLevel;
}
