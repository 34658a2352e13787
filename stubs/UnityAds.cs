// Stand-in for the Unity Ads network (UnityEngine.Advertisements): no network. Ready once
// initialized; each ad shown prints one line on stdout with its zone and reports Finished.
using System;

namespace UnityEngine.Advertisements {

	public enum ShowResult {
		Failed,
		Skipped,
		Finished,
	}

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		static bool initialized;

		public static void Initialize(string gameId) {
			initialized = true;
		}

		public static bool IsReady() {
			return initialized;
		}

		public static bool isReady(string zone) {
			return initialized;
		}

		public static void Show() {
			Show("defaultZone", null);
		}

		public static void Show(string zone, ShowOptions options) {
			if (!initialized) return;
			Console.WriteLine("Unity Ads shows zone " + zone);
			if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
		}
	}
}
