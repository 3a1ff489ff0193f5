/*
 * Pressing reopens MenusManager.lastMenu.
 */
using UnityEngine;

public class BackButton : MonoBehaviour
{
    public virtual void Press()
    {
        MenusManager.Instance().OpenMenu(MenusManager.lastMenu);
    }
}
