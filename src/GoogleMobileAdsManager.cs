/*
 * Manages AdMob ads: a bottom smart banner and an interstitial, both built in Awake from the
 * Android unit IDs. The interstitial is loaded once per cycle by RequestFullBanner, marked ready
 * by its load event, and shown and reset by ShowFullBanner. The banner loads on the first
 * ShowSmartBanner and is shown on later calls.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class GoogleMobileAdsManager : MonoBehaviour {

	[SerializeField]	
	public string admobPublisherId = string.Empty;

    [SerializeField]
	public string bannerAdsId_Android = "INSERT_ANDROID_BANNER_AD_UNIT_ID_HERE";
	[SerializeField]
	public string interstitalAdsId_Android = "INSERT_ANDROID_INTERSTITIAL_AD_UNIT_ID_HERE";
	[SerializeField]
    public string bannerAdsId_iOS = "INSERT_IOS_BANNER_AD_UNIT_ID_HERE";
	[SerializeField]
    public string interstitalAdsId_iOS = "INSERT_IOS_INTERSTITIAL_AD_UNIT_ID_HERE";

	[SerializeField]
	public string testDeviceID_gals2 = string.Empty;
	[SerializeField]
	public string testDeviceID_gals3 = string.Empty;
	
	public bool debug = true;
	
	public bool createBanner;
	
	private BannerView bannerView;
	private InterstitialAd interstitial;

    /// <summary>
    /// True while an interstitial load is pending or loaded but not shown; blocks duplicate
    /// requests.
    /// </summary>
    private bool requestAds = false;
    /// <summary>
    /// Set only by the load event, so ShowFullBanner does nothing until a load completes.
    /// </summary>
    private bool isAdsReady = false;

	private static GoogleMobileAdsManager _instance=null;
	public static GoogleMobileAdsManager instance
	{
		get{
			return _instance;
		}
	}	
	
	void Awake () 
	{
		_instance = this;
		InitAdmob();

	}	
	void InitAdmob()
	{

        AdRequest request = new AdRequest.Builder ().AddTestDevice (AdRequest.TestDeviceSimulator).AddTestDevice (testDeviceID_gals2).AddTestDevice(testDeviceID_gals3).Build ();

        //interstitial
        string INTERSTITIAL_UNIT_ID = interstitalAdsId_Android;
        // Created here so that OnEnable, which runs after Awake, can subscribe to its events.
        interstitial = new InterstitialAd(INTERSTITIAL_UNIT_ID);

        string SMARTBANNER_UNIT_ID = bannerAdsId_Android;
		bannerView = new BannerView(SMARTBANNER_UNIT_ID, AdSize.SmartBanner, AdPosition.Bottom);

   
	}
	public void RequestFullBanner()
    {
        if (!requestAds)
        {
            requestAds = true;
         
            AdRequest request = new AdRequest.Builder().AddTestDevice(testDeviceID_gals2).AddTestDevice(testDeviceID_gals3).Build();

            interstitial.LoadAd(request);
        }
       

	}

    public void ShowFullBanner()
    {
        if (isAdsReady)
        {
            if (interstitial.IsLoaded())
            {
                interstitial.Show();
            }

            // Clearing both flags lets the next RequestFullBanner load a new interstitial.
            requestAds = false;
            isAdsReady = false;
        }
    }

    #region SmartBanner
    public void RequestSmartBanner()
    {
        AdRequest request = new AdRequest.Builder().AddTestDevice(testDeviceID_gals2).AddTestDevice(testDeviceID_gals3).Build();
        bannerView.LoadAd(request);
    }
	
	public void ShowSmartBanner()
	{
		// The first call only requests the banner; later calls show it.
		if (!createBanner) 
		{
            RequestSmartBanner();
            createBanner = true;
		}
		else
		{
			bannerView.Show();
		}
	}	

	public void HideSmartBanner()
	{
            bannerView.Hide();
	}
	
	public void DestroySmartBanner()
	{
        // Only clears the flag, so the next ShowSmartBanner loads the banner again.
        createBanner = false;
	}
    #endregion
	
	private bool IsTablet(int screenLayout)
	{
		const int SCREENLAYOUT_SIZE_XLARGE = 4;
		return (screenLayout & SCREENLAYOUT_SIZE_XLARGE) == SCREENLAYOUT_SIZE_XLARGE;
	}
	
	void OnEnable()
    {
        if (interstitial != null)
        {
            // Each OnEnable adds handlers and each OnDisable removes them, so handlers do not pile
            // up.
            interstitial.AdLoaded += interstitialReceivedAdEvent;
            interstitial.AdFailedToLoad += interstitialFailedToReceiveAdEvent;
        }
	}
	void OnDisable()
    {
        if (interstitial != null)
        {
            interstitial.AdLoaded -= interstitialReceivedAdEvent;
            interstitial.AdFailedToLoad -= interstitialFailedToReceiveAdEvent;
        }
	}

    void interstitialReceivedAdEvent(object sender, System.EventArgs args)
    {
        // Ready only if the ad still reports loaded when the event fires.
        isAdsReady = interstitial.IsLoaded();
    }

    void interstitialFailedToReceiveAdEvent(object sender, AdFailedToLoadEventArgs args)
    {
        // A failed load clears the pending flag so a new request can be made.
        requestAds = false;
    }

    public bool IsReady()
    {
        return interstitial.IsLoaded();
    }
}
