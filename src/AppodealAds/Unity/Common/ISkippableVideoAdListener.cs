/*
 * Skippable video callbacks with the same five parameterless events as the non-skippable contract.
 */
namespace AppodealAds.Unity.Common
{
    public interface ISkippableVideoAdListener
    {
        void onSkippableVideoLoaded();
        void onSkippableVideoFailedToLoad();
        void onSkippableVideoShown();
        void onSkippableVideoFinished();
        void onSkippableVideoClosed();
    }
}
