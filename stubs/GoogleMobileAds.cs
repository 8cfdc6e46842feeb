// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): no network and no real ads. LoadAd
// loads at once; Show and Hide say on the console that a banner or an interstitial was shown or hidden.
// BannerView.open counts the native banner views made and not yet destroyed.
using System;

namespace GoogleMobileAds.Api
{
	public class AdSize { public static readonly AdSize Banner = new AdSize(); }
	public enum AdPosition { Bottom }

	public class AdRequest
	{
		public class Builder { public AdRequest Build() { return new AdRequest(); } }
	}

	public class BannerView
	{
		public static int open;
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { open++; }
		public void LoadAd(AdRequest request) { }
		public void Destroy() { open--; }
		public void Show() { Console.WriteLine("[ad] banner shown"); }
		public void Hide() { Console.WriteLine("[ad] banner hidden"); }
	}

	public class InterstitialAd
	{
		bool loaded;
		public InterstitialAd(string adUnitId) { }
		public void LoadAd(AdRequest request) { loaded = true; }
		public bool IsLoaded() { return loaded; }
		public void Show() { Console.WriteLine("[ad] interstitial shown"); loaded = false; }
		public void Destroy() { loaded = false; }
	}
}
