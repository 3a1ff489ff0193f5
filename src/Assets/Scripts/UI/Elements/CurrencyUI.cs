/*
 * Shows the coin and gem balances from GameController and refreshes them on Start, on Show and
 * after rewards. A reward runs as a coroutine that waits the delay, adds both amounts, saves and
 * refreshes.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CurrencyUI : MonoBehaviour
{
    [SerializeField]
    private Text coinsText;
    [SerializeField]
    private Text gemsText;

    private static CurrencyUI instance;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        UpdateUI();
    }

    public static CurrencyUI Instance()
    {
        return instance;
    }

    public void Show()
    {
        gameObject.SetActive(true);
        UpdateUI();
    }

    public void UpdateUI()
    {
        coinsText.text = GameController.numCoins.ToString();
        gemsText.text = GameController.gems.ToString();
    }

    public void GiveRewardedCoins(int amount, float delay = 0f)
    {
        StartCoroutine(GiveRewarded(amount, 0, delay));
    }

    public void GiveRewardedGems(int amount, float delay)
    {
        StartCoroutine(GiveRewarded(0, amount, delay));
    }

    private IEnumerator GiveRewarded(int coins, int gems, float delay)
    {
        // The grant happens after this yield, so it never happens inside the call that started the
        // coroutine, even with a delay of 0.
        yield return new WaitForSeconds(delay);
        // Both the coin and the gem grants run even when one amount is 0, which adds nothing.
        GameController.GetCoins(coins);
        GameController.GetGems(gems);
        GameController.Save();
        UpdateUI();
    }
}
