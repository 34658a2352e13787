// Stand-in for the Heyzap ad network: no network. An ad fetched after start is available at
// once; showing an available ad prints one line on stdout with its tag and uses it up.
using System;
using System.Collections.Generic;

public static class HeyzapAds {
	public const int FLAG_NO_OPTIONS = 0;
	internal static bool started;

	public static void start(string publisherId, int options) {
		started = true;
	}
}

public static class HZVideoAd {
	static HashSet<string> available = new HashSet<string>();

	public static void fetch(string tag) {
		if (HeyzapAds.started) available.Add(tag);
	}

	public static bool isAvailable(string tag) {
		return available.Contains(tag);
	}

	public static void show(string tag) {
		if (available.Remove(tag)) Console.WriteLine("Heyzap shows video ad " + tag);
	}
}

/// <summary>
/// Tells its display listener "available" when a tag can be shown, then "show",
/// "incentivized_result_complete" and "hide" when it is shown to the end.
/// </summary>
public static class HZIncentivizedAd {
	public delegate void AdDisplayListener(string state, string tag);

	static HashSet<string> available = new HashSet<string>();
	static AdDisplayListener listener;

	public static void fetch(string tag) {
		if (!HeyzapAds.started) return;
		available.Add(tag);
		Tell("available", tag);
	}

	public static bool isAvailable(string tag) {
		return available.Contains(tag);
	}

	public static void setDisplayListener(AdDisplayListener value) {
		listener = value;
		foreach (string tag in new List<string>(available)) Tell("available", tag);
	}

	public static void show(string tag) {
		if (!available.Remove(tag)) return;
		Console.WriteLine("Heyzap shows rewarded ad " + tag);
		Tell("show", tag);
		Tell("incentivized_result_complete", tag);
		Tell("hide", tag);
	}

	static void Tell(string state, string tag) {
		if (listener != null) listener(state, tag);
	}
}
