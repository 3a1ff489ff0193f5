using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the prize box on the start menu, switching between the prize and timer buttons and
/// opening the box for a random coin reward.
/// </summary>
public class RewardBox : MonoBehaviour
{
    [SerializeField]
    private Animator anim;
    [SerializeField]
    private Animator timeAnim;
    [SerializeField]
    private Animator availableAnim;
    [SerializeField]
    private Animator coinAmount;
    [SerializeField]
    private GameObject availableText;
    [SerializeField]
    private Button timeButton;
    [SerializeField]
    private Button prizeButton;
    [SerializeField]
    private Text timerText;
    [SerializeField]
    private Image fillTimer;
    [SerializeField]
    private Text coinPrizeText;
    private int coinPrize;
    private bool startMenu;
    private int prizeNum;
    private bool opening;

    void Start()
    {
        startMenu = true;
        prizeNum = PlayerPrefs.GetInt("prizeNum", 0);
    }

    void Update()
    {
        
        // The divisors are the minutes passed to SetNewPrizeTime for the same prizeNum times 60 (7
        // → 420, 20 → 1200, 60 → 3600, 120 → 7200). For example, 210 left on tier 1 gives 1 -
        // 210/420 = 0.5. Clamp01 keeps the fill within 0..1.
        if(prizeNum == 0)
        {
            // No timer has been set before the first prize, so the bar stays full.
            fillTimer.fillAmount = 1;
        }
        else if(prizeNum == 1)
        {
            fillTimer.fillAmount = Mathf.Clamp01(1 - WizTimer.Instance().GetTimeLeft() / 420f);
        }
        else if(prizeNum == 2)
        {
            fillTimer.fillAmount = Mathf.Clamp01(1 - WizTimer.Instance().GetTimeLeft() / 1200f);
        }
        else if(prizeNum == 3)
        {
            fillTimer.fillAmount = Mathf.Clamp01(1 - WizTimer.Instance().GetTimeLeft() / 3600f);
        }
        else if(prizeNum >= 4)
        {
            fillTimer.fillAmount = Mathf.Clamp01(1 - WizTimer.Instance().GetTimeLeft() / 7200f);
        }

        // If this is the start menu
        if(startMenu)
        {
            // Make the available text visible.
            if (availableText != null)
            {
                availableText.SetActive(true);
            }
            // If there are no matches run, or the player has not read the tutorial, hide both buttons.
            if (GameController.matchesRun == 0 || GameController.menuTutorialStatus < 2)
            {
                anim.SetBool("Ready", false);
                availableAnim.SetBool("Ready", false);
                prizeButton.gameObject.SetActive(false);
                timeButton.gameObject.SetActive(false);
                // Returning here skips the availability check, so neither button can be shown this
                // frame.
                return;
                
            }

            // If the timer is available, then make the prize button usable.
            if (WizTimer.Instance().PrizeAvailable())
            {
                anim.SetBool("Ready", true);
                availableAnim.SetBool("Ready", true);
                // Hidden while the box is opening, so the prize cannot be claimed again during the
                // 2.75 seconds GiveCoins runs.
                prizeButton.gameObject.SetActive(!opening);
                timeButton.gameObject.SetActive(false);
            }
            // Else, make the time button usable.
            else
            {
                anim.SetBool("Ready", false);
                availableAnim.SetBool("Ready", false);
                prizeButton.gameObject.SetActive(false);
                timeButton.gameObject.SetActive(true);
            }
        }
        else 
        {
            anim.SetBool("Ready", false);
            availableText.SetActive(false);
        }
    }

    /// <summary>
    /// Shows rewarded video ads.
    /// If no ads were bought, then will give the player the regular coin reward.
    /// </summary>
    public void WatchVidForReward()
    {
        // With noAds at 0, the reward goes through the ad flow in AdController. Otherwise the box
        // opens directly.
        if(AdController.noAds == 0)
        {
            AdController.Instance().ShowRewardedVideoAd(AdController.RewardID.PRIZE_BOX_COINS);
        }
        else
        {
            OpenBox();
        }
    }

    /// <summary>
    /// Opens the daily prize box.
    /// </summary>
    public void OpenBox()
    {
        Debug.LogError("----OpenBox----");

        anim.SetTrigger("Open");
        availableAnim.SetTrigger("Open");
        coinAmount.SetTrigger("Open");

        SoundManager.PlaySound2D(GameSound.Menu_DailyPrize, 1);
        // The int overload excludes the upper bound, so the prize is 20 to 32 coins.
        coinPrize = UnityEngine.Random.Range (20, 33);
		coinPrizeText.text = "+" + coinPrize.ToString ();
        opening = true;
		StartCoroutine (GiveCoins ());
    }

    /// <summary>
    /// Gives the coins from the daily box to the player.
    /// </summary>
    /// <returns></returns>
    IEnumerator GiveCoins()
    {
        yield return new WaitForSeconds(1.75f);

        //Give coins.
        GameController.GetCoins(coinPrize);


        // The prize count is saved right after the coins are given. It picks the next wait below,
        // which stays at 120 from the fourth prize on.
        prizeNum++;
        PlayerPrefs.SetInt("prizeNum", prizeNum);
        GameController.Save();


        yield return new WaitForSeconds(1f);
        //Set new timer.
        if(prizeNum == 1)       WizTimer.Instance().SetNewPrizeTime(7);
        else if(prizeNum == 2)  WizTimer.Instance().SetNewPrizeTime(20);
        else if(prizeNum == 3)  WizTimer.Instance().SetNewPrizeTime(60);
        else if(prizeNum >= 4)  WizTimer.Instance().SetNewPrizeTime(120);
        
        
                    
        CurrencyUI.Instance().UpdateUI();
        //Animations.

        timeAnim.SetTrigger("Check");
        StartCoroutine(ShowTime());
        prizeButton.gameObject.SetActive(false);
        timeButton.gameObject.SetActive(true);   
        anim.SetBool("Ready", false);
        availableAnim.SetBool("Ready", false);     
        opening = false;
    }

    /// <summary>
    /// Shows the time.
    /// </summary>
    public void CheckTime()
    {
        // Stays hidden until ShowTime re-enables it, so repeated taps cannot start overlapping
        // timers.
        timeButton.gameObject.SetActive(false);
        StartCoroutine(ShowTime());
    }

    /// <summary>
    /// Shows the time after checking for it.
    /// </summary>
    /// <returns></returns>
    IEnumerator ShowTime()
    {
        timerText.text = WizTimer.Instance().GetTimerString();
        yield return new WaitForSeconds(1f);

        timerText.text = WizTimer.Instance().GetTimerString();
        yield return new WaitForSeconds(1f);
        
        timerText.text = WizTimer.Instance().GetTimerString();
        yield return new WaitForSeconds(.75f);

        timeButton.gameObject.SetActive(true);       
    }

    /// <summary>
    /// Deactivates.
    /// </summary>
    public void Deactivate()
    {
        // While false, Update clears the ready state and hides the available text.
        startMenu = false;
    }

    /// <summary>
    /// Activates.
    /// </summary>
    public void Activate()
    {
        startMenu = true;
    }
}
