// Stand-in for the ad service (no ad SDK is to be had here): a blank interstitial is always ready, and banners and interstitials are printed, not shown.
using UnityEngine;

public class clAdManager : MonoBehaviour
{
    public struct stRequest
    {
        public bool pInterstitial;
    }

    public stRequest pRequest;

    private bool pInterstitialShowing;
    private int pInterstitialFrame;

    /// <summary>
    /// Requests an interstitial for the next game over, unless the profile has no ads.
    /// </summary>
    public void mAvaliate()
    {
        if (!clGameRefs.pProfileManager.mGetNoAds())
        {
            pRequest.pInterstitial = true;
        }
    }

    public void mShowBanner()
    {
        if (!clGameRefs.pProfileManager.mGetNoAds())
        {
            Debug.Log("[ad stand-in] banner shown");
        }
    }

    public bool mIsInterstitialLoaded()
    {
        return true;
    }

    public void mShowInterstitial()
    {
        Debug.Log("[ad stand-in] interstitial shown");
        pInterstitialShowing = true;
        pInterstitialFrame = Time.frameCount;
    }

    void Update()
    {
        // Closes on a later frame than the one that showed it, when the game manager waits Idle.
        if (pInterstitialShowing && Time.frameCount > pInterstitialFrame)
        {
            pInterstitialShowing = false;
            pRequest.pInterstitial = false;
            Debug.Log("[ad stand-in] interstitial closed");
            clGameRefs.pGameManager.mShowGameResults();
        }
    }
}
