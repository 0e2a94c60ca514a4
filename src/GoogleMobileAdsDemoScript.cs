using System;

using UnityEngine;

using GoogleMobileAds.Api;

// Example script showing how to invoke the Google Mobile Ads Unity plugin.
public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public static GoogleMobileAdsDemoScript instance;
    public static string OutputMessage {
        set { outputMessage = value; }
    }
  
    private static string outputMessage = string.Empty;

    public BannerView bannerView;

    private InterstitialAd interstitial;

    private RewardBasedVideoAd rewardBasedVideo;

    private NativeExpressAdView nativeExpressAdView;

    /// <summary>
    /// Smoothed frame time. Each frame it moves 10% of the way toward the latest delta, so 0.02
    /// followed by a 0.03 frame gives 0.021.
    /// </summary>
    private float deltaTime = 0.0f;

    public void Start()
    {
        // Keeps the screen from dimming while the game runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
  
		// Survives the scene reloads that HomeScreenUI triggers through LoadLevel.
		GameObject.DontDestroyOnLoad(this.gameObject);
		instance = this;
        // Initialize the Google Mobile Ads SDK.
		if(!PlayerPrefs.HasKey("Mivaro")){
			PlayerPrefs.SetInt("Mivaro", UnityEngine.Random.Range(0,2));
		}
		else if(PlayerPrefs.GetInt("Mivaro") == 0){
			PlayerPrefs.SetInt ("Mivaro", 1);
		}
		else{
			PlayerPrefs.SetInt ("Mivaro", 0);
		}
		string setID;
		if (PlayerPrefs.GetInt ("Mivaro") == 0) {
			setID = "YOUR_ADMOB_APP_ID_A";
		} else
			setID = "YOUR_ADMOB_APP_ID_B";

		// Initialize must run before any ad object below is created or loaded.
		MobileAds.Initialize(setID);
        // Get singleton reward based video ad reference.
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;

        // Called when an ad request has successfully loaded.
        this.rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
        // Called when an ad request failed to load.
        this.rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
        // Called when an ad is shown.
        this.rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
        // Called when the ad starts to play.
        this.rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
        // Called when the user should be rewarded for watching a video.
        this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
        // Called when the ad is closed.
        this.rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
        // Called when the ad click caused the user to leave the application.
        this.rewardBasedVideo.OnAdLeavingApplication += this.HandleRewardBasedVideoLeftApplication;

        // The banner and interstitial start loading at once. The reward video only gets its
        // handlers attached here.
        this.RequestBanner();
        this.RequestInterstitial();
    }

    public void Update()
    {
        this.deltaTime += (Time.deltaTime - this.deltaTime) * 0.1f;
    }

    // Returns an empty ad request.
    private AdRequest CreateAdRequest()
    {
        return new AdRequest.Builder()
            .Build();
    }
	/// <summary>
	/// Destroys the previous banner before making a new one. Without this, the old native view
	/// would stay on screen alongside the new one.
	/// </summary>
	public void RequestBanner()
    {
		string adUnitId;
		if (PlayerPrefs.GetInt ("Mivaro") == 0) {
			adUnitId = "YOUR_BANNER_AD_UNIT_ID_A";
		}
		else	
			adUnitId = "YOUR_BANNER_AD_UNIT_ID_B";
		if (bannerView != null)
        {
            bannerView.Destroy();
        }

        // SmartBanner sizes itself to the screen width and is docked at the top.
        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);

        // Called when an ad request has successfully loaded.
        this.bannerView.OnAdLoaded += this.HandleAdLoaded;
        // Called when an ad request failed to load.
        this.bannerView.OnAdFailedToLoad += this.HandleAdFailedToLoad;
        // Called when an ad is clicked.
        this.bannerView.OnAdOpening += this.HandleAdOpened;
        // Called when the user returned from the app after an ad click.
        this.bannerView.OnAdClosed += this.HandleAdClosed;
        // Called when the ad click caused the user to leave the application.
        this.bannerView.OnAdLeavingApplication += this.HandleAdLeftApplication;

        // Create an empty ad request.
		bannerView.LoadAd (CreateAdRequest ());
    }

    /// <summary>
    /// An interstitial can be shown only once. HandleInterstitialClosed calls this again so the
    /// next one is ready.
    /// </summary>
    private void RequestInterstitial()
    {
		string adUnitId;
		if (PlayerPrefs.GetInt ("Mivaro") == 0) {
			adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID_A";
		}
		else adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID_B";
		// Clean up interstitial ad before creating a new one.
		if (interstitial != null)
        {
            interstitial.Destroy();
        }

        // Create an interstitial.
        interstitial = new InterstitialAd(adUnitId);

        // Called when an ad request has successfully loaded.
        this.interstitial.OnAdLoaded += this.HandleInterstitialLoaded;
        // Called when an ad request failed to load.
        this.interstitial.OnAdFailedToLoad += this.HandleInterstitialFailedToLoad;
        // Called when an ad is clicked.
        this.interstitial.OnAdOpening += this.HandleInterstitialOpened;
        // Called when the user returned from the app after an ad click.
        this.interstitial.OnAdClosed += this.HandleInterstitialClosed;
        // Called when the ad click caused the user to leave the application.
        this.interstitial.OnAdLeavingApplication += this.HandleInterstitialLeftApplication;

		// Create an empty ad request.
		interstitial.LoadAd(CreateAdRequest());
    }

    /// <summary>
    /// Uses a fixed ad unit that Mivaro does not switch.
    /// </summary>
    private void RequestNativeExpressAdView()
    {
        string adUnitId = "ca-app-pub-3940256099942544/1072772517";

        if (nativeExpressAdView != null)
        {
            nativeExpressAdView.Destroy();
        }

        nativeExpressAdView = new NativeExpressAdView(adUnitId, AdSize.SmartBanner, AdPosition.Top);

        // Called when an ad request has successfully loaded.
       nativeExpressAdView.OnAdLoaded += this.HandleNativeExpressAdLoaded;
        // Called when an ad request failed to load.
        nativeExpressAdView.OnAdFailedToLoad += this.HandleNativeExpresseAdFailedToLoad;
        // Called when an ad is clicked.
        nativeExpressAdView.OnAdOpening += this.HandleNativeExpressAdOpened;
        // Called when the user returned from the app after an ad click.
        nativeExpressAdView.OnAdClosed += this.HandleNativeExpressAdClosed;
        // Called when the ad click caused the user to leave the application.
        nativeExpressAdView.OnAdLeavingApplication += this.HandleNativeExpressAdLeftApplication;

        // Create an empty ad request.
        nativeExpressAdView.LoadAd(this.CreateAdRequest());
    }

    /// <summary>
    /// Uses a fixed ad unit that Mivaro does not switch.
    /// </summary>
    private void RequestRewardBasedVideo()
    {
        string adUnitId = "ca-app-pub-3940256099942544/5224354917";

        this.rewardBasedVideo.LoadAd(CreateAdRequest(), adUnitId);
    }

    /// <summary>
    /// Shows only an ad that has finished loading. Otherwise it just logs, without requesting or
    /// retrying.
    /// </summary>
    public void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            MonoBehaviour.print("Interstitial is not ready yet");
        }
    }

    private void ShowRewardBasedVideo()
    {
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
        else
        {
            MonoBehaviour.print("Reward based video ad is not ready yet");
        }
    }

    #region Banner callback handlers

    /// <summary>
    /// The banner is shown only after its ad has arrived.
    /// </summary>
    public void HandleAdLoaded(object sender, EventArgs args)
    {
		bannerView.Show();
        MonoBehaviour.print("HandleAdLoaded event received");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdOpened event received");
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLeftApplication event received");
    }
    #endregion

    #region Interstitial callback handlers

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLoaded event received");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialOpened event received");
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
		// Loads the next interstitial as soon as the current one closes.
		RequestInterstitial();
        MonoBehaviour.print("HandleInterstitialClosed event received");
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLeftApplication event received");
    }
    #endregion

    #region native express callback handlers
    public void HandleNativeExpressAdLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleNativeExpressAdAdLoaded event received");
    }

    public void HandleNativeExpresseAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleNativeExpressAdFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleNativeExpressAdOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleNativeExpressAdAdOpened event received");
    }

    public void HandleNativeExpressAdClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleNativeExpressAdAdClosed event received");
    }

    public void HandleNativeExpressAdLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleNativeExpressAdAdLeftApplication event received");
    }
    #endregion

    #region RewardBasedVideo callback handlers

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLoaded event received");
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleRewardBasedVideoFailedToLoad event received with message: "
                             + args.Message);
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoOpened event received");
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoStarted event received");
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoClosed event received");
    }

    /// <summary>
    /// Only logs the reward type and amount; no game value changes here.
    /// </summary>
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        MonoBehaviour.print(
            "HandleRewardBasedVideoRewarded event received for "
                        + amount.ToString() + " " + type);
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLeftApplication event received");
    }
    #endregion
}
