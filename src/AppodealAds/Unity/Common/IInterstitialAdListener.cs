/*
 * Parameterless callbacks for interstitial ad events, including a close notification that the
 * banner contract lacks.
 */
namespace AppodealAds.Unity.Common
{
    public interface IInterstitialAdListener
    {
        void onInterstitialLoaded();
        void onInterstitialFailedToLoad();
        void onInterstitialShown();
        void onInterstitialClosed();
        void onInterstitialClicked();
    }
}
