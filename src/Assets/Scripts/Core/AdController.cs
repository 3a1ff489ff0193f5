// System
using System.Collections;

// UnityEngine
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Controller and container for all ad functionality in the game.
/// </summary>
public class AdController : MonoBehaviour
{
    // Reward enum to decide what kind of item reward to use.
    public enum RewardID
    {
        FREE_GEMS,
        COINS_20,
        POWER_UP,
        RE_SPIN,
        PRIZE_BOX_COINS
    };

    /// <summary>
    /// Single shared instance, set in Awake and returned by Instance(); if more than one controller
    /// wakes, the last one wins.
    /// </summary>
    static AdController instance = null;

    private string gameId = "YOUR_UNITY_ADS_GAME_ID";

    public static bool inAd;
    /// <summary>
    /// Set to true when an interstitial is attempted and cleared by WaitThenNoInsterstitial five
    /// seconds later.
    /// </summary>
    public static bool inInterstitialAd;

    /// <summary>
    /// A value of 1 means ads were removed. It is loaded in Awake, written by NoAdsPurchased, and
    /// checked first by ShowInterstitialAd.
    /// </summary>
    public static int noAds = 0;

    [SerializeField]
    private WatchAgainMenu watchAgainMenu;
    [SerializeField]
    private LootBox lootbox;
    [SerializeField]
    private RewardBox rewardBox;

    Ogury ogury;

    /// <summary>
    /// Earliest Time.time at which ShowInterstitialAd may show again; Start and
    /// RestartInterstitialTime move it forward.
    /// </summary>
    float interstitialTime;

    //flags
    public static bool vidOffered = false;
    //Reward ID
    RewardID rewardID;
    // Flag for when the banner ad panel is active
    bool bannerLoaded = false;
    Job showBannerJob;


    #region Main Functions
    void Awake()
    {
        // Gives the object a fixed name so it can be found by that name whatever scene placed it.
        gameObject.name = "VIDEOREWARD";
        instance = this;
        // Keeps the controller, its singleton and its cooldown timer alive across scene loads.
        DontDestroyOnLoad(gameObject);
        ogury = GetComponent<Ogury>();
        // Defaults to 0, meaning ads are on, when the key was never saved.
        noAds = PlayerPrefs.GetInt("noAds", 0);
    }

    public static AdController Instance()
    {
        return instance;
    }

