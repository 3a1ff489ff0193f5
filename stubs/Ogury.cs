// Stand-in for the Ogury ad SDK component: it loads one interstitial when it wakes; showing it uses it up.
using System;
using UnityEngine;

public class Ogury : MonoBehaviour
{
    private bool interstitialLoaded;

    private void Awake()
    {
        interstitialLoaded = true;
    }

    public bool InterstitialAvailable()
    {
        return interstitialLoaded;
    }

    public void ShowInterstitial()
    {
        interstitialLoaded = false;
        Console.WriteLine("ogury: interstitial");
    }
}
