/*
 * Grants a random clothing item, shows its id and plays a reward sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class LootBox : MonoBehaviour
{
    [SerializeField]
    private Text prizeText;
    [SerializeField]
    private int itemsPerType = 40;

    public void RestartLootbox()
    {
        Clothing.Type type = (Clothing.Type)Random.Range(0, 5);
        // Random.Range with ints excludes the maximum, so the type index is 0 to 4 and the number
        // 1 to itemsPerType, giving an id such as "hat_17".
        string clothingId = type.ToString().ToLower() + "_" + Random.Range(1, itemsPerType + 1);
        Clothing.Unlock(clothingId);
        prizeText.text = clothingId;
        SoundManager.PlaySound2D(GameSound.Menu_Coin_ChaChing);
    }
}
