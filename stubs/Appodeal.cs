// Stand-in for the ad network's API, only what AdsManger calls: no network; every ad loads at once
// and showing one reports it shown and closed, then loaded again.
using System;
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Api
{
	public static class Appodeal
	{
		public const int INTERSTITIAL = 1, BANNER_BOTTOM = 2, REWARDED_VIDEO = 4;
		static IInterstitialAdListener interstitialListener;
		static IRewardedVideoAdListener rewardedListener;

		public static void setInterstitialCallbacks(IInterstitialAdListener listener) { interstitialListener = listener; }
		public static void setRewardedVideoCallbacks(IRewardedVideoAdListener listener) { rewardedListener = listener; }

		public static void initialize(int adTypes)
		{
			Console.WriteLine("ad: started");
			if ((adTypes & INTERSTITIAL) != 0)
				Loaded(INTERSTITIAL);
			if ((adTypes & REWARDED_VIDEO) != 0)
				Loaded(REWARDED_VIDEO);
		}

		public static bool show(int adType)
		{
			if (adType == BANNER_BOTTOM)
				Console.WriteLine("ad: banner shown");
			else if (adType == INTERSTITIAL)
			{
				Console.WriteLine("ad: interstitial shown and closed");
				interstitialListener?.onInterstitialShown();
				interstitialListener?.onInterstitialClosed();
			}
			else
			{
				Console.WriteLine("ad: rewarded video shown, finished and closed");
				rewardedListener?.onRewardedVideoShown();
				rewardedListener?.onRewardedVideoFinished(1, "life");
				rewardedListener?.onRewardedVideoClosed();
			}
			Loaded(adType);
			return true;
		}

		public static void hide(int adType)
		{
			Console.WriteLine("ad: banner hidden");
		}

		static void Loaded(int adType)
		{
			if (adType == INTERSTITIAL && interstitialListener != null)
			{
				Console.WriteLine("ad: interstitial loaded");
				interstitialListener.onInterstitialLoaded();
			}
			if (adType == REWARDED_VIDEO && rewardedListener != null)
			{
				Console.WriteLine("ad: rewarded video loaded");
				rewardedListener.onRewardedVideoLoaded();
			}
		}
	}
}
