/*
 * Wraps the mobile ads SDK as a lazily created singleton that owns one banner and one
 * interstitial. RequestBanner and RequestInterstitial build each ad, hook its events to the
 * handlers below and start loading with a request from createAdRequest. The show, hide and destroy
 * methods then act on those same fields, so each needs its matching request call first.
 * ShowVideoAd and the interstitial close and load-failure handlers move the game to the lobby
 * frame. GetAdMobDeviceID and Md5Sum turn the device's Android ID into an uppercase hex digest.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System.Security.Cryptography;
using System.Text;

public class GameAdsManager
{
	/// <summary>
	/// Created on first read of Instance and kept in a static field, so every caller shares the
	/// same banner and interstitial.
	/// </summary>
	static GameAdsManager instance;

	/// <summary>
	/// Null until RequestBanner runs; ShowBanner, HideBanner and DestroyBanner dereference it
	/// directly.
	/// </summary>
	BannerView bannerView;
	/// <summary>
	/// Null until RequestInterstitial runs; ShowVideoAd and DestroyInterstitial use it directly.
	/// </summary>
	InterstitialAd interstitial;
	
	public static GameAdsManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GameAdsManager();
			}
			return instance;
		}
	}



	public void ShowBanner()
	{
		bannerView.Show();
	}

	public void HideBanner()
	{
		bannerView.Hide();
	}

	public void DestroyBanner()
	{
		bannerView.Destroy();
	}


	public void RequestBanner()
	{
		string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
		// Each call replaces bannerView with a new view at the top of the screen, and the handlers
		// below are attached to that new view only.
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);

		// Called when an ad request has successfully loaded.
		bannerView.AdLoaded += HandleAdLoaded;
		// Called when an ad request failed to load.
		bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		// Called when an ad is clicked.
		bannerView.AdOpened += HandleAdOpened;
		// Called when the ad is closing.
		bannerView.AdClosing += HandleAdClosing;
		// Called when the user returned from the app after an ad click.
		bannerView.AdClosed += HandleAdClosed;
		// Called when the ad click caused the user to leave the application.
		bannerView.AdLeftApplication += HandleAdLeftApplication;

		bannerView.LoadAd(createAdRequest());
	}

	public void RequestInterstitial()
	{
		string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
		interstitial = new InterstitialAd(adUnitId);

		// Called when an ad request has successfully loaded.
		interstitial.AdLoaded += HandleInterstitialLoaded;
		// Called when an ad request failed to load.
		interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		// Called when an ad is shown.
		interstitial.AdOpened += HandleInterstitialOpened;
		// Called when the ad is closing.
		interstitial.AdClosing += HandleInterstitialClosing;
		// Called when the ad is closed.
		interstitial.AdClosed += HandleInterstitialClosed;
		// Called when the ad click caused the user to leave the application.
		interstitial.AdLeftApplication += HandleInterstitialLeftApplication;


		// The interstitial is only fetched here; ShowVideoAd shows it later if IsLoaded reports it
		// ready.
		interstitial.LoadAd(createAdRequest());
	}



	/// <summary>
	/// Builds a fresh request for every load with the same test devices, keyword, targeting and
	/// extra, so the banner and the interstitial are requested alike.
	/// </summary>
	private AdRequest createAdRequest()
	{
		return new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
				.AddTestDevice("")
				.AddKeyword("game")
				.SetGender(Gender.Male)
				.SetBirthday(new System.DateTime(1985, 1, 1))
				.TagForChildDirectedTreatment(false)
				.AddExtra("color_bg", "9B30FF")
				.Build();
	}


	/// <summary>
	/// Paid users, and non-paid users whose ad is not loaded yet, go straight to the lobby; when
	/// the ad does show, the lobby change waits for HandleInterstitialClosed.
	/// </summary>
	public void ShowVideoAd()
	{
		if (Global.NetworkIsPaidUser == false)
		{
			if (interstitial.IsLoaded())
			{
				interstitial.Show();
			}
			else
			{
				Debug.Log("ShowInterstitial  ShowInterstitial interstitial");

				GameFrameManager.Instance.ChangeFrame(eFrame.FRAME_LOBBY, eScene.SCENE_LOAD);
				Debug.Log("Interstitial is not ready yet.");
			}
		}
		else
		{
			Debug.Log("ShowInterstitial Global.IsPaidUser Global.IsPaidUser");
			GameFrameManager.Instance.ChangeFrame(eFrame.FRAME_LOBBY, eScene.SCENE_LOAD);
		}
	}

	public void DestroyInterstitial()
	{
		interstitial.Destroy();
	}

	#region Banner callback handlers

	public void HandleAdLoaded(object sender, System.EventArgs args)
	{

		Debug.Log("HandleAdLoaded event received.");
	}

	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		Debug.Log("HandleFailedToReceiveAd event received with message: " + args.Message);
	}

	public void HandleAdOpened(object sender, System.EventArgs args)
	{
		Debug.Log("HandleAdOpened event received");
	}

	void HandleAdClosing(object sender, System.EventArgs args)
	{

		Debug.Log("HandleAdClosing event received");
	}

	public void HandleAdClosed(object sender, System.EventArgs args)
	{
		Debug.Log("HandleAdClosed event received");
	}

	public void HandleAdLeftApplication(object sender, System.EventArgs args)
	{
		Debug.Log("HandleAdLeftApplication event received");
	}

	#endregion

	#region Interstitial callback handlers

	public void HandleInterstitialLoaded(object sender, System.EventArgs args)
	{
		Debug.Log("HandleInterstitialLoaded event received.");
	}

	/// <summary>
	/// Hides the network wait indicator and, for non-paid users, moves to the lobby so a failed
	/// load does not leave the flow waiting on an ad.
	/// </summary>
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		WaitNetworkManager.Instance.Hide();

		if (Global.NetworkIsPaidUser == false)
		{
			
			
			GameFrameManager.Instance.ChangeFrame(eFrame.FRAME_LOBBY, eScene.SCENE_LOAD);
			
			
		}
		Debug.Log("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}

	public void HandleInterstitialOpened(object sender, System.EventArgs args)
	{
		Debug.Log("HandleInterstitialOpened event received");
	}

	void HandleInterstitialClosing(object sender, System.EventArgs args)
	{
		Debug.Log("HandleInterstitialClosing event received");
	}

	/// <summary>
	/// Closing the shown interstitial is what carries the flow on to the lobby after ShowVideoAd.
	/// </summary>
	public void HandleInterstitialClosed(object sender, System.EventArgs args)
	{
		Debug.Log("HandleInterstitialClosed HandleInterstitialClosed");
		GameFrameManager.Instance.ChangeFrame(eFrame.FRAME_LOBBY, eScene.SCENE_LOAD);
		Debug.Log("HandleInterstitialClosed event received");
	}

	public void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
	{
		Debug.Log("HandleInterstitialLeftApplication event received");
	}

	#endregion
	/// <summary>
	/// Reads the android_id secure setting through Unity's Java bridge from the current activity's
	/// content resolver, so it needs the Android player.
	/// </summary>
	public string GetAdMobDeviceID()
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject contentResolver = currentActivity.Call<AndroidJavaObject>("getContentResolver");
		AndroidJavaObject Secure = new AndroidJavaObject("android.provider.Settings$Secure");
		string ANDROID_ID = Secure.CallStatic<string>("getString", contentResolver, "android_id");
		return (Md5Sum(ANDROID_ID).ToUpper());//대문자변환
	}

	/// <summary>
	/// Hashes the UTF-8 bytes with MD5 and writes each byte as two lowercase hex digits, e.g. byte
	/// 10 gives "a", padded to "0a"; the 16 hash bytes give 32 characters.
	/// </summary>
	public string Md5Sum(string strToEncrypt)
	{
		UTF8Encoding ue = new UTF8Encoding();
		byte[] bytes = ue.GetBytes(strToEncrypt);

		// encrypt bytes
		MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
		byte[] hashBytes = md5.ComputeHash(bytes);

		// Convert the encrypted bytes back to a string (base 16)
		string hashString = "";

		for (int i = 0; i < hashBytes.Length; i++)
		{
			hashString += System.Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
		}

		return hashString.PadLeft(32, '0');
	}


}
