// Stand-in for the AdMob Java plugin com.example.googleplayplugin.playads, which AdmobInterstitial
// opens through AndroidJavaObject: no network. playintads loads an interstitial at once;
// displayInterstitial prints one line on stdout with the unit id and uses it up.
using System;

namespace com.example.googleplayplugin {

	public class playads {
		string unitId;
		bool loaded;

		public void playintads(string unitId) {
			this.unitId = unitId;
			loaded = true;
		}

		public bool isInterstitialLoaded() {
			return loaded;
		}

		public void displayInterstitial() {
			if (!loaded) return;
			loaded = false;
			Console.WriteLine("AdMob shows interstitial " + unitId);
		}
	}
}
