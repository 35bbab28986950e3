/*
 * Keeps one ad and analytics component alive across scenes, picks the ad-network identifiers for
 * the Google or Amazon store, and offers show and availability calls for several ad SDKs. Other
 * scripts reach it through the static instance set in Awake. The AdMob interstitial reloads itself
 * after each close or failed load. The AdColony setup also reads the app's version name from the
 * Android package manager.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;

/// <summary>
/// Persistent singleton. Start copies one store's IDs, then starts Flurry, Heyzap, AdMob and
/// AdColony. The other providers start only when their config methods are called.
/// </summary>
public class AdsGol : MonoBehaviour
{

    /// <summary>
    /// When true, Start copies the Amazon set of identifiers below; otherwise it copies the Google
    /// set.
    /// </summary>
    public bool isAmazon;
    public int delayForShowVideoAd;
    public string adColonyIdGoogle;
    public string adColonyZoneGoogle;
    public string adMobIdGoogle;
    public string appODealIdGoogle;
    public string chartBoostIdGoogle;
    public string chartBoostKeyGoogle;
    public string flurryIdGoogle;

    public string adColonyIdAmazon;
    public string adColonyZoneAmazon;
    public string adMobIdAmazon;
    public string appODealIdAmazon;
    public string chartBoostIdAmazon;
    public string chartBoostKeyAmazon;
    public string fluryyIdAmazon;

    /// <summary>
    /// Active identifiers for the chosen store, filled in Start; they stay null until then, so the
    /// config and show methods read them only after Start has run.
    /// </summary>
    string _marketName;
    string _adColonyId;
    string _adColonyZoneId;
    string _adMobId;
    string _appODealId;
    string _chartBoostId;
    string _chartBoostKey;
    string _flurryId;

    /// <summary>
    /// Set in Awake; other scripts such as the test menu reach the component through instance.
    /// </summary>
    static AdsGol _instance;
    InterstitialAd admobInterstitial;

    public static AdsGol instance
    {
        get
        {
            return _instance;
        }
    }

    void Awake()
    {
        // No check for an existing instance is made, so the most recent Awake decides what
        // instance returns; DontDestroyOnLoad keeps this object across scene loads.
        _instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void OnEnable()
    {

    }

    void OnDisable()
    {

    }

    // Use this for initialization
    void Start()
    {
        if (!isAmazon)
        {
            // The market name ends up in the AdColony options string built in configAdColony.
            _marketName = "google";
            _adColonyId = adColonyIdGoogle;
            _adColonyZoneId = adColonyZoneGoogle;
            _adMobId = adMobIdGoogle;
            _appODealId = appODealIdGoogle;
            _chartBoostId = chartBoostIdGoogle;
            _chartBoostKey = chartBoostKeyGoogle;
            _flurryId = flurryIdGoogle;
        }
        else
        {
            _marketName = "amazon";
            _adColonyId = adColonyIdAmazon;
            _adColonyZoneId = adColonyZoneAmazon;
            _adMobId = adMobIdAmazon;
            _appODealId = appODealIdAmazon;
            _chartBoostId = chartBoostIdAmazon;
            _chartBoostKey = chartBoostKeyAmazon;
            _flurryId = fluryyIdAmazon;
        }

        // These calls come after the store branch because configAdMob and configAdColony read the
        // fields just filled.
        startFlurry();
        initHeyzap();
        configAdMob();
        configAdColony();
    }

    public void showAdWithDelay()
    {
        // Invoke finds the method by its name string, so renaming showAd would make this call do
        // nothing.
        Invoke("showAd", 2f);
    }

    public void showAd() {
        // The generic entry point shows the Heyzap interstitial.
        showHzInterstitial();
    }

    void startFlurry()
    {
        FlurryAndroid.onStartSession("YOUR_FLURRY_API_KEY", false, false, false);
    }

    public void logEvent(string eventStr)
    {
        FlurryAndroid.logEvent(eventStr);
    }

    public void showLeadBoltAd() {
	// Each call sets up the display section again before loading.
	AdController.initAdWithSectionId("YOUR_LEADBOLT_SECTION_ID", AdController.TYPE_DISPLAY);
	AdController.loadAd();
    }

    void configAppOdeal()
    {
        // Runs only on an Android player: it fetches the current Unity activity through
        // UnityPlayer and passes it with the AppODeal key to the SDK's static initialize.
        if (Application.platform == RuntimePlatform.Android)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                string applicationKey = _appODealId;
                AndroidJavaClass apd = new AndroidJavaClass("com.appodeal.stats.AppODeal");
                apd.CallStatic("initialize", jo, applicationKey);
            }
        }
    }

    void configAdMob()
    {
        admobInterstitial = new InterstitialAd(_adMobId);
        requestAdMobInterstitial();
    }

    void requestAdMobInterstitial()
    {
        AdRequest request = new AdRequest.Builder().Build();

        // Handlers are removed before being added because this method runs again after every close
        // and every failed load; removing a handler that is not attached does nothing, so each
        // event keeps exactly one subscription.
        admobInterstitial.AdLoaded -= HandleInterstitialLoaded;
        admobInterstitial.AdOpened -= HandleInterstitialOpened;
        admobInterstitial.AdFailedToLoad -= HandleInterstitialFailedToLoad;
        admobInterstitial.AdClosed -= HandleInterstitialClosed;

        admobInterstitial.AdLoaded += HandleInterstitialLoaded;
        admobInterstitial.AdOpened += HandleInterstitialOpened;
        admobInterstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
        admobInterstitial.AdClosed += HandleInterstitialClosed;

        admobInterstitial.LoadAd(request);
    }

    public void HandleInterstitialLoaded(object sender, System.EventArgs args)
    {
        Debug.Log("Ad loaded");
    }


    public void HandleInterstitialOpened(object sender, System.EventArgs args)
    {
        Debug.Log("LOAD NEW ADD");
    }

    public void HandleInterstitialFailedToLoad(object sender, System.EventArgs args)
    {
        Debug.Log("FAILED TO LOAD AD");
        // A new request starts right away, with no delay.
        requestAdMobInterstitial();
    }

    public void HandleInterstitialClosed(object sender, System.EventArgs args)
    {
        Debug.Log("AD CLOSED");
        // Closing the shown ad starts loading the next one, so a later showAdMobInterstitial call
        // can find it loaded.
        requestAdMobInterstitial();
    }

    public void showAdMobInterstitial()
    {
        // When nothing is loaded it only logs; reloading is left to the failed-load and close
        // handlers.
        if (admobInterstitial.IsLoaded())
        {
            admobInterstitial.Show();
        }
        else
        {
            Debug.Log("admob not loaded");
        }
    }

    void configChartboots()
    {
        Invoke("cacheChartboostInterstitial", 1.5f);
    }

    void chartBoostCloseInterstitialHandle(string obj)
    {
        Debug.Log("closed chartboost");
    }

    void chartBoostShowInterstitialHandle(string obj)
    {
        Debug.Log("show chartboost");
        // Caches the next Chartboost interstitial as soon as one is shown.
        cacheChartboostInterstitial();
    }

    void cacheChartboostInterstitial()
    {
    }

    public void showChartboostInterstitial()
    {
    }

    public bool isChartbooostAvailable()
    {
        return false;
    }

    string GetVersionName()
    {
        // Walks the Android Java API from the current activity to its package manager, then to the
        // package info for this package with flags 0, and reads its versionName field; each using
        // releases its Java reference.
        using (AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject currentActivity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity"))
        using (AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager"))
        {
            string packageName = currentActivity.Call<string>("getPackageName");
            using (AndroidJavaObject packageInfo = packageManager.Call<AndroidJavaObject>("getPackageInfo", packageName, 0))
            {
                return packageInfo.Get<string>("versionName");
            }
        }
    }

    public void configAdColony()
    {
        // For versionName 1.2 on the Google store the options string is version:1.2,store:google;
        // the zone array holds only the one active zone.
        AdColony.Configure("version:" + GetVersionName() + ",store:" + _marketName, _adColonyId, new string[] { _adColonyZoneId });
    }

    public void showAdColonyVideo()
    {
        // isAdcolonyAvailable runs the same check, so callers can test availability before calling
        // this.
        if (AdColony.IsVideoAvailable(_adColonyZoneId))
        {
            AdColony.ShowVideoAd(_adColonyZoneId);
        }
        else
        {
            Debug.Log("No Video available for zoneId " + _adColonyZoneId);
        }
    }

    public bool isAdcolonyAvailable()
    {
        return AdColony.IsVideoAvailable(_adColonyZoneId);
    }


    void initHeyzap() {
	// The fetch runs 1.5 seconds after start through Invoke by name, so fetcHz must keep that
	// name.
	Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", 0);
	Invoke("fetcHz", 1.5f);
    }

    void fetcHz() {
	Heyzap.HZInterstitialAd.fetch();
    }

    public void showHzInterstitial() {
	// Shows whatever the fetch loaded; isHZAvailable reports whether one is ready.
	Heyzap.HZInterstitialAd.Show();
    }

    public bool isHZAvailable() {
	return Heyzap.HZInterstitialAd.IsAvailable();
    }
}
