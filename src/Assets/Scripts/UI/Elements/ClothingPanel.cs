/*
 * Clears the selected clothing of the panel's type, then rebuilds the soldier stand.
 */
using UnityEngine;

public class ClothingPanel : MonoBehaviour
{
    [SerializeField]
    private Clothing.Type type;

    public void RemoveClothing()
    {
        Clothing.SelectClothing(type, "");
        SoldierStand.Instance().Repopulate();
    }
}
