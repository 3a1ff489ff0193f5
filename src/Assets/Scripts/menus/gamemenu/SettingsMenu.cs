/*
 * Shows the no-ads button unless ads were already removed.
 */
using UnityEngine;

public class SettingsMenu : MonoBehaviour
{
    [SerializeField]
    private GameObject noAdsButton;

    public void CheckNoAds()
    {
        // The button is hidden exactly when AdController.noAds equals 1.
        noAdsButton.SetActive(AdController.noAds != 1);
    }
}
