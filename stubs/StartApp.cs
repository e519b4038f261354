// Plain stand-in for the StartApp ad SDK: no ad is served here; each call prints its name.
using System;

namespace StartApp {
	public static class StartAppWrapper {
		public static void showAd () {
			Console.WriteLine ("StartAppWrapper.showAd");
		}

		public static void loadAd () {
			Console.WriteLine ("StartAppWrapper.loadAd");
		}
	}
}
