// Stand-in for the Google Mobile Ads SDK: the interfaces in src/ only name these types.
namespace GoogleMobileAds.Api
{
	public class AdSize { }

	public class AdRequest { }
}
