/*
 * Keeps one ads object alive across scene loads. The first Awake claims the static instance and
 * makes one empty slot per id, and any later copy destroys its whole GameObject.
 * loadInterstitial(i) must run before showInterstitial(i) can show anything.
 */
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// A single persistent instance that loads the interstitial ads and shows them between scenes.
/// </summary>
public class AdsManager : MonoBehaviour
{
    public static AdsManager instance = null;
    public string[] interstitialIds;
    InterstitialAd[] interstitials;

    void Awake()
    {
        if (instance)
        {
            Destroy(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
            instance = this;
            interstitials = new InterstitialAd[interstitialIds.Length];
        }
    }

    public void loadInterstitial(int i)
    {
        interstitials[i] = new InterstitialAd(interstitialIds[i]);
        interstitials[i].LoadAd(new AdRequest.Builder().Build());
    }

    public void showInterstitial(int i)
    {
        // A slot that was never loaded, or was already shown in the plug-in's terms, is skipped
        // without error.
        if (interstitials[i] != null && interstitials[i].IsLoaded())
        {
            interstitials[i].Show();
        }
    }
}
