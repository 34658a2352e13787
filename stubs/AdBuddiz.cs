// Stand-in for the AdBuddiz ad network: no network. CacheAds caches one ad once a publisher key is
// set; ShowAd prints one line on stdout and uses the cached ad up.
using System;

public static class AdBuddizBinding {
	static string publisherKey;
	static bool cached;

	public static void SetAndroidPublisherKey(string key) {
		publisherKey = key;
	}

	public static void CacheAds() {
		cached = publisherKey != null;
	}

	public static void ShowAd() {
		if (!cached) return;
		cached = false;
		Console.WriteLine("AdBuddiz shows an ad");
	}
}
