/*
 * Keeps three countdowns, for the prize, the special offer and rewarded ads, in PlayerPrefs as the
 * UTC tick count of each end time, so they survive restarts. A setter stores now plus the given
 * minutes and flushes. A query returns the whole seconds left, rounded up.
 */
using System;
using UnityEngine;

public class WizTimer : MonoBehaviour
{
    private static WizTimer instance;

    private void Awake()
    {
        instance = this;
    }

    public static WizTimer Instance()
    {
        return instance;
    }

    public void SetNewPrizeTime(float minutes)
    {
        SetTime("prizeTime", minutes);
    }

    public int GetTimeLeft()
    {
        // Negative time is clamped to 0. A timer that was never set also reads 0, so a prize is
        // available on first run.
        return Math.Max(0, SecondsUntil("prizeTime"));
    }

    public bool PrizeAvailable()
    {
        return GetTimeLeft() <= 0;
    }

    public string GetTimerString()
    {
        // 3725 seconds gives "01:02:05". The format shows no days.
        return TimeSpan.FromSeconds(GetTimeLeft()).ToString(@"hh\:mm\:ss");
    }

    public void SetNewSOTime(float minutes)
    {
        SetTime("specialOfferTime", minutes);
    }

    public bool SpecialOfferAvailable()
    {
        // The reverse of the others: the special offer is available only while time remains, and
        // never if it was never set.
        return SecondsUntil("specialOfferTime") > 0;
    }

    public void SetNewRewardedAdsTime(float minutes)
    {
        SetTime("rewardedAdsTime", minutes);
    }

    public bool RewardedAdsAvailable()
    {
        return SecondsUntil("rewardedAdsTime") <= 0;
    }

    private static void SetTime(string key, float minutes)
    {
        PlayerPrefs.SetString(key, DateTime.UtcNow.AddMinutes(minutes).Ticks.ToString());
        PlayerPrefs.Save();
    }

    private static int SecondsUntil(string key)
    {
        string ticks = PlayerPrefs.GetString(key, "");
        if (string.IsNullOrEmpty(ticks))
        {
            return 0;
        }
        // Rounding up means 0.2 seconds left counts as 1, so a timer reads as expired only once
        // its end time is reached.
        return (int)Math.Ceiling((new DateTime(long.Parse(ticks)) - DateTime.UtcNow).TotalSeconds);
    }
}
