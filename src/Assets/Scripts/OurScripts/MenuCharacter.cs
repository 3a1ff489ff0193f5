/*
 * Character menu that registers itself as the static instance in Awake. It grants 20 coins after a
 * rewarded video, announces the reward in the confirmation window, and can show the current coin
 * count.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuCharacter : Menu
{
    [SerializeField]
    private Text coinsText;

    private static MenuCharacter menu;

    protected override void Awake()
    {
        base.Awake();
        menu = this;
    }

    public static MenuCharacter Instance()
    {
        return menu;
    }

    public void FinishedRewardedVideo()
    {
        // The coins arrive through CurrencyUI's coroutine with its default delay of 0, which also
        // saves and refreshes the display.
        CurrencyUI.Instance().GiveRewardedCoins(20);
        ConfirmationWindow.Instance().Open(Localizer.String("gr_77", false, "20"));
    }

    public void CheckCoins()
    {
        coinsText.text = GameController.numCoins.ToString();
    }
}
