/*
 * Unlocks the clothing item named by this entry's serialized id.
 */
using UnityEngine;

public class ClothingPanelEntry : MonoBehaviour
{
    [SerializeField]
    private string clothingId;

    public void Unlock()
    {
        Clothing.Unlock(clothingId);
    }
}
