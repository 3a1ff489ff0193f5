/*
 * Shows the menu arena, if one exists, each time this enables.
 */
using UnityEngine;

public class ShowMenuArena : MonoBehaviour
{
    private void OnEnable()
    {
        if (MenuArena.Instance() != null)
        {
            MenuArena.Instance().Show();
        }
    }
}
