/*
 * Rewarded-video handler for the watch-again menu.
 */
using UnityEngine;

public class WatchAgainMenu : MonoBehaviour
{
    [SerializeField]
    private int rewardGems = 5;
    [SerializeField]
    private float waitMinutes = 30f;

    /// <summary>
    /// Grants rewardGems through CurrencyUI with no delay and restarts the rewarded-ads cooldown
    /// for waitMinutes.
    /// </summary>
    public void FinishedRewardedVideo()
    {
        CurrencyUI.Instance().GiveRewardedGems(rewardGems, 0f);
        WizTimer.Instance().SetNewRewardedAdsTime(waitMinutes);
    }
}