    void Start()
    {
        // The first interstitial can come no earlier than 120 seconds after Start.
        interstitialTime = Time.time + 120f;
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize(gameId, true);
        }
    }
    #endregion // Main Functions

    #region RewardedVideoCallbacks
    /// <summary>
    /// Only a Finished result grants the reward, and DoReward calls AdDone itself; skipped or
    /// failed results just restore audio and the cooldown.
    /// </summary>
    void RewardedVideoWatched(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            DoReward();
        }
        else
        {
            AdDone(result);
        }
    }

    /// <summary>
    /// Dispatches on the rewardID stored by ShowRewardedVideoAd. COINS_20 pays out only when the
    /// current menu is MP_MATCH_OVER or CHARACTER; any other menu gets no reward. AdDone does not
    /// read its argument.
    /// </summary>
    public void DoReward()
    {
        Debug.LogError("----AdController_DoReward----");
        if (rewardID == RewardID.COINS_20)
        {
            if (MenusManager.Instance().GetCurMenuType() == MenuType.MP_MATCH_OVER)
            {
                MenuMatchOverMP.Instance().FinishedRewardedVideo();
            }
            else if (MenusManager.Instance().GetCurMenuType() == MenuType.CHARACTER)
            {
                MenuCharacter.Instance().FinishedRewardedVideo();
            }
        }
        else if (rewardID == RewardID.FREE_GEMS)
        {
            watchAgainMenu.FinishedRewardedVideo();
        }
        else if (rewardID == RewardID.POWER_UP)
        {
            PerkPrompt.Instance().RewardWithBonusGun();
        }
        else if (rewardID == RewardID.RE_SPIN)
        {
            lootbox.RestartLootbox();
        }
        else if (rewardID == RewardID.PRIZE_BOX_COINS)
        {
            rewardBox.OpenBox();
        }
        vidOffered = false;
        AdDone(ShowResult.Failed);
    }
    #endregion // RewardedVideoCallbacks

    #region InterstitialStuff

    /// <summary>
    /// Restores audio after an ad. Volume is 1 when the sound key is absent or equals 1, and 0 for
    /// any other stored value.
    /// </summary>
    private void AdDone(ShowResult result)
    {
        inAd = false;
        RestartInterstitialTime();
        if (PlayerPrefs.HasKey("sound") == false)
        {
            AudioListener.volume = 1.0f;
        }
        else
        {
            var myVal = PlayerPrefs.GetInt("sound");
            if (myVal == 1)
            {
                AudioListener.volume = 1.0f;
            }
            else
            {
                AudioListener.volume = 0f;
            }
        }
    }

    void RestartInterstitialTime()
    {
        // A cooldown of 240 seconds, so at Time.time 300 the next interstitial is allowed at 540.
        interstitialTime = Time.time + 60f * 4f;//4 min
    }

    public bool ShowInterstitialAd()
    {
        // Refuses when ads were removed, the cooldown has not passed, or server settings turn
        // popup ads off.
        if (noAds == 1 || Time.time < interstitialTime || !ServerSideSettings.CurrentSettings().UsePopupAds())
            return false;

        // The flag and the five-second coroutine start before availability is checked, so they run
        // even when the final branch returns false.
        inInterstitialAd = true;
        StartCoroutine(WaitThenNoInsterstitial(5.0f));
        //note have to pause everything
        if (ogury.InterstitialAvailable())
        {
            ogury.ShowInterstitial();
            AudioListener.volume = 0f;
        }
        else if (Advertisement.IsReady("video"))
        {
            Advertisement.Show("video", new ShowOptions
            {
                resultCallback = AdDone
            });
            AudioListener.volume = 0f;
        }
        else
        {
            return false;
        }

        return true;
    }

    IEnumerator WaitThenNoInsterstitial(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        inInterstitialAd = false;
        // Restarting here makes the 240 seconds count from five seconds after the attempt.
        RestartInterstitialTime();
    }
    #endregion

    #region Watch An Ad for reward section
    public bool IsRewardedVideoAvailable()
    {
        Debug.LogError("----IsRewardedVideoAvailable----");
        // Returns true in every case.
        return true;
    }

    //use this when want to do a specific reward (what would make the player not play)
    public void ShowRewardedVideoAd(RewardID reward)
    {
        Debug.LogError("----ShowRewardedVideoAd----");
        AndroidJavaClass jc = new AndroidJavaClass("com.norlelix.game.mi.MiAdManager");
        // Asks the native Android class to play a video for the "Videomenu" placement. Its result
        // comes back through VedioReward.
        jc.CallStatic("DisplayVideo","Videomenu");
        // Stored so that DoReward, run from the callback, knows which reward to grant.
        rewardID = reward;
    }
    #endregion // Watch An Ad for reward section

    #region Banner Ad Section
    public void ShowBannerAd()
    {
        Debug.LogError("----ShowBannerAd----");
    }

    IEnumerator WaitThenShowBanner()
    {
        yield break;
    }

    public void HideBannerAd()
    {
        if (showBannerJob != null)
        {
            showBannerJob.Kill();
        }
        // Clears the reference even when no job existed, so repeated calls are harmless.
        showBannerJob = null;
    }

    public void DestroyBannerAd()
    {
        HideBannerAd();
    }

    public void NoAdsPurchased()
    {
        Debug.LogError("----NoAdsPurchased----");

        noAds = 1;
        PlayerPrefs.SetInt("noAds", 1);
        // Saves at once so the purchase survives the app being closed.
        PlayerPrefs.Save();
        MenuMatchOverMP.Instance().noAdsButton.SetActive(false);
        DestroyBannerAd();

        SoundManager.PlaySound2D(GameSound.Menu_Coin_ChaChing, 1.0f);
    }
    #endregion // Banner Ad Section

    #region Toast
    private void ToastText()
    {
        AndroidJavaObject currentActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaClass Toast = new AndroidJavaClass("android.widget.Toast");
        AndroidJavaObject context = currentActivity.Call<AndroidJavaObject>("getApplicationContext");
        // Android widgets must be created on the UI thread, so the toast is posted through
        // runOnUiThread.
        currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            Toast.CallStatic<AndroidJavaObject>("makeText", context, "敬请期待！", Toast.GetStatic<int>("LENGTH_SHORT")).Call("show");
        }));
    }
    #endregion //Toast

    #region onRewardCallback
   public void VedioReward(string ag)
    {
        // Only "playCompleted" grants the reward; any other status is ignored, and calling Equals
        // on the literal means a null argument returns false rather than throwing.
        if ("playCompleted".Equals(ag))
        {
            Debug.Log("======VedioReward===========");
            DoReward();
        }
    }
    #endregion  //onRewardCallback

}
