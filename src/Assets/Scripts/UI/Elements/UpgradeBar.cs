/*
 * Shows GameController's coin multiplier level as text.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeBar : MonoBehaviour
{
    [SerializeField]
    private Text levelText;

    public void UpdateUI()
    {
        levelText.text = GameController.coinMultLevel.ToString();
    }
}
