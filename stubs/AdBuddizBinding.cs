// A stand-in for the AdBuddiz ad plug-in, not the plug-in: it records what the game asks of the
// ad service and shows no ad.
public class AdBuddizBinding {
	
	public static string publisherKey;
	public static bool adsCached;
	public static int adsShown;
	
	public static void SetAndroidPublisherKey (string key) {
		publisherKey = key;
	}
	
	public static void CacheAds () {
		adsCached = true;
	}
	
	public static void ShowAd () {
		adsShown++;
	}
}
