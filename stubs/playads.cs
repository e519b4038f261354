// Plain stand-in for the Android ad plugin that AdmobInterstitial reaches through AndroidJavaObject:
// no ad network is asked; a requested interstitial is loaded at once and used up when displayed.
using System;

namespace com.example.googleplayplugin {
	public class playads {
		bool loaded;

		public void playintads (string unitId) {
			Console.WriteLine ("playads.playintads " + unitId);
			loaded = true;
		}

		public bool isInterstitialLoaded () {
			return loaded;
		}

		public void displayInterstitial () {
			Console.WriteLine ("playads.displayInterstitial");
			loaded = false;
		}
	}
}
