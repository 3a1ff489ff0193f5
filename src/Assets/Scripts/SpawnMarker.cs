/*
 * Colors a spawn marker with a player color and shows the player's name, keeping each image's own
 * alpha.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpawnMarker : MonoBehaviour
{
    // references
    [SerializeField]
    private Image mainImage;
    [SerializeField]
    private Image darkImage;
    [SerializeField]
    private Text nameText;

    // public methods
    public void Colorize(Color color, string playerName)
    {
        this.mainImage.color = new Color(color.r, color.g, color.b, this.mainImage.color.a);
        // The dark image uses 60% of each channel; e.g. (1, 0.5, 0) becomes (0.6, 0.3, 0).
        this.darkImage.color = new Color(color.r * 0.6f, color.g * 0.6f, color.b * 0.6f, this.darkImage.color.a);
        this.nameText.text = playerName;
    }
}
