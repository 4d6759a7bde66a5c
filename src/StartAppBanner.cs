/*
 * Adds an automatic-size StartApp banner at the bottom on start.
 */
using UnityEngine;
using StartApp;

public class StartAppBanner : MonoBehaviour {
	
	void Start () {
		StartAppWrapper.addBanner (StartAppWrapper.BannerType.AUTOMATIC,StartAppWrapper.BannerPosition.BOTTOM);
	}
}
