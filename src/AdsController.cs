/*
 * Keeps one AdMob banner view, two AdMob interstitials and Unity Ads videos behind a singleton
 * that outlives scene loads. Awake claims the singleton slot and then builds and loads whichever
 * slots the flags enable. Start separately configures Unity Ads from a Resources asset. Callers
 * ask for an ad through the TryToShow methods, which all share the showing flag: a second request
 * is ignored until a close, skip or finish callback clears the flag. A finished rewarded video
 * calls onVideoFinished, which OnLevelWasLoaded resets to null, so each scene has to set it again.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;
using UnityEngine.UI;

public class AdsController : MonoBehaviour {

	/// <summary>
	/// Instance() fills this on demand by adding the component to a new GameObject; Awake runs
	/// during AddComponent, so a controller made that way loads its ads with the empty default unit
	/// ids.
	/// </summary>
	private static AdsController instance;

	public string topBannerUnitIdAndroid;
	private BannerView topBanner;

	public string largeBannerUnitIdAndroid;
	private InterstitialAd largeBanner;

	public string mixedBannerUnitIdAndroid;
	private InterstitialAd mixedBanner;

	public delegate void OnVideoFinished();
	/// <summary>
	/// Reward callback that scene scripts assign; only VideoFinished invokes it.
	/// </summary>
	public OnVideoFinished onVideoFinished;

	/// <summary>
	/// Set whenever an ad is put on screen; LargeBannerClosed, MixedBannerClosed, BannerClosed and
	/// VideoFinished clear it. The top banner never touches it.
	/// </summary>
	private bool showing = false;

	public Text console;

	//Unity ads settings////////////
	public bool useUnityAds = true;
	/// <summary>
	/// Percent chance that an interstitial request tries Unity Ads first. For example, 50 means
	/// that Random.Range(0, 100) &lt; 50 holds about half the time.
	/// </summary>
	public float unityAdsChance = 50;
	/// <summary>
	/// Converted to a string and written to both the Android and iOS game id fields in Start.
	/// </summary>
	public int unityAdsGameID = 61740;
	public string unityAdsDefaultZone = "defaultZone";
	public string unityAdsRewardedZone = "rewardedVideoZone";
	public bool atTop = true;
	public bool useTopBanner = true;
	public bool useLargeBanners = true;
	public bool useMixedBanners = true;

	public static AdsController Instance()
	{
		if (instance == null)
		{
			GameObject tmpCont = new GameObject("AdsController");
			instance = tmpCont.AddComponent<AdsController>();
		}
		return instance;
	}

	void Awake()
	{
		// A second controller is destroyed and returns before any ad is created, so the slots are
		// never loaded twice.
		if (instance != null && instance != this)
		{
			DestroyImmediate(this.gameObject);
			return;
		}
		else
		{
			instance = this;
			// Surviving scene loads keeps the ads alive and makes OnLevelWasLoaded fire on each
			// load.
			DontDestroyOnLoad(instance.gameObject);
		}

		if (useTopBanner)
		{
			ShowTopBanner();
		}

		if (useLargeBanners)
		{
			InitLargeBanner();
		}

		if (useMixedBanners)
		{
			InitMixedBanner();
		}

		Log ("Awake");
	}
	/////////////TOP BANNER///////////////

	public void ShowTopBanner()
	{
		// Called again by the failure and close handlers, so the previous view is destroyed before
		// a new one replaces it.
		if (topBanner!=null)
		{
			Log("Destroying top banner");
			topBanner.Destroy();
		}

		string id = topBannerUnitIdAndroid;
		AdPosition pos;

		if (atTop)
		{
			pos = AdPosition.Top;
		}
		else
		{
			pos = AdPosition.Bottom;
		}

		topBanner = new BannerView(id, AdSize.Banner, pos);
		AdRequest request = new AdRequest.Builder().Build();
		topBanner.LoadAd(request);

		topBanner.AdLoaded += TopBannerLoaded;
		topBanner.AdOpened += TopBannerOpened;
		topBanner.AdFailedToLoad += TopBanneFailedToLoad;
		topBanner.AdClosed += TopBannerClosed;
	}

	public void TopBannerLoaded(object sender, EventArgs args)
	{
		Log("Banner loaded");
		// The banner is only shown once its ad has loaded.
		topBanner.Show();
	}

	public void TopBannerOpened(object sender, EventArgs args)
	{
	}

	public void TopBanneFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		// Retries at once by building a whole new banner view, with no delay between attempts.
		ShowTopBanner();
	}

	public void TopBannerClosed(object sender, EventArgs args)
	{
		ShowTopBanner();
	}
	/////////Large banner/////////////

	public void InitLargeBanner()
	{
		string id = largeBannerUnitIdAndroid;
		largeBanner = new InterstitialAd(id);

		largeBanner.AdLoaded += LargeBannerLoaded;
		largeBanner.AdOpened += LargeBannerOpened;
		largeBanner.AdFailedToLoad += LargeBannerFailedToLoad;
		largeBanner.AdClosed += LargeBannerClosed;

		// Loads straight away so that IsLoaded can already be true by the first show request.
		RequestLargeBanner();
	}
	
	public void RequestLargeBanner()
	{
		// Null when useLargeBanners was off, which makes every request a no-op.
		if (largeBanner == null)
			return;
		
		Log("Requesting large banner");
		AdRequest request = new AdRequest.Builder().Build();
		largeBanner.LoadAd(request);
	}

	public void TryToShowLargeBanner()
	{
		if (largeBanner == null)
			return;
		
		if (showing)
			return;
		
		//Unity ads chance///////////////
		if (useUnityAds)
		{
			// First chance: only when the roll passes and the default zone is ready does Unity Ads
			// take the slot; otherwise the code falls through to AdMob.
			if (UnityEngine.Random.Range(0f, 100f) < unityAdsChance)
			{
				if (UnityAdsHelper.IsReady(unityAdsDefaultZone))
				{
					showing = true;
					UnityAdsHelper.onFinished = BannerClosed;
					UnityAdsHelper.onSkipped = BannerClosed;
					UnityAdsHelper.ShowAd(unityAdsDefaultZone);
					return;
				}
			}
		}
		
		// Records whether AdMob showed anything, which decides the fallback below.
		bool AdmobIsReady = false;
		
		//Admob banners///////////
		if (largeBanner.IsLoaded())
		{
			showing = true;
			largeBanner.Show();
			AdmobIsReady = true;
		}
		//End admob banners///////
		
		//Back to Unity Ads///////
		if (useUnityAds)
		{
			// When the AdMob ad isn't loaded, Unity Ads is tried again whatever the roll was. If
			// neither network is ready, nothing is shown and showing stays false.
			if (AdmobIsReady==false)
			{
				if (UnityAdsHelper.IsReady(unityAdsDefaultZone))
				{
					showing = true;
					UnityAdsHelper.onFinished = BannerClosed;
					UnityAdsHelper.onSkipped = BannerClosed;
					UnityAdsHelper.ShowAd(unityAdsDefaultZone);
					return;
				}
			}
		}
		//End back to unity ads///
	}

	public void LargeBannerLoaded(object sender, EventArgs args)
	{
		Log("Large banner loaded");
	}
	
	public void LargeBannerOpened(object sender, EventArgs args)
	{
	}
	
	public void LargeBannerFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		RequestLargeBanner();
	}
	
	/// <summary>
	/// Clears the flag and loads the next ad into the same object, so it is ready for the next
	/// request.
	/// </summary>
	public void LargeBannerClosed(object sender, EventArgs args)
	{
		showing = false;
		RequestLargeBanner();
	}
	///Video banner/////
	public void TryToShowVideoBanner()
	{
		// Videos come only from Unity Ads. With useUnityAds off or the rewarded zone not ready,
		// nothing happens and onVideoFinished never fires.
		if (showing)
			return;

		if (useUnityAds)
		{
			if (UnityAdsHelper.IsReady(unityAdsRewardedZone))
			{
				showing = true;
				// Finishing the video leads to the reward; skipping it only clears the flag.
				UnityAdsHelper.onFinished = VideoFinished;
				UnityAdsHelper.onSkipped = BannerClosed;
				UnityAdsHelper.ShowAd(unityAdsRewardedZone);
				return;
			}
		}
	}

	public void VideoFinished()
	{
		Log ("Video finished");
		showing = false;

		if (onVideoFinished!=null)
			onVideoFinished();
	}

	/// <summary>
	/// Shared Unity Ads finish or skip handler for outcomes that give no reward.
	/// </summary>
	public void BannerClosed()
	{
		showing = false;
	}
	////////////////////////MIXED BANNER/////////////

	public void InitMixedBanner()
	{
		string id = mixedBannerUnitIdAndroid;
		mixedBanner = new InterstitialAd(id);
		
		mixedBanner.AdLoaded += MixedBannerLoaded;
		mixedBanner.AdOpened += MixedBannerOpened;
		mixedBanner.AdFailedToLoad += MixedBannerFailedToLoad;
		mixedBanner.AdClosed += MixedBannerClosed;
		
		RequestMixedBanner();
	}
	
	public void RequestMixedBanner()
	{
		if (mixedBanner == null)
			return;
		
		Log("Requesting mixed banner");
		AdRequest request = new AdRequest.Builder().Build();
		mixedBanner.LoadAd(request);
	}
	
	/// <summary>
	/// Works the same way as TryToShowLargeBanner, but with the mixed interstitial.
	/// </summary>
	public void TryToShowMixedBanner()
	{
		if (mixedBanner == null)
			return;
		
		if (showing)
			return;
		
		//Unity ads chance///////////////
		if (useUnityAds)
		{
			if (UnityEngine.Random.Range(0f, 100f) < unityAdsChance)
			{
				if (UnityAdsHelper.IsReady(unityAdsDefaultZone))
				{
					showing = true;
					UnityAdsHelper.onFinished = BannerClosed;
					UnityAdsHelper.onSkipped = BannerClosed;
					UnityAdsHelper.ShowAd(unityAdsDefaultZone);
					return;
				}
			}
		}
		//End unity ads///////////////
		
		bool AdmobIsReady = false;
		
		//Admob banners///////////
		if (mixedBanner.IsLoaded())
		{
			showing = true;
			mixedBanner.Show();
			AdmobIsReady = true;
		}
		//End admob banners///////
		
		//Back to Unity Ads///////
		if (useUnityAds)
		{
			if (AdmobIsReady==false)
			{
				if (UnityAdsHelper.IsReady(unityAdsDefaultZone))
				{
					showing = true;
					UnityAdsHelper.onFinished = BannerClosed;
					UnityAdsHelper.onSkipped = BannerClosed;
					UnityAdsHelper.ShowAd(unityAdsDefaultZone);
					return;
				}
			}
		}
		//End back to unity ads///
	}
	
	public void MixedBannerLoaded(object sender, EventArgs args)
	{
		Log("Mixed banner loaded");
	}
	
	public void MixedBannerOpened(object sender, EventArgs args)
	{
	}
	
	public void MixedBannerFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		RequestMixedBanner();
	}
	
	public void MixedBannerClosed(object sender, EventArgs args)
	{
		showing = false;
		RequestMixedBanner();
	}
	
	void Start () {
		Log("Start");
		//Unity ads initialization/////
		UnityAdsSettings settings = (UnityAdsSettings)Resources.Load("UnityAdsSettings");
		// Without the settings asset, an error is logged and Unity Ads is never initialized.
		if (settings == null)
		{
			Debug.LogError("Failed to initialize Unity Ads. Settings file not found.");
			return;
		}
		// The same id is used for both platforms.
		settings.androidGameId = unityAdsGameID.ToString ();
		settings.iosGameId = unityAdsGameID.ToString ();
		UnityAdsHelper.Initialize();
		//End Unity ads initialization//
	}
	
	void Update () {
		if (Input.GetKey(KeyCode.Escape))
		{
		}
	}
	
	void OnDestroy()
	{
		Log("Destroying banner");
		// Releases whichever ad objects were created.
		if (topBanner!=null)
			topBanner.Destroy();
		if (largeBanner!=null)
			largeBanner.Destroy();
		if (mixedBanner!=null)
			mixedBanner.Destroy();
	}
	
	void OnLevelWasLoaded (int level)
	{
		// Drops the previous scene's reward handler, then asks for a large interstitial on every
		// level load.
		onVideoFinished = null;
		TryToShowLargeBanner();
		Log("Level loaded " + level);
	}

	public void Log(string str)
	{
		//Console///////
		if (console!=null)
		{
			// Mirrors each log line into the optional on-screen Text, one line per message.
			console.text = console.text + " " + str + "\n";
		}
		///////////////

		Debug.Log(str);
	}
}
