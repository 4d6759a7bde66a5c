using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>This is an internal interface for creating BannerView instances.</summary>
    /// @cond
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Implemented per platform. The unit id, size and position are given when the view is
        /// created, and the request when an ad is loaded.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }
    /// @endcond
}
