/*
 * Sells a prize crate for 100 coins. Without enough coins it plays an error sound. Otherwise it
 * deducts the price, saves, refreshes the currency display and opens the loot box.
 */
using UnityEngine;

public class PrizePanel : MonoBehaviour
{
    [SerializeField]
    private LootBox lootBox;

    private const int cratePrice = 100;

    public void OpenPrizeCrate()
    {
        // A balance of exactly 100 is enough to buy.
        if (GameController.numCoins < cratePrice)
        {
            SoundManager.PlaySound2D(GameSound.Menu_Error);
            return;
        }
        GameController.GetCoins(-cratePrice);
        GameController.Save();
        CurrencyUI.Instance().UpdateUI();
        lootBox.RestartLootbox();
    }
}
