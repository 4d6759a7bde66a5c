/*
 * Loads a StartApp interstitial, then shows it 2.75 seconds after start.
 */
using UnityEngine;
using System.Collections;
using StartApp;

public class StartAppInterstitial : MonoBehaviour {
	
	IEnumerator Start () {
		StartAppWrapper.loadAd ();
		yield return new WaitForSeconds(2.75f);
		StartAppWrapper.showAd ();
	}
}
