// Stand-in for the StartApp ad SDK: it shows no ads, it prints what it would do.
using UnityEngine;

namespace StartApp
{
	public static class StartAppWrapper
	{
		public enum BannerType { AUTOMATIC }
		public enum BannerPosition { BOTTOM }

		public static void loadAd() => Host.Log("StartApp: interstitial loaded");
		public static void showAd() => Host.Log("StartApp: interstitial shown");
		public static void addBanner(BannerType type, BannerPosition position) => Host.Log($"StartApp: {type} banner added at the {position}");

		/// <summary>Shows no ad on Back, so it returns false and the app handles the key itself.</summary>
		public static bool onBackPressed(string gameObjectName)
		{
			Host.Log($"StartApp: back pressed on {gameObjectName}, no ad shown");
			return false;
		}
	}
}
