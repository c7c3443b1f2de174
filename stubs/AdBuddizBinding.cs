// Stand-in for the AdBuddiz ad SDK binding: an ad service is not rebuilt here. No ad is loaded or
// shown; ShowAd writes the one line "ad shown" so that a run shows where an ad would appear.
// It keeps whether ads were cached, for the tests to read.
public static class AdBuddizBinding {
	public static bool cached;

	public static void SetAndroidPublisherKey (string publisherKey) { }

	public static void CacheAds () { cached = true; }

	public static void ShowAd () { System.Console.WriteLine("ad shown"); }
}
