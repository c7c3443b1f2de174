// Stand-in for the AdBuddiz ad SDK binding: an ad service is not rebuilt here. No ad is loaded or
// shown; ShowAd writes the one line "ad shown" so that a run shows where an ad would appear.
public static class AdBuddizBinding {
	public static void SetAndroidPublisherKey (string publisherKey) { }

	public static void CacheAds () { }

	public static void ShowAd () { System.Console.WriteLine("ad shown"); }
}
