using UnityEngine;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

/// <summary>
/// Starts the ad network and follows its callbacks; kept across scene loads.
/// </summary>
public class AdsManger : MonoBehaviour, IInterstitialAdListener, IRewardedVideoAdListener {
	public bool isIntCached, isVideoCached;

	void Awake ()
	{
		DontDestroyOnLoad (gameObject);
	}

	void Start ()
	{
		Appodeal.setInterstitialCallbacks (this);
		Appodeal.setRewardedVideoCallbacks (this);
		Appodeal.initialize (Appodeal.INTERSTITIAL | Appodeal.BANNER_BOTTOM | Appodeal.REWARDED_VIDEO);
	}

	public void showBanner ()
	{
		Appodeal.show (Appodeal.BANNER_BOTTOM);
	}

	public void hideBanner ()
	{
		Appodeal.hide (Appodeal.BANNER_BOTTOM);
	}

	public void showInterstitial ()
	{
		Appodeal.show (Appodeal.INTERSTITIAL);
	}

	public void showRewardedVideo ()
	{
		if (isVideoCached) {
			Appodeal.show (Appodeal.REWARDED_VIDEO);
		}
	}

	public void onInterstitialLoaded () { isIntCached = true; }
	public void onInterstitialFailedToLoad () { isIntCached = false; }
	public void onInterstitialShown () { isIntCached = false; }
	public void onInterstitialClosed () { isIntCached = false; }
	public void onInterstitialClicked () { }

	public void onRewardedVideoLoaded () { isVideoCached = true; }
	public void onRewardedVideoFailedToLoad () { isVideoCached = false; }
	public void onRewardedVideoShown () { isVideoCached = false; }
	public void onRewardedVideoFinished (int amount, string name) { }
	public void onRewardedVideoClosed () { isVideoCached = false; }
}
