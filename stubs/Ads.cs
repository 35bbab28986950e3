// Stand-ins for the ad and analytics SDKs: Google Mobile Ads (AdMob interstitials), Heyzap,
// AdColony, Flurry and LeadBolt (AdController). Services, plain: no network; every start, show
// and logged event prints one line.
using System;

namespace GoogleMobileAds.Api {
	public class AdRequest {
		public class Builder {
			public AdRequest Build() {
				return new AdRequest();
			}
		}
	}

	// Loading always succeeds at once; showing opens and closes the ad.
	public class InterstitialAd {
		private string adUnitId;
		private bool loaded;

		public event EventHandler<EventArgs> AdLoaded;
		public event EventHandler<EventArgs> AdFailedToLoad;
		public event EventHandler<EventArgs> AdOpened;
		public event EventHandler<EventArgs> AdClosed;

		public InterstitialAd(string adUnitId) {
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request) {
			loaded = true;
			AdLoaded?.Invoke(this, EventArgs.Empty);
		}

		public bool IsLoaded() {
			return loaded;
		}

		public void Show() {
			loaded = false;
			Console.WriteLine("AdMob interstitial shown: " + adUnitId);
			AdOpened?.Invoke(this, EventArgs.Empty);
			AdClosed?.Invoke(this, EventArgs.Empty);
		}
	}
}

namespace Heyzap {
	public static class HeyzapAds {
		// A new session: nothing is fetched yet.
		public static void Start(string publisherId, int flags) {
			HZInterstitialAd.fetched = false;
			Console.WriteLine("Heyzap started: " + publisherId);
		}
	}

	public static class HZInterstitialAd {
		internal static bool fetched;

		public static void fetch() {
			fetched = true;
		}

		public static bool IsAvailable() {
			return fetched;
		}

		public static void Show() {
			Console.WriteLine(fetched ? "Heyzap interstitial shown" : "Heyzap interstitial not fetched");
		}
	}
}

// Videos are available in the configured zones only.
public static class AdColony {
	static string[] zones = new string[0];

	public static void Configure(string appVersion, string appId, string[] zoneIds) {
		zones = zoneIds;
		Console.WriteLine("AdColony configured: " + appId + " " + appVersion);
	}

	public static bool IsVideoAvailable(string zoneId) {
		return Array.IndexOf(zones, zoneId) >= 0;
	}

	public static void ShowVideoAd(string zoneId) {
		Console.WriteLine("AdColony video shown: " + zoneId);
	}
}

public static class FlurryAndroid {
	public static void onStartSession(string apiKey, bool enableLogging, bool testMode, bool captureUncaughtExceptions) {
		Console.WriteLine("Flurry session started: " + apiKey);
	}

	public static void logEvent(string eventName) {
		Console.WriteLine("Flurry event: " + eventName);
	}
}

// LeadBolt.
public static class AdController {
	public const int TYPE_DISPLAY = 0;
	private static string sectionId;

	public static void initAdWithSectionId(string id, int type) {
		sectionId = id;
	}

	public static void loadAd() {
		Console.WriteLine("LeadBolt ad shown: " + sectionId);
	}
}
